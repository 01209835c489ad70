// Stand-in for the Unity engine (host program, not rebuilt): MonoBehaviour with coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly string methodName;
		internal object waitingFor;
		internal float resumeAt;
		internal bool done;
		internal Coroutine(IEnumerator routine, string methodName) { stack.Push(routine); this.methodName = methodName; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, onEnabled, started;
		readonly List<Coroutine> coroutines = new List<Coroutine>();
		readonly List<(string name, float at)> invokes = new List<(string, float)>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null, value);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var args = m.GetParameters().Length == 1 ? new[] { value } : null;
			return Begin((IEnumerator)m.Invoke(this, args), methodName);
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(routine, methodName);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in coroutines.Where(c => c.methodName == methodName).ToList()) Stop(co);
		}
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.Where(c => c.stack.Contains(routine)).ToList()) Stop(co);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) Stop(routine); }
		public void StopAllCoroutines() { foreach (Coroutine co in coroutines.ToList()) Stop(co); }
		void Stop(Coroutine co) { co.done = true; coroutines.Remove(co); }

		/// <summary>Moves a coroutine on until its next wait or its end.</summary>
		void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
				if (co.done) return;
				if (!more)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitingFor = y;
				co.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0f;
				return;
			}
		}

		bool Ready(Coroutine co)
		{
			object w = co.waitingFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		internal void RunCoroutines()
		{
			// Coroutines of an inactive object are kept and go on once it is active again, unlike
			// Unity, which stops them for good on deactivation.
			foreach (Coroutine co in coroutines.ToList())
				if (!co.done && !destroyed && gameObject.activeInHierarchy && Ready(co)) Advance(co);
		}

		public void Invoke(string methodName, float time) { invokes.Add((methodName, Time.time + time)); }
		public void CancelInvoke() { invokes.Clear(); }

		internal void RunInvokes()
		{
			foreach (var inv in invokes.ToList())
			{
				if (inv.at > Time.time + 1e-5f || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (gameObject.activeInHierarchy) Messages.Call(this, inv.name);
			}
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
