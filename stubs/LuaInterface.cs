// Stand-in for the LuaInterface binding layer, written from what src/ calls, on the real Lua 5.4
// VM of KeraLua. Lua raises errors with longjmp, which must never cross .NET frames, so no C#
// code here raises a Lua error: a C# exception in a function handed to Lua is returned to a Lua
// wrapper that raises it, member lookup runs in Lua, and C# calls Lua only under pcall.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}

	public enum LuaTypes
	{
		LUA_TNONE = -1, LUA_TNIL, LUA_TBOOLEAN, LUA_TLIGHTUSERDATA, LUA_TNUMBER, LUA_TSTRING,
		LUA_TTABLE, LUA_TFUNCTION, LUA_TUSERDATA, LUA_TTHREAD,
	}

	public class LuaMethod
	{
		public string name;
		public LuaCSFunction func;
		public LuaMethod(string name, LuaCSFunction func) { this.name = name; this.func = func; }
	}

	public class LuaField
	{
		public string name;
		public LuaCSFunction getter, setter;
		public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter) { this.name = name; this.getter = getter; this.setter = setter; }
	}

	public static class LuaDLL
	{
		public static LuaTypes lua_type(IntPtr L, int i) { return (LuaTypes)Lua.FromIntPtr(L).Type(i); }

		/// <summary>
		/// This stub throws a .NET exception, which Guard hands back to the Lua wrapper to raise;
		/// the Lua C API's luaL_error instead raises the Lua error itself and does not return.
		/// </summary>
		public static void luaL_error(IntPtr L, string msg) { throw new Exception(msg); }
	}

	/// <summary>A Lua value kept in the registry, so C# can reach it later.</summary>
	public class LuaRef
	{
		protected readonly Lua lua;
		protected readonly int reference;

		internal LuaRef(Lua lua, int i)
		{
			this.lua = lua;
			lua.PushCopy(i);
			reference = lua.Ref(LuaRegistry.Index);
		}

		protected void PushRef() { lua.RawGetInteger(LuaRegistry.Index, reference); }
	}

	public class LuaFunction : LuaRef
	{
		internal LuaFunction(Lua lua, int i) : base(lua, i) { }

		public object[] Call(params object[] args)
		{
			int top = lua.GetTop();
			PushRef();
			foreach (object arg in args)
			{
				LuaScriptMgr.Push(lua.Handle, arg);
			}
			return LuaScriptMgr.Results(lua, top, lua.PCall(args.Length, -1, 0));
		}
	}

	public class LuaTable : LuaRef
	{
		internal LuaTable(Lua lua, int i) : base(lua, i) { }

		public object this[string key]
		{
			get
			{
				PushRef();
				lua.PushString(key);
				lua.RawGet(-2);
				object value = LuaScriptMgr.GetVarObject(lua.Handle, -1);
				lua.Pop(2);
				return value;
			}
		}
	}

	public class LuaScriptMgr
	{
		public static LuaScriptMgr Instance;
		public IntPtr L;
		readonly Lua lua;

		// Objects handed to Lua: a userdata holds the index of its object in this list.
		static readonly List<object> objects = new List<object>();
		static readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		// Every delegate handed to Lua, so that the GC never collects one that Lua still calls.
		static readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();

		const string Setup = @"
local dget, dset = ...
local registry, accessors, bases = debug.getregistry(), {}, {}
local function check(ok, ...) if ok then return ... end error((...), 0) end
local function wrap(f) return function(...) return check(f(...)) end end
local function find(t, k)
	while t do
		local m = rawget(t, k)
		if m ~= nil then return m end
		if accessors[t][k] then return nil, accessors[t][k] end
		t = bases[t]
	end
end
registry.IDictionary = {__index = wrap(dget), __newindex = wrap(dset)}
function registry.RegisterLib(name, lib, regs, fields, base)
	local t = {}
	for k, f in pairs(regs) do t[k] = wrap(f) end
	accessors[t], bases[t] = {}, registry[base]
	for k, f in pairs(fields) do accessors[t][k] = {wrap(f[1]), f[2] and wrap(f[2])} end
	local function index(o, k)
		local m, f = find(t, k)
		if f then return f[1](o, k) end
		return m
	end
	local function newindex(o, k, v)
		local _, f = find(t, k)
		if not (f and f[2]) then error('cannot assign member ' .. tostring(k), 2) end
		f[2](o, k, v)
	end
	t.__index, t.__newindex = index, newindex
	registry[name], _G[lib] = t, setmetatable(t, {__index = index, __newindex = newindex})
end";

		public LuaScriptMgr()
		{
			lua = new Lua();
			L = lua.Handle;
			Instance = this;
			lua.LoadString(Setup);
			PushFunction(lua, DictionaryGet);
			PushFunction(lua, DictionarySet);
			Results(lua, 0, lua.PCall(2, 0, 0));
		}

		/// <summary>Runs a Lua file and returns what it returns; throws with Lua's message when it fails.</summary>
		public object[] DoFile(string path)
		{
			int top = lua.GetTop();
			LuaStatus status = lua.LoadFile(path);
			return Results(lua, top, status == LuaStatus.OK ? lua.PCall(0, -1, 0) : status);
		}

		internal static object[] Results(Lua lua, int top, LuaStatus status)
		{
			if (status != LuaStatus.OK)
			{
				string msg = lua.ToString(-1, false);
				lua.SetTop(top);
				throw new Exception(msg);
			}
			object[] results = new object[lua.GetTop() - top];
			for (int i = 0; i < results.Length; i++)
			{
				results[i] = GetVarObject(lua.Handle, top + 1 + i);
			}
			lua.SetTop(top);
			return results;
		}

		static void PushFunction(Lua lua, LuaCSFunction func)
		{
			KeraLua.LuaFunction guarded = l => Guard(l, func);
			keep.Add(guarded);
			lua.PushCFunction(guarded);
		}

		// Returns true and the function's results, or false and the message of its exception.
		static int Guard(IntPtr L, LuaCSFunction func)
		{
			Lua lua = Lua.FromIntPtr(L);
			try
			{
				int n = func(L);
				lua.PushBoolean(true);
				lua.Insert(-n - 1);
				return n + 1;
			}
			catch (Exception e)
			{
				lua.SetTop(0);
				lua.PushBoolean(false);
				lua.PushString(e.Message);
				return 2;
			}
		}

		public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
		{
			Lua lua = Lua.FromIntPtr(L);
			int top = lua.GetTop();
			lua.GetField(LuaRegistry.Index, "RegisterLib");
			lua.PushString(t.FullName);
			lua.PushString(libName);
			lua.NewTable();
			foreach (LuaMethod m in regs)
			{
				PushFunction(lua, m.func);
				lua.SetField(-2, m.name);
			}
			lua.NewTable();
			foreach (LuaField f in fields)
			{
				lua.NewTable();
				PushFunction(lua, f.getter);
				lua.RawSetInteger(-2, 1);
				if (f.setter != null)
				{
					PushFunction(lua, f.setter);
					lua.RawSetInteger(-2, 2);
				}
				lua.SetField(-2, f.name);
			}
			lua.PushString(baseType?.FullName);
			Results(lua, top, lua.PCall(5, 0, 0));
		}

		public static void Push(IntPtr L, object o)
		{
			Lua lua = Lua.FromIntPtr(L);
			switch (o)
			{
				case null: lua.PushNil(); break;
				case bool b: lua.PushBoolean(b); break;
				case string s: lua.PushString(s); break;
				case int or long or float or double or decimal or short or byte or uint: lua.PushNumber(Convert.ToDouble(o)); break;
				default: PushObject(L, o); break;
			}
		}

		/// <summary>Pushes a reference to o, with the metatable of the nearest registered binding of its types.</summary>
		public static void PushObject(IntPtr L, object o)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (!ids.TryGetValue(o, out int id))
			{
				id = ids[o] = objects.Count;
				objects.Add(o);
			}
			Marshal.WriteInt32(lua.NewUserData(sizeof(int)), id);
			Type t = o.GetType();
			while (t != null && lua.GetField(LuaRegistry.Index, t.FullName) != LuaType.Table)
			{
				lua.Pop(1);
				t = t.BaseType;
			}
			if (t == null)
			{
				lua.GetField(LuaRegistry.Index, "IDictionary");
			}
			lua.SetMetaTable(-2);
		}

		static int DictionaryGet(IntPtr L)
		{
			Push(L, Dictionary(L)[GetVarObject(L, 2)]);
			return 1;
		}

		static int DictionarySet(IntPtr L)
		{
			object key = GetVarObject(L, 2), value = GetVarObject(L, 3);
			if (value == null) Dictionary(L).Remove(key); else Dictionary(L)[key] = value;
			return 0;
		}

		static IDictionary Dictionary(IntPtr L)
		{
			return GetLuaObject(L, 1) as IDictionary ?? throw new Exception("attempt to index a " + GetLuaObject(L, 1)?.GetType().Name);
		}

		/// <summary>The object of slot i, null when the slot holds none.</summary>
		public static object GetLuaObject(IntPtr L, int i)
		{
			Lua lua = Lua.FromIntPtr(L);
			// The standard libraries' own userdata (files) are larger than an object's index.
			if (lua.Type(i) != LuaType.UserData || lua.RawLen(i) != sizeof(int)) return null;
			return objects[Marshal.ReadInt32(lua.ToUserData(i))];
		}

		public static object GetUnityObjectSelf(IntPtr L, int i, string typeName)
		{
			object o = GetLuaObject(L, i);
			for (Type t = o?.GetType(); t != null; t = t.BaseType)
			{
				if (t.Name == typeName) return o;
			}
			throw new Exception($"expected {typeName} at argument {i}, got {LuaDLL.lua_type(L, i)}");
		}

		public static object GetUnityObject(IntPtr L, int i, Type type) { return GetNetObject(L, i, type); }

		public static object GetNetObject(IntPtr L, int i, Type type)
		{
			object o = GetLuaObject(L, i);
			if (Lua.FromIntPtr(L).IsNil(i) || type.IsInstanceOfType(o)) return o;
			throw new Exception($"expected {type.Name} at argument {i}, got {LuaDLL.lua_type(L, i)}");
		}

		public static object GetVarObject(IntPtr L, int i)
		{
			Lua lua = Lua.FromIntPtr(L);
			switch (lua.Type(i))
			{
				case LuaType.Boolean: return lua.ToBoolean(i);
				case LuaType.Number: return lua.ToNumber(i);
				case LuaType.String: return lua.ToString(i, false);
				case LuaType.Function: return new LuaFunction(lua, i);
				case LuaType.Table: return new LuaTable(lua, i);
				default: return GetLuaObject(L, i);
			}
		}

		public static string GetLuaString(IntPtr L, int i)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (lua.IsStringOrNumber(i)) return lua.ToString(i, false);
			if (lua.IsNil(i)) return null;
			throw new Exception($"expected string at argument {i}, got {LuaDLL.lua_type(L, i)}");
		}

		public static double GetNumber(IntPtr L, int i)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (lua.IsNumber(i)) return lua.ToNumber(i);
			throw new Exception($"expected number at argument {i}, got {LuaDLL.lua_type(L, i)}");
		}

		public static bool GetBoolean(IntPtr L, int i)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (lua.IsBoolean(i)) return lua.ToBoolean(i);
			throw new Exception($"expected boolean at argument {i}, got {LuaDLL.lua_type(L, i)}");
		}

		public static string[] GetArrayString(IntPtr L, int i)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (!lua.IsTable(i)) throw new Exception($"expected table at argument {i}, got {LuaDLL.lua_type(L, i)}");
			string[] array = new string[lua.RawLen(i)];
			for (int k = 0; k < array.Length; k++)
			{
				lua.RawGetInteger(i, k + 1);
				array[k] = GetLuaString(L, -1);
				lua.Pop(1);
			}
			return array;
		}

		public static void CheckArgsCount(IntPtr L, int n)
		{
			int count = Lua.FromIntPtr(L).GetTop();
			if (count != n) throw new Exception($"wrong number of arguments: {n} expected, got {count}");
		}
	}
}
