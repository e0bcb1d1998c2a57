// Does the engine's part: loads the bindings, creates the components as a scene would, runs a
// game's Lua script, then runs the engine's frames at real speed while an invoke is pending.
using System;
using System.IO;
using System.Threading;
using LuaInterface;

string script = args.Length > 0 ? args[0] : "example/main.lua";
LuaScriptMgr mgr = new LuaScriptMgr();
LuaBinder.Bind(mgr.L);
new CLGboChn { luaPath = Path.Combine(Path.GetDirectoryName(script), "Channel.lua") };
new CLLuaTimer();
try
{
	mgr.DoFile(script);
	while (UnityEngine.MonoBehaviour.Advance(0.1f))
	{
		Thread.Sleep(100);
	}
}
catch (Exception e)
{
	Console.WriteLine(e.InnerException?.Message ?? e.Message);
	return 1;
}
return 0;
