// Replacement of the tolua# runtime: converting values between the Lua stack and C#.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
	public static class ToLua
	{
		// Objects handed to Lua, by id; a userdata holds the id. Equal values of a value type
		// (enums) share one id, so they are one Lua value.
		static readonly List<object> objects = new List<object>();
		static readonly Dictionary<object, int> ids = new Dictionary<object, int>(new IdentityComparer());

		class IdentityComparer : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b)
			{
				return a.GetType().IsValueType ? a.Equals(b) : ReferenceEquals(a, b);
			}

			public int GetHashCode(object o)
			{
				return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
			}
		}

		internal static string TypeName(Type t)
		{
			return t.FullName.Replace('+', '.');
		}

		internal static void PushRuntime(Lua l, string field)
		{
			l.GetField(LuaRegistry.Index, "tolua");
			l.GetField(-1, field);
			l.Remove(-2);
		}

		internal static LuaException ArgError(Lua l, int stackPos, string expected)
		{
			object o = ToObject(l.Handle, stackPos);
			string got = o != null ? o.GetType().FullName : l.TypeName(stackPos);
			return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, got));
		}

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int top = LuaDLL.lua_gettop(L);
			if (top != count)
			{
				throw new LuaException(string.Format("no overload for method takes '{0}' arguments", top));
			}
		}

		public static string CheckString(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			LuaType type = l.Type(stackPos);
			if (type != LuaType.String && type != LuaType.Nil)
			{
				throw ArgError(l, stackPos, "string");
			}
			return l.ToString(stackPos, false);
		}

		public static string[] CheckStringArray(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			if (l.Type(stackPos) != LuaType.Table)
			{
				throw ArgError(l, stackPos, "string[]");
			}
			string[] array = new string[l.RawLen(stackPos)];
			for (int i = 0; i < array.Length; i++)
			{
				LuaType type = l.RawGetInteger(stackPos, i + 1);
				array[i] = l.ToString(-1, false);
				l.Pop(1);
				if (type != LuaType.String)
				{
					throw new LuaException(string.Format("bad argument #{0} (string[] expected, item {1} is {2})", stackPos, i + 1, l.TypeName(type)));
				}
			}
			return array;
		}

		public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			LuaType type = l.Type(stackPos);
			if (type == LuaType.Nil)
			{
				return null;
			}
			if (type != LuaType.Function)
			{
				throw ArgError(l, stackPos, "function");
			}
			return new LuaFunction(l, stackPos);
		}

		public static object CheckObject(IntPtr L, int stackPos, Type type)
		{
			Lua l = Lua.FromIntPtr(L);
			object o = ToObject(L, stackPos);
			if (o == null ? !l.IsNil(stackPos) : !type.IsInstanceOfType(o))
			{
				throw ArgError(l, stackPos, type.FullName);
			}
			return o;
		}

		public static object CheckUnityObject(IntPtr L, int stackPos, Type type)
		{
			return CheckObject(L, stackPos, type);
		}

		// The object a userdata made by PushObject stands for; null for any other value.
		public static object ToObject(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			if (l.Type(stackPos) != LuaType.UserData || l.RawLen(stackPos) != sizeof(int))
			{
				return null;
			}
			int id = Marshal.ReadInt32(l.ToUserData(stackPos));
			int pos = l.AbsIndex(stackPos);
			PushRuntime(l, "ubox");
			l.RawGetInteger(-1, id);
			bool ours = l.RawEqual(-1, pos);
			l.Pop(2);
			return ours ? objects[id] : null;
		}

		public static void PushObject(IntPtr L, object o)
		{
			Lua l = Lua.FromIntPtr(L);
			if (o == null)
			{
				l.PushNil();
				return;
			}
			if (!ids.TryGetValue(o, out int id))
			{
				id = objects.Count;
				objects.Add(o);
				ids.Add(o, id);
			}
			PushRuntime(l, "ubox");
			if (l.RawGetInteger(-1, id) != LuaType.UserData)
			{
				l.Pop(1);
				Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
				PushMetaTable(l, o.GetType());
				l.SetMetaTable(-2);
				l.PushCopy(-1);
				l.RawSetInteger(-3, id);
			}
			l.Remove(-2);
		}

		// The metatable of the nearest registered class of the type, else a plain one.
		static void PushMetaTable(Lua l, Type type)
		{
			PushRuntime(l, "metas");
			for (Type t = type; t != null; t = t.BaseType)
			{
				if (l.GetField(-1, TypeName(t)) == LuaType.Table)
				{
					l.Remove(-2);
					return;
				}
				l.Pop(1);
			}
			l.Pop(1);
			PushRuntime(l, "plain");
		}

		internal static void Push(Lua l, object o)
		{
			if (o == null)
			{
				l.PushNil();
			}
			else if (o is bool b)
			{
				l.PushBoolean(b);
			}
			else if (o is string s)
			{
				l.PushString(s);
			}
			else if (o.GetType().IsPrimitive)
			{
				l.PushNumber(Convert.ToDouble(o));
			}
			else if (o is UnityEngine.Object u)
			{
				Push(l.Handle, u);
			}
			else
			{
				PushObject(l.Handle, o);
			}
		}

		public static void Push(IntPtr L, UnityEngine.Object o)
		{
			if (o == null)
			{
				LuaDLL.lua_pushnil(L);
			}
			else
			{
				PushObject(L, o);
			}
		}

		public static void Push(IntPtr L, Enum e)
		{
			PushObject(L, e);
		}

		/// <summary>
		/// Builds a plain table with the fields x, y, z and w and no metatable, so Lua code gets no
		/// vector methods or operators on it. In tolua#, a Vector4 arrives as a table that carries
		/// the metatable of its Lua-side Vector4 class.
		/// </summary>
		public static void Push(IntPtr L, UnityEngine.Vector4 v)
		{
			Lua l = Lua.FromIntPtr(L);
			l.CreateTable(0, 4);
			l.PushNumber(v.x);
			l.SetField(-2, "x");
			l.PushNumber(v.y);
			l.SetField(-2, "y");
			l.PushNumber(v.z);
			l.SetField(-2, "z");
			l.PushNumber(v.w);
			l.SetField(-2, "w");
		}

		public static UnityEngine.Vector4 ToVector4(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			if (l.Type(stackPos) != LuaType.Table)
			{
				throw ArgError(l, stackPos, "Vector4");
			}
			return new UnityEngine.Vector4(Field(l, stackPos, "x"), Field(l, stackPos, "y"), Field(l, stackPos, "z"), Field(l, stackPos, "w"));
		}

		static float Field(Lua l, int stackPos, string name)
		{
			l.PushString(name);
			l.RawGet(stackPos < 0 ? stackPos - 1 : stackPos);
			float value = (float)l.ToNumber(-1);
			l.Pop(1);
			return value;
		}

		public static string ToString(IntPtr L, int stackPos)
		{
			return Lua.FromIntPtr(L).ToString(stackPos, false);
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int op_ToString(IntPtr L)
		{
			object o = ToObject(L, 1);
			LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
			return 1;
		}
	}

	public static class TypeChecker
	{
		// A string for string, a number for a primitive, else a userdata holding an instance of it.
		public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
		{
			Lua l = Lua.FromIntPtr(L);
			for (int i = 0; i < types.Length; i++)
			{
				int pos = begin + i;
				Type t = types[i];
				bool ok = t == typeof(string) ? l.Type(pos) == LuaType.String
					: t.IsPrimitive ? l.Type(pos) == LuaType.Number
					: t.IsInstanceOfType(ToLua.ToObject(L, pos));
				if (!ok)
				{
					return false;
				}
			}
			return true;
		}
	}
}
