using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The example host: does the engine's part of starting the Lua side, then runs each Lua file named
/// on the command line.
/// </summary>
public static class Program
{
	// A Lua state with every wrap bound and the global player: a PlayerMoveController on the
	// GameObject "Player", with the child transforms "Body" and "Shadow".
	public static LuaState Start()
	{
		LuaState L = new LuaState();
		LuaBinder.Bind(L);
		GameObject go = new GameObject("Player");
		new GameObject("Body").transform.parent = go.transform;
		new GameObject("Shadow").transform.parent = go.transform;
		L["player"] = go.AddComponent<PlayerMoveController>();
		return L;
	}

	public static int Main(string[] args)
	{
		LuaState L = Start();
		try
		{
			foreach (string file in args)
			{
				L.DoFile(file);
			}
		}
		catch (LuaException e)
		{
			Console.Error.WriteLine(e.Message);
			return 1;
		}
		return 0;
	}
}
