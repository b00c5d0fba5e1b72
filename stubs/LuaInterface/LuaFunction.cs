// Replacement of the tolua# runtime: a Lua function held by C#, and the runtime's small types.
using System;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type)
		{
		}
	}

	public class LuaException : Exception
	{
		public LuaException(string message) : base(message)
		{
		}
	}

	public class LuaFunction
	{
		readonly Lua L;
		readonly int reference;

		internal LuaFunction(Lua l, int stackPos)
		{
			L = l.MainThread;
			l.PushCopy(stackPos);
			reference = l.Ref(LuaRegistry.Index);
		}

		// Calls the function in protected mode; a Lua error comes back as a LuaException.
		public void Call(params object[] args)
		{
			int top = L.GetTop();
			L.RawGetInteger(LuaRegistry.Index, reference);
			foreach (object arg in args)
			{
				ToLua.Push(L, arg);
			}
			if (L.PCall(args.Length, 0, 0) != LuaStatus.OK)
			{
				string message = L.ToString(-1, false);
				L.SetTop(top);
				throw new LuaException(message);
			}
		}
	}
}
