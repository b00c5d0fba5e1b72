/*
 * Tests the Umeng analytics bindings from Lua, each test on a new state from Program.Start. Checks
 * are made either by asserts inside Lua or by matching the printed "[Umeng]" traces. Tests that
 * touch super properties clear them first and last, so leftovers cannot change the JSON being
 * compared.
 */
using Xunit;

public class AnalyticsTests
{
	[Fact]
	public void SuperPropertiesAreKept()
	{
		// The second register overwrites channel and keeps user. Registering the user object
		// copies its vip and level to the top level while user itself stays. Unregistering user
		// removes only that key. A missing key reads as nil.
		Script.Run(Program.Start(), @"
			local agent = Umeng.DplusAgent
			agent.clearSuperProperties()
			agent.registerSuperPropertyStr('{""channel"":""store"",""user"":{""vip"":true,""level"":3}}')
			agent.registerSuperPropertyStr('{""channel"":""ads""}')
			assert(tostring(agent.getSuperProperty('channel')) == '""ads""')
			assert(agent.getSuperProperty('missing') == nil)
			agent.registerSuperProperty(agent.getSuperProperty('user'))
			assert(tostring(agent.getSuperProperties()) == '{""channel"":""ads"",""user"":{""vip"":true,""level"":3},""vip"":true,""level"":3}')
			agent.unregisterSuperProperty('user')
			assert(tostring(agent.getSuperProperties()) == '{""channel"":""ads"",""vip"":true,""level"":3}')
			agent.clearSuperProperties()
			assert(tostring(agent.getSuperProperties()) == '{}')");
	}

	[Fact]
	public void TrackingCarriesSuperProperties()
	{
		// Event properties override super properties, so level 2 beats 1. track without properties
		// still carries the super properties. A JSON array such as '[1]' is rejected as not an
		// object.
		string output = Script.Run(Program.Start(), @"
			local agent = Umeng.DplusAgent
			agent.clearSuperProperties()
			agent.registerSuperPropertyStr('{""channel"":""store"",""level"":1}')
			agent.trackStr('win', '{""level"":2}')
			agent.track('open')
			agent.track('again', agent.getSuperProperties())
			agent.setFirstLaunchEvent({'win', 'open'})
			local ok, err = pcall(agent.trackStr, 'bad', '[1]')
			assert(not ok and err:find('not a JSON object'), err)
			agent.clearSuperProperties()");
		Assert.Contains("track win {\"channel\":\"store\",\"level\":2}", output);
		Assert.Contains("track open {\"channel\":\"store\",\"level\":1}", output);
		Assert.Contains("track again {\"channel\":\"store\",\"level\":1}", output);
		Assert.Contains("setFirstLaunchEvent [\"win\",\"open\"]", output);
	}

	[Fact]
	public void LevelsAndProfile()
	{
		string output = Script.Run(Program.Start(), @"
			Umeng.GA.SetUserLevel(3.9)
			Umeng.GA.StartLevel('1')
			Umeng.GA.FinishLevel('1')
			Umeng.GA.FailLevel('2')
			Umeng.GA.ProfileSignIn('u1')
			Umeng.GA.ProfileSignIn('u1', 'mail')
			Umeng.GA.ProfileSignOff()");
		// 3.9 is traced as 3, so the level is truncated. ProfileSignIn prints the provider only
		// when one is given.
		Assert.Contains("GA.SetUserLevel(3)\n[Umeng] GA.StartLevel(1)\n[Umeng] GA.FinishLevel(1)\n[Umeng] GA.FailLevel(2)\n"
			+ "[Umeng] GA.ProfileSignIn(u1)\n[Umeng] GA.ProfileSignIn(u1, mail)\n[Umeng] GA.ProfileSignOff()", output.Replace("\r", ""));
	}

	[Fact]
	public void EconomyPicksTheFormByArguments()
	{
		// The overload is picked by argument types: plain numbers give the cash form, where 60.7
		// becomes 60; an enum picks the source form; extra item arguments pick the item form.
		// IntToEnum(1) is Store for PaySource but Game for BonusSource. A string in place of an
		// enum matches no overload and raises the exact error.
		string output = Script.Run(Program.Start(), @"
			local GA = Umeng.GA
			GA.Pay(6, 60.7, 0.5)
			GA.Pay(6, GA.PaySource.Card, 60)
			GA.Pay(6, GA.PaySource.IntToEnum(1), 'sword', 2, 3)
			GA.Buy('sword', 2, 3)
			GA.Use('potion', 1, 0.5)
			GA.Bonus(10, GA.BonusSource.Gift)
			GA.Bonus('gem', 2, 1.5, GA.BonusSource.IntToEnum(1))
			local ok, err = pcall(GA.Pay, 6, 'card', 60)
			assert(not ok and err == 'invalid arguments to method: Umeng.GA.Pay', err)");
		Assert.Contains("GA.Pay(6, 60, 0.5)\n[Umeng] GA.Pay(6, Card, 60)\n[Umeng] GA.Pay(6, Store, sword, 2, 3)\n[Umeng] GA.Buy(sword, 2, 3)\n"
			+ "[Umeng] GA.Use(potion, 1, 0.5)\n[Umeng] GA.Bonus(10, Gift)\n[Umeng] GA.Bonus(gem, 2, 1.5, Game)", output.Replace("\r", ""));
	}
}
