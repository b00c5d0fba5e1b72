// Replacement of the tolua# runtime: the raw stack calls the wraps make. Errors are returned to the
// Lua-side wrapper of each registered function, never raised from C# (see LuaState.Runtime).
using System;
using KeraLua;

namespace LuaInterface
{
	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return Lua.FromIntPtr(L).GetTop();
		}

		public static double lua_tonumber(IntPtr L, int idx)
		{
			return Lua.FromIntPtr(L).ToNumber(idx);
		}

		public static void lua_pushnil(IntPtr L)
		{
			Lua.FromIntPtr(L).PushNil();
		}

		public static void lua_pushstring(IntPtr L, string str)
		{
			if (str == null)
			{
				lua_pushnil(L);
			}
			else
			{
				Lua.FromIntPtr(L).PushString(str);
			}
		}

		public static void lua_pushboolean(IntPtr L, bool value)
		{
			Lua.FromIntPtr(L).PushBoolean(value);
		}

		// A number, or a string that converts to one.
		public static double luaL_checknumber(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			if (!l.IsNumber(stackPos))
			{
				throw ToLua.ArgError(l, stackPos, "number");
			}
			return l.ToNumber(stackPos);
		}

		public static bool luaL_checkboolean(IntPtr L, int stackPos)
		{
			Lua l = Lua.FromIntPtr(L);
			if (l.Type(stackPos) != LuaType.Boolean)
			{
				throw ToLua.ArgError(l, stackPos, "boolean");
			}
			return l.ToBoolean(stackPos);
		}

		// Hands the message back as the error marker and the message; the caller returns both.
		public static int luaL_throw(IntPtr L, string message)
		{
			Lua l = Lua.FromIntPtr(L);
			ToLua.PushRuntime(l, "ERR");
			l.PushString(message ?? "");
			return 2;
		}

		public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
		{
			return luaL_throw(L, msg ?? e.Message);
		}
	}
}
