using System;
using System.IO;
using LuaInterface;

// Tests read what the stand-ins print, so they must not run side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Script
{
	// Runs Lua in the state and returns what C# printed meanwhile.
	public static string Run(LuaState L, string lua)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			L.DoString(lua);
		}
		finally
		{
			Console.SetOut(old);
		}
		return output.ToString();
	}
}
