/*
 * Exposes CLLuaTimer to Lua with the same callback pattern. Register hands the method list and the
 * single static self field to RegisterLib. Each callback reads its arguments from the Lua stack L,
 * with the object in slot 1, and calls the matching CLLuaTimer member.
 */
using System;
using LuaInterface;


public class CLLuaTimerWrap
{
	public CLLuaTimerWrap()
	{
	}

	private static Type classType = typeof(CLLuaTimer);

	public static void Register(IntPtr L)
    {
		LuaMethod[] regs = new LuaMethod[]
		{			
			new LuaMethod("startInvoke", startInvoke),
			new LuaMethod("exceCancelInvoke", exceCancelInvoke),
			new LuaMethod("New", _CreateCLLuaTimer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{			
			new LuaField("self", get_self, set_self),
		};

		// UnityEngine.MonoBehaviour is passed as the registered base type.
		LuaScriptMgr.RegisterLib(L, "CLLuaTimer", typeof(CLLuaTimer), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCLLuaTimer(IntPtr L)
	{
		// Raises a Lua error, so Lua reaches a timer through self rather than New.
		LuaDLL.luaL_error(L, "CLLuaTimer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_self(IntPtr L)
	{
		LuaScriptMgr.Push(L, CLLuaTimer.self);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_self(IntPtr L)
	{
		// The new value is read from slot 3. Slot 1 is ignored because self is static.
		CLLuaTimer.self = (CLLuaTimer)LuaScriptMgr.GetUnityObject(L, 3, typeof(CLLuaTimer));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int startInvoke(IntPtr L)
	{
		// The three slots are the object, a number and any Lua value, which is passed through as
		// an object.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CLLuaTimer obj = (CLLuaTimer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLLuaTimer");
		// The Int32 cast drops any fraction of the Lua number, so 2.9 becomes 2.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.startInvoke(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int exceCancelInvoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CLLuaTimer obj = (CLLuaTimer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLLuaTimer");
		obj.exceCancelInvoke();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Uses UnityEngine.Object's == operator, so a destroyed object compares equal to null.
		LuaScriptMgr.Push(L, obj1 == obj2);
		return 1;
	}
}
