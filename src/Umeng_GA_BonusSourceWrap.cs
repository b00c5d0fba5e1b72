/*
 * Makes GA.BonusSource visible to Lua as a table for that enum type. Register opens the table with
 * BeginEnum, then binds Game, Gift and Event as getters whose setter is null, so scripts can read
 * them but not assign them. It also adds IntToEnum and closes the table with EndEnum. Each
 * callback pushes exactly one value onto the Lua stack and returns 1, the number of results Lua
 * takes back.
 */
using System;
using LuaInterface;
using Umeng;

/// <summary>
/// Exposes the GA.BonusSource values to Lua as read-only fields, plus a converter from integers.
/// </summary>
public class Umeng_GA_BonusSourceWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(Umeng.GA.BonusSource));
		L.RegVar("Game", new LuaCSFunction(Umeng_GA_BonusSourceWrap.get_Game), null);
		L.RegVar("Gift", new LuaCSFunction(Umeng_GA_BonusSourceWrap.get_Gift), null);
		L.RegVar("Event", new LuaCSFunction(Umeng_GA_BonusSourceWrap.get_Event), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(Umeng_GA_BonusSourceWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Game(IntPtr L)
	{
		// The argument is a BonusSource, so overload resolution picks ToLua.Push's Enum overload,
		// and the value reaches Lua as the enum, not as the number 1.
		LuaInterface.ToLua.Push(L, Umeng.GA.BonusSource.Game);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Gift(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Umeng.GA.BonusSource.Gift);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Event(IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Umeng.GA.BonusSource.Event);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 when argument 1 is neither a number nor a numeric string, and the
		// cast to int drops the fraction, so 2.7 becomes 2, which is Gift. The enum cast accepts
		// any int, so 7 gives an unnamed BonusSource value instead of an error.
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		Umeng.GA.BonusSource o = (Umeng.GA.BonusSource)arg;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
