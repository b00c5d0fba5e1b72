/*
 * Exposes the static analytics calls of Umeng.DplusAgent to Lua scripts through ToLua. Register
 * adds a class table to the LuaState, mapping each Lua name to a static callback that reads its
 * arguments from the Lua stack, forwards them to DplusAgent and returns how many values it pushed
 * back. Every callback runs inside a try block, so a C# exception is turned into a Lua error
 * rather than unwinding through native code. Argument errors are raised with luaL_throw, or by the
 * ToLua Check helpers.
 */
using System;
using LuaInterface;
using Umeng;

public class Umeng_DplusAgentWrap
{
	/// <summary>
	/// Must run between other BeginClass and EndClass pairs on the same LuaState. The null third
	/// argument registers no extra members beyond the functions listed here.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Umeng.DplusAgent), typeof(System.Object), null);
		L.RegFunction("track", new LuaCSFunction(Umeng_DplusAgentWrap.track));
		L.RegFunction("trackStr", new LuaCSFunction(Umeng_DplusAgentWrap.trackStr));
		L.RegFunction("registerSuperProperty", new LuaCSFunction(Umeng_DplusAgentWrap.registerSuperProperty));
		L.RegFunction("registerSuperPropertyStr", new LuaCSFunction(Umeng_DplusAgentWrap.registerSuperPropertyStr));
		L.RegFunction("unregisterSuperProperty", new LuaCSFunction(Umeng_DplusAgentWrap.unregisterSuperProperty));
		L.RegFunction("getSuperProperty", new LuaCSFunction(Umeng_DplusAgentWrap.getSuperProperty));
		L.RegFunction("getSuperProperties", new LuaCSFunction(Umeng_DplusAgentWrap.getSuperProperties));
		L.RegFunction("clearSuperProperties", new LuaCSFunction(Umeng_DplusAgentWrap.clearSuperProperties));
		L.RegFunction("setFirstLaunchEvent", new LuaCSFunction(Umeng_DplusAgentWrap.setFirstLaunchEvent));
		// Lua code builds an instance with DplusAgent.New(), while the other entries are called as
		// static functions on the class table.
		L.RegFunction("New", new LuaCSFunction(_CreateUmeng_DplusAgent));
		L.RegFunction("__tostring", new LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUmeng_DplusAgent(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				Umeng.DplusAgent o = new Umeng.DplusAgent();
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Umeng.DplusAgent.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int track(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			string name;
			// Overloads are chosen by stack size and then by type. One string calls track(name),
			// and a string plus a JSONObject calls track(name, properties). Any other shape, such
			// as a number as the name, falls through to the error branch.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				name = LuaInterface.ToLua.ToString(L, 1);
				Umeng.DplusAgent.track(name);
				result = 0;
			}
			else if (count == 2 && (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(Umeng.JSONObject))))
			{
				name = LuaInterface.ToLua.ToString(L, 1);
				// CheckTypes has already confirmed that slot 2 holds a JSONObject, so ToObject and
				// a direct cast are enough here.
				Umeng.JSONObject properties = (Umeng.JSONObject)LuaInterface.ToLua.ToObject(L, 2);
				Umeng.DplusAgent.track(name, properties);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Umeng.DplusAgent.track");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int trackStr(IntPtr L)
	{
		int result;
		try
		{
			// Takes the properties as a raw string rather than a JSONObject. CheckArgsCount raises
			// an error unless exactly two arguments are given.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string name = LuaInterface.ToLua.CheckString(L, 1);
			string propertiesStr = LuaInterface.ToLua.CheckString(L, 2);
			Umeng.DplusAgent.trackStr(name, propertiesStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int registerSuperProperty(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject checks slot 1 against JSONObject itself and raises a Lua error on a
			// mismatch, so no separate TypeChecker test is needed.
			Umeng.JSONObject properties = (Umeng.JSONObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(Umeng.JSONObject));
			Umeng.DplusAgent.registerSuperProperty(properties);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int registerSuperPropertyStr(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string propertiesStr = LuaInterface.ToLua.CheckString(L, 1);
			Umeng.DplusAgent.registerSuperPropertyStr(propertiesStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int unregisterSuperProperty(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string key = LuaInterface.ToLua.CheckString(L, 1);
			Umeng.DplusAgent.unregisterSuperProperty(key);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getSuperProperty(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string key = LuaInterface.ToLua.CheckString(L, 1);
			Umeng.JSONNode superProperty = Umeng.DplusAgent.getSuperProperty(key);
			// The JSONNode is pushed as a userdata object, and the return value of 1 tells Lua
			// that one result is on the stack.
			LuaInterface.ToLua.PushObject(L, superProperty);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getSuperProperties(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Umeng.JSONObject superProperties = Umeng.DplusAgent.getSuperProperties();
			LuaInterface.ToLua.PushObject(L, superProperties);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clearSuperProperties(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Umeng.DplusAgent.clearSuperProperties();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setFirstLaunchEvent(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// A Lua table of strings in slot 1 is converted to a C# string array before the call.
			string[] keys = LuaInterface.ToLua.CheckStringArray(L, 1);
			Umeng.DplusAgent.setFirstLaunchEvent(keys);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
