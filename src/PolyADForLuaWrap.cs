/*
 * Exposes PolyADForLua's static calls to Lua through the ToLua bridge. Register creates the Lua
 * class with System.Object as its base and binds a constructor under the name New, a string
 * conversion and the static methods below. Each callback checks that the Lua stack holds exactly
 * the expected number of arguments, converts each slot in order to the C# parameter type, calls
 * the matching static method and pushes at most one result. Count or type mismatches and
 * exceptions thrown inside PolyADForLua become Lua errors, so no exception crosses back into
 * native Lua code.
 */
using System;

public class PolyADForLuaWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// No RegVar calls follow, so the Lua class exposes functions only and no fields.
		L.BeginClass(typeof(PolyADForLua), typeof(System.Object), null);
		L.RegFunction("InitUPSDK", InitUPSDK);
		L.RegFunction("InitABTest", InitABTest);
		L.RegFunction("GetAbtConfig", GetAbtConfig);
		L.RegFunction("SetIntersitialLoadCallback", SetIntersitialLoadCallback);
		L.RegFunction("SetRewardVideoLoadCallback", SetRewardVideoLoadCallback);
		L.RegFunction("ShowIntersitialAd", ShowIntersitialAd);
		L.RegFunction("IsInterstitialReady", IsInterstitialReady);
		L.RegFunction("ShowRewardAd", ShowRewardAd);
		L.RegFunction("IsRewardReady", IsRewardReady);
		L.RegFunction("showBannerAdAtTop", showBannerAdAtTop);
		L.RegFunction("showBannerAdAtBottom", showBannerAdAtBottom);
		L.RegFunction("SetTopBannerForIphonex", SetTopBannerForIphonex);
		L.RegFunction("setTopBannerForHuaWeiP20", setTopBannerForHuaWeiP20);
		L.RegFunction("HideBannerAdAtTop", HideBannerAdAtTop);
		L.RegFunction("HideBannerAdAtBottom", HideBannerAdAtBottom);
		L.RegFunction("removeBannerAdAt", removeBannerAdAt);
		L.RegFunction("onBackPressed", onBackPressed);
		L.RegFunction("InitByCheckEuropean", InitByCheckEuropean);
		// New is the only registered member that yields an instance; every other function is
		// called statically and takes no self argument.
		L.RegFunction("New", _CreatePolyADForLua);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreatePolyADForLua(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, because the stack of a called C function
			// holds only that call's arguments.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound: PolyADForLua.New() returns a new
			// object, while PolyADForLua.New(1) takes the else branch and raises the "invalid
			// arguments" error.
			if (count == 0)
			{
				PolyADForLua obj = new PolyADForLua();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PolyADForLua.New");
			}
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitUPSDK(System.IntPtr L)
	{
		try
		{
			// The call needs exactly thirteen arguments: a number in slot 1, then slots 2 to 13
			// each read as a Lua function and passed on in the same order as arg1 to arg12.
			LuaInterface.ToLua.CheckArgsCount(L, 13);
			// luaL_checknumber returns a double, and the int cast truncates toward zero, so a Lua
			// 2.9 arrives as 2 and -2.9 as -2.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 4);
			LuaInterface.LuaFunction arg4 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			LuaInterface.LuaFunction arg5 = LuaInterface.ToLua.CheckLuaFunction(L, 6);
			LuaInterface.LuaFunction arg6 = LuaInterface.ToLua.CheckLuaFunction(L, 7);
			LuaInterface.LuaFunction arg7 = LuaInterface.ToLua.CheckLuaFunction(L, 8);
			LuaInterface.LuaFunction arg8 = LuaInterface.ToLua.CheckLuaFunction(L, 9);
			LuaInterface.LuaFunction arg9 = LuaInterface.ToLua.CheckLuaFunction(L, 10);
			LuaInterface.LuaFunction arg10 = LuaInterface.ToLua.CheckLuaFunction(L, 11);
			LuaInterface.LuaFunction arg11 = LuaInterface.ToLua.CheckLuaFunction(L, 12);
			LuaInterface.LuaFunction arg12 = LuaInterface.ToLua.CheckLuaFunction(L, 13);
			PolyADForLua.InitUPSDK(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12);
			// Nothing is pushed, so the Lua call returns no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitABTest(System.IntPtr L)
	{
		try
		{
			// Seven arguments are expected in this order: string, boolean, number, string, string,
			// number and a string array. Each Check call raises an error when its slot has the
			// wrong type.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// Both numeric slots, 3 and 6, are truncated toward zero by the int cast in the same
			// way as in InitUPSDK.
			System.Int32 arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.String arg3 = LuaInterface.ToLua.CheckString(L, 4);
			System.String arg4 = LuaInterface.ToLua.CheckString(L, 5);
			System.Int32 arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			// CheckStringArray converts slot 7 into a System.String[] before the call.
			System.String[] arg6 = LuaInterface.ToLua.CheckStringArray(L, 7);
			PolyADForLua.InitABTest(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAbtConfig(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The string returned for the key in slot 1 is pushed as the single return value.
			System.String o = PolyADForLua.GetAbtConfig(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetIntersitialLoadCallback(System.IntPtr L)
	{
		try
		{
			// Slot 1 is a string and slots 2 and 3 are the two functions; they reach PolyADForLua
			// in that order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			PolyADForLua.SetIntersitialLoadCallback(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetRewardVideoLoadCallback(System.IntPtr L)
	{
		try
		{
			// Unlike SetIntersitialLoadCallback, no string comes first, so the two functions fill
			// slots 1 and 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			PolyADForLua.SetRewardVideoLoadCallback(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowIntersitialAd(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The string in slot 1 is the only argument; showing the ad gives Lua no return value.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			PolyADForLua.ShowIntersitialAd(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsInterstitialReady(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The boolean result is pushed as the call's single return value.
			System.Boolean o = PolyADForLua.IsInterstitialReady(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowRewardAd(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			PolyADForLua.ShowRewardAd(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsRewardReady(System.IntPtr L)
	{
		try
		{
			// This takes no arguments, unlike IsInterstitialReady, which needs a string; passing
			// any argument from Lua raises a count error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = PolyADForLua.IsRewardReady();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showBannerAdAtTop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Both banner show calls take a single string argument and return nothing to Lua.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			PolyADForLua.showBannerAdAtTop(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int showBannerAdAtBottom(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			PolyADForLua.showBannerAdAtBottom(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetTopBannerForIphonex(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The number is truncated to an int before the call, so a Lua 44.5 arrives as 44;
			// setTopBannerForHuaWeiP20 converts its argument the same way.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			PolyADForLua.SetTopBannerForIphonex(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setTopBannerForHuaWeiP20(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			PolyADForLua.setTopBannerForHuaWeiP20(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HideBannerAdAtTop(System.IntPtr L)
	{
		try
		{
			// Both banner hide calls take no arguments, while removeBannerAdAt needs a string.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			PolyADForLua.HideBannerAdAtTop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HideBannerAdAtBottom(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			PolyADForLua.HideBannerAdAtBottom();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int removeBannerAdAt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			PolyADForLua.removeBannerAdAt(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int onBackPressed(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// onBackPressed is called with no arguments and gives Lua no result;
			// InitByCheckEuropean below has the same shape.
			PolyADForLua.onBackPressed();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitByCheckEuropean(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			PolyADForLua.InitByCheckEuropean();
			return 0;
		}
		catch (Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
