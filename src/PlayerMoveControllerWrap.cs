/*
 * Exposes PlayerMoveController to Lua through the ToLua bridge. Register declares the Lua class
 * with SpineAnim named as its base and binds the SetBody method, an equality metamethod, a string
 * conversion and four read-write fields to the static callbacks below. Each callback reads its
 * arguments from the Lua stack, forwards them to the C# object, pushes any result and returns the
 * number of values it pushed. Every callback catches exceptions and turns them into a Lua error
 * through toluaL_exception, so none escapes into native Lua code.
 */
using System;

public class PlayerMoveControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass must come before the registrations and EndClass after them; everything
		// registered in between belongs to PlayerMoveController's Lua class.
		L.BeginClass(typeof(PlayerMoveController), typeof(SpineAnim), null);
		L.RegFunction("SetBody", SetBody);
		L.RegFunction("__eq", PlayerMoveControllerWrap.op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so a Lua read of obj.edge runs get_edge and an
		// assignment runs set_edge; the other three fields work the same way.
		L.RegVar("edge", get_edge, set_edge);
		L.RegVar("first", get_first, set_first);
		L.RegVar("firstPlayer", get_firstPlayer, set_firstPlayer);
		L.RegVar("body", get_body, set_body);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetBody(IntPtr L)
	{
		try
		{
			// Slot 1 holds the instance, which is the self of a colon call, and slot 2 holds the
			// string; any other argument count raises a Lua error before anything is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PlayerMoveController obj = (PlayerMoveController)LuaInterface.ToLua.CheckObject(L, 1, typeof(PlayerMoveController));
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetBody(arg0);
			// SetBody gives Lua no result, so the callback reports zero pushed values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object fails the
			// cast, and that exception becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == is used
			// rather than plain reference equality, and a destroyed object compares equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_edge(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject is used without a type check so that a nil self leaves o null; the field
			// access then throws, and the catch reports "attempt to index edge on a nil value". A
			// non-null value of the wrong type fails the cast instead, and its own exception
			// message is kept.
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			// Vector4 is a struct, so ret is a copy of the field; only set_edge writes a value
			// back to the object.
			UnityEngine.Vector4 ret = obj.edge;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index edge on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_first(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform ret = obj.first;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index first on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_firstPlayer(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform ret = obj.firstPlayer;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firstPlayer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_body(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform ret = obj.body;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index body on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_edge(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			// The vector from slot 2 replaces the whole field at once, not single components.
			UnityEngine.Vector4 arg0 = LuaInterface.ToLua.ToVector4(L, 2);
			obj.edge = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index edge on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_first(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			// CheckUnityObject checks that slot 2 holds a Transform before the cast; o is already
			// set at this point, so a failure here is reported with the exception's own message
			// rather than the nil-index text.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.first = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index first on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_firstPlayer(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.firstPlayer = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firstPlayer on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_body(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerMoveController obj = (PlayerMoveController)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.body = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index body on a nil value" : e.Message);
		}
	}
}
