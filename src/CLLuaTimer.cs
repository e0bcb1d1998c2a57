using LuaInterface;


/// <summary>
/// Calls a Lua function every few seconds of engine time, with the timer as its argument.
/// </summary>
public class CLLuaTimer : UnityEngine.MonoBehaviour
{
	public static CLLuaTimer self;
	object callback;

	public CLLuaTimer()
	{
		self = this;
	}

	/// <summary>
	/// Calls callback every rep seconds, the first time rep seconds from now, until
	/// exceCancelInvoke; a rep of 0 or less calls it once, at once.
	/// </summary>
	public void startInvoke(int rep, object callback)
	{
		exceCancelInvoke();
		this.callback = callback;
		if (rep <= 0)
		{
			doInvoke();
		}
		else
		{
			InvokeRepeating("doInvoke", rep, rep);
		}
	}

	public void exceCancelInvoke()
	{
		CancelInvoke();
	}

	void doInvoke()
	{
		LuaFunction f = callback as LuaFunction;
		if (f != null)
		{
			f.Call(this);
		}
	}
}
