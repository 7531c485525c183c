// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: component access, messages, coroutines, Invoke.
using System;
using System.Collections;

namespace UnityEngine
{

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return (object)gameObject != null ? gameObject.transform : null; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if ((object)gameObject != null) PlayerLoop.RefreshObject(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// lifecycle state kept by the player loop
		internal bool awoken, on, started, startQueued, hasCoroutines;

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) { return CoroutineRunner.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = PlayerLoop.CallByName(this, methodName, value, true);
			if (r is IEnumerator e) return CoroutineRunner.Start(this, e, methodName);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}
		public void StopCoroutine(string methodName) { CoroutineRunner.Stop(this, c => c.methodName == methodName); }
		public void StopAllCoroutines() { CoroutineRunner.StopAllOf(this); }

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { PlayerLoop.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { PlayerLoop.CancelInvokes(this, methodName); }
	}
}
