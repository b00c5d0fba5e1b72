/*
 * Tests the host entry point and the Lua bindings for the player object, the blend-mode enum and
 * the constructors. Most checks are asserts inside Lua run on new states.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void HostRunsScriptFilesAndFailsOnLuaError()
	{
		// Main returns 0 when every script runs and 1 once any script raises a Lua error.
		string ok = Path.GetTempFileName(), bad = Path.GetTempFileName();
		File.WriteAllText(ok, "player:SetBody('Body') assert(tostring(player.body) == 'Body (UnityEngine.Transform)')");
		File.WriteAllText(bad, "error('stop')");
		Assert.Equal(0, Program.Main(new[] { ok }));
		Assert.Equal(1, Program.Main(new[] { ok, bad }));
	}

	[Fact]
	public void PlayerFieldsAndBodyFromLua()
	{
		// SetBody finds a body by name and sets nil when none matches. The edge table round-trips
		// its x, y, z and w values. Assigning nil clears first.
		Script.Run(Program.Start(), @"
			player:SetBody('Shadow')
			assert(tostring(player.body) == 'Shadow (UnityEngine.Transform)')
			player:SetBody('Missing')
			assert(player.body == nil)
			player.edge = {x = 1, y = 2, z = 3, w = 4.5}
			local e = player.edge
			assert(e.x == 1 and e.y == 2 and e.z == 3 and e.w == 4.5)
			player:SetBody('Body')
			player.first = player.body
			player.firstPlayer = player.first
			assert(player.firstPlayer == player.body and player.first ~= nil)
			player.first = nil
			assert(player.first == nil)
			assert(tostring(player) == 'Player (PlayerMoveController)')");
	}

	[Fact]
	public void PlayerErrorsReachLua()
	{
		// Each misuse must surface in Lua as a catchable error with its own message: a wrong
		// operand type, a missing argument, a non-Transform value, or indexing the class table.
		Script.Run(Program.Start(), @"
			local ok, err = pcall(function() return player == Umeng.GA.New() end)
			assert(not ok and err:find('UnityEngine.Object'), err)
			ok, err = pcall(player.SetBody, player, 5)
			assert(not ok and err:find('string expected'), err)
			ok, err = pcall(function() player:SetBody() end)
			assert(not ok and err:find(""takes '1' arguments""), err)
			ok, err = pcall(function() player.first = Umeng.GA.New() end)
			assert(not ok and err:find('UnityEngine.Transform expected'), err)
			ok, err = pcall(function() return PlayerMoveController.edge end)
			assert(not ok and err:find('attempt to index edge on a nil value'), err)");
	}

	[Fact]
	public void BlendModeEnum()
	{
		// Enum values compare by identity, IntToEnum(1) maps to Additive, and the members cannot
		// be assigned.
		Script.Run(Program.Start(), @"
			local mode = UnityEngine.AnimationBlendMode
			assert(tostring(mode.Blend) == 'Blend' and mode.Blend ~= mode.Additive)
			assert(mode.IntToEnum(1) == mode.Additive)
			local ok, err = pcall(function() mode.Blend = mode.Additive end)
			assert(not ok and err:find('Blend cannot be written'), err)");
	}

	[Fact]
	public void ConstructorsTakeNoArguments()
	{
		// The constructors accept no arguments, and passing one raises an exact error message.
		Script.Run(Program.Start(), @"
			assert(tostring(PolyADForLua.New()) == 'PolyADForLua')
			assert(tostring(Umeng.DplusAgent.New()) == 'Umeng.DplusAgent')
			assert(tostring(Umeng.GA.New()) == 'Umeng.GA')
			local ok, err = pcall(Umeng.GA.New, 1)
			assert(not ok and err == 'invalid arguments to ctor method: Umeng.GA.New', err)");
	}
}
