/*
 * Binds the static Umeng.GA game-analytics calls to Lua through ToLua, covering user level, level
 * start, finish and failure, payments, purchases, item use, bonuses and profile sign-in and
 * sign-out. Register builds the class table, and each static callback checks the Lua stack,
 * converts the arguments and calls the matching GA overload. Overloaded methods (Pay, Bonus,
 * ProfileSignIn) pick a branch first by argument count and then by the types TypeChecker reports,
 * starting at stack slot 1. Every callback catches C# exceptions and reports them to Lua through
 * toluaL_exception. Callbacks return the number of values they pushed, which here is 0 except in
 * New.
 */
using System;
using LuaInterface;
using Umeng;

public class Umeng_GAWrap
{
	public static void Register(LuaState L)
	{
		// Umeng.Analytics is given as the base type, unlike the DplusAgent binding, so the GA
		// table is tied to the Analytics registration in the LuaState.
		L.BeginClass(typeof(Umeng.GA), typeof(Umeng.Analytics), null);
		L.RegFunction("SetUserLevel", new LuaCSFunction(Umeng_GAWrap.SetUserLevel));
		L.RegFunction("StartLevel", new LuaCSFunction(Umeng_GAWrap.StartLevel));
		L.RegFunction("FinishLevel", new LuaCSFunction(Umeng_GAWrap.FinishLevel));
		L.RegFunction("FailLevel", new LuaCSFunction(Umeng_GAWrap.FailLevel));
		L.RegFunction("Pay", new LuaCSFunction(Umeng_GAWrap.Pay));
		L.RegFunction("Buy", new LuaCSFunction(Umeng_GAWrap.Buy));
		L.RegFunction("Use", new LuaCSFunction(Umeng_GAWrap.Use));
		L.RegFunction("Bonus", new LuaCSFunction(Umeng_GAWrap.Bonus));
		L.RegFunction("ProfileSignIn", new LuaCSFunction(Umeng_GAWrap.ProfileSignIn));
		L.RegFunction("ProfileSignOff", new LuaCSFunction(Umeng_GAWrap.ProfileSignOff));
		L.RegFunction("New", new LuaCSFunction(_CreateUmeng_GA));
		L.RegFunction("__tostring", new LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUmeng_GA(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				Umeng.GA o = new Umeng.GA();
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Umeng.GA.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUserLevel(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber raises a Lua error for a non-number, and the cast to int truncates
			// toward zero, so a Lua value of 3.7 becomes level 3.
			int level = (int)LuaDLL.luaL_checknumber(L, 1);
			Umeng.GA.SetUserLevel(level);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartLevel(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string level = LuaInterface.ToLua.CheckString(L, 1);
			Umeng.GA.StartLevel(level);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FinishLevel(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string level = LuaInterface.ToLua.CheckString(L, 1);
			Umeng.GA.FinishLevel(level);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FailLevel(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string level = LuaInterface.ToLua.CheckString(L, 1);
			Umeng.GA.FailLevel(level);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pay(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			double cash;
			int coin;
			double virtualCurrencyAmount;
			// Both three-argument branches take a number, a value and a number, so the order of
			// the checks matters. A plain Lua number in slot 2 matches the int coin overload
			// first. Only a PaySource object there reaches the second branch. Because coin is cast
			// to int, passing 5.5 sends 5.
			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(double), typeof(int), typeof(double)))
			{
				cash = LuaDLL.lua_tonumber(L, 1);
				coin = (int)LuaDLL.lua_tonumber(L, 2);
				virtualCurrencyAmount = LuaDLL.lua_tonumber(L, 3);
				Umeng.GA.Pay(cash, coin, virtualCurrencyAmount);
				result = 0;
			}
			else if (count == 3 && (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(double), typeof(Umeng.GA.PaySource), typeof(double))))
			{
				cash = LuaDLL.lua_tonumber(L, 1);
				Umeng.GA.PaySource source = (Umeng.GA.PaySource)LuaInterface.ToLua.ToObject(L, 2);
				virtualCurrencyAmount = LuaDLL.lua_tonumber(L, 3);
				Umeng.GA.Pay(cash, source, virtualCurrencyAmount);
				result = 0;
			}
			else if (count == 5 && (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(double), typeof(Umeng.GA.PaySource), typeof(string), typeof(int), typeof(double))))
			{
				cash = LuaDLL.lua_tonumber(L, 1);
				Umeng.GA.PaySource source = (Umeng.GA.PaySource)LuaInterface.ToLua.ToObject(L, 2);
				string item = LuaInterface.ToLua.ToString(L, 3);
				int amount = (int)LuaDLL.lua_tonumber(L, 4);
				double price = LuaDLL.lua_tonumber(L, 5);
				Umeng.GA.Pay(cash, source, item, amount, price);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Umeng.GA.Pay");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Buy(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three arguments are required. The item must be a string, and amount and
			// price must be numbers, or a Lua error is raised.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string item = LuaInterface.ToLua.CheckString(L, 1);
			int amount = (int)LuaDLL.luaL_checknumber(L, 2);
			double price = LuaDLL.luaL_checknumber(L, 3);
			Umeng.GA.Buy(item, amount, price);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Use(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string item = LuaInterface.ToLua.CheckString(L, 1);
			// Same argument shape and truncation as Buy, but it forwards to GA.Use.
			int amount = (int)LuaDLL.luaL_checknumber(L, 2);
			double price = LuaDLL.luaL_checknumber(L, 3);
			Umeng.GA.Use(item, amount, price);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Bonus(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			double coin;
			Umeng.GA.BonusSource bonusSource;
			string item;
			int amount;
			// The two Bonus overloads differ in count. Two arguments take a coin amount and a
			// BonusSource. Four arguments take an item, amount, price and BonusSource. Unlike Pay,
			// here the source comes last.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(double), typeof(Umeng.GA.BonusSource)))
			{
				coin = LuaDLL.lua_tonumber(L, 1);
				bonusSource = (Umeng.GA.BonusSource)LuaInterface.ToLua.ToObject(L, 2);
				Umeng.GA.Bonus(coin, bonusSource);
				result = 0;
			}
			else if (count == 4 && (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(int), typeof(double), typeof(Umeng.GA.BonusSource))))
			{
				item = LuaInterface.ToLua.ToString(L, 1);
				amount = (int)LuaDLL.lua_tonumber(L, 2);
				double price = LuaDLL.lua_tonumber(L, 3);
				bonusSource = (Umeng.GA.BonusSource)LuaInterface.ToLua.ToObject(L, 4);
				Umeng.GA.Bonus(item, amount, price, bonusSource);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Umeng.GA.Bonus");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ProfileSignIn(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			string uid;
			string provider;
			// The uid alone or the uid with a provider string selects the overload. A non-string
			// in either slot ends in the error branch.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				uid = LuaInterface.ToLua.ToString(L, 1);
				Umeng.GA.ProfileSignIn(uid);
				result = 0;
			}
			else if (count == 2 && (LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string))))
			{
				uid = LuaInterface.ToLua.ToString(L, 1);
				provider = LuaInterface.ToLua.ToString(L, 2);
				Umeng.GA.ProfileSignIn(uid, provider);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Umeng.GA.ProfileSignIn");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ProfileSignOff(IntPtr L)
	{
		int result;
		try
		{
			// Any argument passed to ProfileSignOff makes CheckArgsCount raise an error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Umeng.GA.ProfileSignOff();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
