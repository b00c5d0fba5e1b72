/*
 * Makes GA.PaySource readable from Lua. Store, Card and Wallet are registered between BeginEnum
 * and EndEnum with getters only, so assigning them from a script is refused. IntToEnum turns a Lua
 * number into a PaySource. Each callback leaves one value on the stack and returns 1 to say so.
 */
using System;
using LuaInterface;
using Umeng;

/// <summary>
/// Exposes the GA.PaySource values to Lua as read-only fields, plus a converter from integers.
/// </summary>
public class Umeng_GA_PaySourceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(Umeng.GA.PaySource));
		L.RegVar("Store", new LuaCSFunction(Umeng_GA_PaySourceWrap.get_Store), null);
		L.RegVar("Card", new LuaCSFunction(Umeng_GA_PaySourceWrap.get_Card), null);
		L.RegVar("Wallet", new LuaCSFunction(Umeng_GA_PaySourceWrap.get_Wallet), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(Umeng_GA_PaySourceWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Store(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Umeng.GA.PaySource.Store);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Card(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Umeng.GA.PaySource.Card);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Wallet(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Umeng.GA.PaySource.Wallet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// A non-numeric argument reads as 0, and 3.9 truncates to 3, which is Wallet. The
		// unchecked cast keeps out-of-range numbers such as 0 or 5 as unnamed PaySource values.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		Umeng.GA.PaySource o = (Umeng.GA.PaySource)arg;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
