// Replacement of the tolua# runtime over KeraLua's Lua 5.4: only the members that the wraps,
// LuaBinder and the example host call. Classes become Lua tables at their full names; objects
// are userdata that carry their class's metatable.
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
	public class LuaState
	{
		// The Lua half of the binding. A C# function never raises a Lua error itself: it returns
		// ERR and the message, and the wrapper made by wrap raises it at the calling script.
		const string Runtime = @"
local tostr = ...
local H = {ERR = {}, ubox = setmetatable({}, {__mode = 'v'}), metas = {}}
local ERR = H.ERR

local function ret(first, ...)
	if rawequal(first, ERR) then error((...), 2) end
	return first, ...
end

local function wrap(f)
	return function(...) return ret(f(...)) end
end

local function readonly(k)
	error('field or property ' .. tostring(k) .. ' cannot be written', 3)
end

H.plain = {__tostring = wrap(tostr)}

function H.class(name)
	local cls = _G
	for part in name:gmatch('[^.]+') do
		local t = rawget(cls, part)
		if t == nil then t = {} rawset(cls, part, t) end
		cls = t
	end
	local get, set = {}, {}
	local meta = {__tostring = wrap(tostr)}
	meta.__index = function(o, k)
		local g = get[k]
		if g then return ret(g(o)) end
		return rawget(cls, k)
	end
	meta.__newindex = function(o, k, v)
		local s = set[k]
		if s then return ret(s(o, v)) end
		readonly(k)
	end
	setmetatable(cls, {
		__index = function(t, k)
			local g = get[k]
			if g then return ret(g(t)) end
		end,
		__newindex = function(t, k, v)
			local s = set[k]
			if s then return ret(s(t, v)) end
			if s == false then readonly(k) end
			rawset(t, k, v)
		end,
	})
	H.metas[name] = meta
	H.cur = {cls = cls, meta = meta, get = get, set = set}
end

function H.func(name, f)
	if name:sub(1, 2) == '__' then H.cur.meta[name] = wrap(f) else rawset(H.cur.cls, name, wrap(f)) end
end

function H.var(name, g, s)
	H.cur.get[name] = g
	H.cur.set[name] = s or false
end

return H
";

		// Delegates handed to native Lua must outlive every state that can call them.
		static readonly List<KeraLua.LuaFunction> functions = new List<KeraLua.LuaFunction>();

		readonly Lua L = new Lua();

		public LuaState()
		{
			Check(L.LoadString(Runtime, "tolua"));
			L.PushCFunction(Protect(ToLua.op_ToString));
			Check(L.PCall(1, 1, 0));
			L.SetField((int)LuaRegistry.Index, "tolua");
		}

		public object this[string name]
		{
			set
			{
				ToLua.Push(L, value);
				L.SetGlobal(name);
			}
		}

		public void DoString(string chunk, string chunkName = "LuaState.cs")
		{
			Check(L.LoadString(chunk, chunkName));
			Check(L.PCall(0, 0, 0));
		}

		public void DoFile(string fileName)
		{
			Check(L.LoadFile(fileName));
			Check(L.PCall(0, 0, 0));
		}

		public void BeginClass(Type t, Type baseType, string name = null)
		{
			Helper("class", name ?? ToLua.TypeName(t));
		}

		public void EndClass()
		{
		}

		public void BeginEnum(Type t)
		{
			Helper("class", ToLua.TypeName(t));
		}

		public void EndEnum()
		{
		}

		// A name starting with two underscores, such as __eq, is a metamethod of the class's objects.
		public void RegFunction(string name, LuaCSFunction func)
		{
			Helper("func", name, func);
		}

		// A null setter makes the field read-only.
		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			Helper("var", name, get, set);
		}

		void Helper(string name, params object[] args)
		{
			ToLua.PushRuntime(L, name);
			foreach (object arg in args)
			{
				if (arg is LuaCSFunction func)
				{
					L.PushCFunction(Protect(func));
				}
				else
				{
					ToLua.Push(L, arg);
				}
			}
			Check(L.PCall(args.Length, 0, 0));
		}

		static KeraLua.LuaFunction Protect(LuaCSFunction func)
		{
			KeraLua.LuaFunction guarded = L =>
			{
				try
				{
					return func(L);
				}
				catch (Exception e)
				{
					return LuaDLL.toluaL_exception(L, e);
				}
			};
			functions.Add(guarded);
			return guarded;
		}

		void Check(LuaStatus status)
		{
			if (status != LuaStatus.OK)
			{
				string message = L.ToString(-1, false);
				L.Pop(1);
				throw new LuaException(message);
			}
		}
	}
}
