using System;
using LuaInterface;


/// <summary>
/// Registers the bindings with a Lua state, each base type before the types that derive from it.
/// </summary>
public static class LuaBinder
{
	public static void Bind(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MonoBehaviour", typeof(UnityEngine.MonoBehaviour), new LuaMethod[0], new LuaField[0], null);
		LuaScriptMgr.RegisterLib(L, "CLPanelLua", typeof(CLPanelLua), new LuaMethod[0], new LuaField[0], typeof(UnityEngine.MonoBehaviour));
		CLGboChnWrap.Register(L);
		CLLuaTimerWrap.Register(L);
	}
}
