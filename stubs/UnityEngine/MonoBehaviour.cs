// Stand-in for UnityEngine.MonoBehaviour: coroutines and Invoke by name, run by the Engine loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Passes coroutine starts and stops and timed invokes to the static Engine, which keeps their
	/// state in Coroutine records and its invokes list.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnableCalled;

		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null, false); }
		public Coroutine StartCoroutine (string methodName, object value) { return StartCoroutine (methodName, value, true); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartRoutine (this, null, routine); }

		Coroutine StartCoroutine (string methodName, object value, bool hasValue)
		{
			object result = Engine.Call (this, methodName, value, hasValue, true);
			if (!(result is IEnumerator))
				return null;
			return Engine.StartRoutine (this, methodName, (IEnumerator)result);
		}

		public void StopCoroutine (string methodName) { Engine.StopRoutines (this, methodName); }

		public void Invoke (string methodName, float time) { Engine.AddInvoke (this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.AddInvoke (this, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName); }
		public bool IsInvoking (string methodName) { return Engine.invokes.Exists (i => i.owner == this && i.method == methodName); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
		internal object waitingOn;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; }
	}

	public class ScriptableObject : Object { }
}
