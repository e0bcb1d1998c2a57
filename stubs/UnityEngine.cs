// Plain stand-in for the Unity engine, which does not run here: the types that src/ uses and the
// invoke calls of MonoBehaviour, on an engine clock that the host advances with Advance.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
	}

	public class MonoBehaviour : Object
	{
		class Invoke
		{
			public MonoBehaviour behaviour;
			public string methodName;
			public double due, repeatRate;
		}

		static double time;
		static readonly List<Invoke> invokes = new List<Invoke>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invoke { behaviour = this, methodName = methodName, due = MonoBehaviour.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke()
		{
			invokes.RemoveAll(i => i.behaviour == this);
		}

		/// <summary>
		/// Runs the engine for the given seconds: calls each invoke as it falls due, in time order,
		/// and says whether any invoke is still pending.
		/// </summary>
		public static bool Advance(float seconds)
		{
			double end = time + seconds;
			Invoke next;
			while ((next = invokes.MinBy(i => i.due)) != null && next.due <= end)
			{
				time = next.due;
				next.due += next.repeatRate;
				next.behaviour.GetType().GetMethod(next.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(next.behaviour, null);
			}
			time = end;
			return invokes.Count > 0;
		}
	}
}
