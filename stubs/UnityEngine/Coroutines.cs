// Stand-in for Unity's coroutines and yield instructions: the scheduler resumes them from the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		internal void Complete() { progress = 1f; isDone = true; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitOn;
		internal float waitUntil;
		internal int yieldFrame;
		internal bool yieldInEndOfFrame;
		internal bool done;
	}

	internal static class CoroutineRunner
	{
		internal enum Phase { Normal, EndOfFrame }
		static readonly List<Coroutine> running = new List<Coroutine>();
		static bool inEndOfFrame;

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if ((object)owner.gameObject != null && !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			running.Add(co);
			owner.hasCoroutines = true;
			Advance(co);
			return co;
		}

		public static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in running) if (co.owner == (object)owner && which(co)) co.done = true;
		}
		// hasCoroutines spares the scan for the many behaviours that never start one.
		internal static void StopAllOf(MonoBehaviour owner)
		{
			if (!owner.hasCoroutines) return;
			owner.hasCoroutines = false;
			Stop(owner, c => true);
		}
		internal static void Clear() { running.Clear(); }

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { PlayerLoop.Report(e); co.done = true; return; }
				if (co.done) return;
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				co.waitOn = y;
				co.yieldFrame = Time.frameCount;
				co.yieldInEndOfFrame = inEndOfFrame;
				if (y is WaitForSeconds w) { co.waitUntil = Time.time + w.seconds; return; }
				if (y is CustomYieldInstruction || y is Coroutine || y is AsyncOperation || y is WaitForEndOfFrame) return;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				return; // null or any other value: the next frame
			}
		}

		static bool Ready(Coroutine co, Phase phase)
		{
			object y = co.waitOn;
			if (y is WaitForEndOfFrame)
				return phase == Phase.EndOfFrame && (Time.frameCount > co.yieldFrame || !co.yieldInEndOfFrame);
			if (phase != Phase.Normal) return false;
			// A coroutine that yields another coroutine resumes only when this loop next reaches
			// it after the inner one is done, which is a frame later if it sits earlier in the
			// list than the inner one; Unity resumes it as soon as the inner coroutine ends.
			if (y is Coroutine c) return c.done;
			if (Time.frameCount <= co.yieldFrame) return false;
			if (y is WaitForSeconds) return Time.Reached(co.waitUntil);
			if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
			if (y is AsyncOperation op) return op.isDone;
			return true;
		}

		public static void Resume(Phase phase)
		{
			inEndOfFrame = phase == Phase.EndOfFrame;
			foreach (Coroutine co in running.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				if (Ready(co, phase)) Advance(co);
			}
			running.RemoveAll(c => c.done);
			inEndOfFrame = false;
		}
	}
}
