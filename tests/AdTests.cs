/*
 * Tests the ad bindings from Lua using one shared state. The static field builds that state once.
 * Each test then sends a Lua snippet through Expect, which empties the global log, runs the
 * snippet and asserts that the comma-joined log equals the expected events. Several tests also
 * search the captured console output for SDK call traces. The state and the log global are shared,
 * so these tests depend on the assembly attribute in Script that turns off parallel test runs.
 */
using System;
using LuaInterface;
using Xunit;

// PolyADForLua wires the SDK's handlers once per process, so every ad test shares one state whose
// first InitUPSDK installs recording functions, with nil for the interstitial close event.
public class AdTests
{
	/// <summary>
	/// Static readonly, so Start runs once and every test in the class sees the globals it left
	/// behind.
	/// </summary>
	static readonly LuaState L = Start();

	static LuaState Start()
	{
		LuaState L = Program.Start();
		// Each closure made by on appends "name arg" to log, and tostring makes booleans and nil
		// printable; for example, the init callback given true logs "init true". Slots passed nil
		// leave those events unrecorded. Setting on to nil removes the helper from the globals.
		Script.Run(L, @"
			log = {}
			local function on(name) return function(a) log[#log + 1] = name .. ' ' .. tostring(a) end end
			PolyADForLua.InitUPSDK(7, on('init'), nil, nil, on('ishow'), on('bshow'), nil, on('bremove'),
				on('ropen'), nil, on('rclose'), on('rgiven'), nil)
			on = nil");
		return L;
	}

	// Runs the Lua and checks the events that reached the recording functions.
	static string Expect(string lua, string events)
	{
		// The expected events are spliced into a single-quoted Lua literal, so they must not
		// contain a quote. On a mismatch, assert reports the actual log. The returned console
		// output lets callers check traces as well.
		return Script.Run(L, "log = {} " + lua + " local got = table.concat(log, ',') assert(got == '" + events + "', got)");
	}

	[Fact]
	public void InitUPSDKKeepsTheFirstFunctions()
	{
		// The log shows only "init true", never 'other', so the second InitUPSDK call did not
		// replace the installed functions. A call with only the id argument is rejected with an
		// argument-count error.
		string output = Expect(@"
			local function other() log[#log + 1] = 'other' end
			PolyADForLua.InitUPSDK(3, other, other, other, other, other, other, other, other, other, other, other, other)
			local ok, err = pcall(PolyADForLua.InitUPSDK, 3)
			assert(not ok and err:find(""takes '1' arguments""), err)", "init true");
		Assert.Contains("initPolyAdSDK(3)", output);
	}

	[Fact]
	public void InitByCheckEuropeanAsksConsentOfEuropeanUsersOnce()
	{
		try
		{
			// With UPSDK_EU_USER set to "0", the init path prints no consent notification.
			Environment.SetEnvironmentVariable("UPSDK_EU_USER", "0");
			string output = Expect("PolyADForLua.InitByCheckEuropean()", "init true");
			Assert.DoesNotContain("notifyAccessPrivacyInfoStatus", output);
			Environment.SetEnvironmentVariable("UPSDK_EU_USER", "1");
			output = Expect("PolyADForLua.InitByCheckEuropean()", "init true");
			// With "1", the consent notification is printed just before initPolyAdSDK(0).
			// Stripping \r lets the newline match on Windows.
			Assert.Contains("notifyAccessPrivacyInfoStatus()\n[UPSDK] initPolyAdSDK(0)", output.Replace("\r", ""));
			output = Expect("PolyADForLua.InitByCheckEuropean()", "init true");
			// On the third call, isEuropeanUnionUser is no longer consulted at all, so the check
			// happens only once.
			Assert.DoesNotContain("isEuropeanUnionUser", output);
		}
		finally
		{
			// Clearing the variable keeps later tests from inheriting it.
			Environment.SetEnvironmentVariable("UPSDK_EU_USER", null);
		}
	}

	[Fact]
	public void AbTestConfigNamesPlacementAndUser()
	{
		// No recorded events are expected. The config JSON must name the placement, the account
		// and the tag, and a numeric second argument fails the boolean check.
		Expect(@"
			PolyADForLua.InitABTest('acc1', true, 1, 'store', 'f', 30, {'new', 'vip'})
			local config = PolyADForLua.GetAbtConfig('level_end')
			assert(config:find('""placementId"":""level_end""') and config:find('""gameAccountId"":""acc1""') and config:find('""vip""'), config)
			local ok, err = pcall(PolyADForLua.InitABTest, 'acc1', 1, 1, 'store', 'f', 30, {})
			assert(not ok and err:find('boolean expected'), err)", "");
	}

	[Fact]
	public void InterstitialLoadsAndShowsSkippingTheNilCloseEvent()
	{
		// The close event was installed as nil, so showing the ad logs only the load and the show.
		Expect(@"
			PolyADForLua.SetIntersitialLoadCallback('i1', function(id, msg) log[#log + 1] = 'loaded ' .. id end, nil)
			assert(PolyADForLua.IsInterstitialReady('i1') == true)
			PolyADForLua.ShowIntersitialAd('i1')", "loaded i1,ishow i1");
	}

	[Fact]
	public void RewardLoadsAndShowsOpenGivenClose()
	{
		// The reward callbacks fire in the order open, given, close.
		Expect(@"
			PolyADForLua.SetRewardVideoLoadCallback(function(id) log[#log + 1] = 'loaded' end, nil)
			assert(PolyADForLua.IsRewardReady() == true)
			PolyADForLua.ShowRewardAd('r1')", "loaded,ropen r1,rgiven r1,rclose r1");
	}

	[Fact]
	public void BannersAndBackPress()
	{
		string output = Expect(@"
			PolyADForLua.showBannerAdAtTop('top')
			PolyADForLua.showBannerAdAtBottom('bottom')
			PolyADForLua.SetTopBannerForIphonex(44.7)
			PolyADForLua.setTopBannerForHuaWeiP20(30)
			PolyADForLua.HideBannerAdAtTop()
			PolyADForLua.HideBannerAdAtBottom()
			PolyADForLua.removeBannerAdAt('top')
			PolyADForLua.onBackPressed()", "bshow top,bshow bottom,bremove top");
		// 44.7 is traced as 44, so the fractional part is dropped.
		Assert.Contains("setTopBannerForIphonex(44)", output);
		Assert.Contains("actionForSdkExitAdDidShow", output);
	}
}
