using LuaInterface;


/// <summary>
/// The base of components that have a Lua script: the script returns a table of functions, which
/// the component calls by name.
/// </summary>
public class CLPanelLua : UnityEngine.MonoBehaviour
{
	public string luaPath;
	public LuaTable luaTable;

	public void setLua()
	{
		object[] ret = LuaScriptMgr.Instance.DoFile(luaPath);
		luaTable = ret.Length > 0 ? ret[0] as LuaTable : null;
	}

	/// <summary>Calls the script's function named func; does nothing when the script has none.</summary>
	public object[] call(string func, params object[] args)
	{
		LuaFunction f = luaTable == null ? null : luaTable[func] as LuaFunction;
		return f == null ? null : f.Call(args);
	}
}
