using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's event bus. A component listens for a name; posting that name calls the listener's
/// method of the same name, with the sender, as in InternetConnected(Component sender).
/// </summary>
public class NotificationManager : MonoBehaviour {

	public static NotificationManager instance;

	private Dictionary<string, List<Component>> listeners = new Dictionary<string, List<Component>>();

	void Awake(){
		instance = this;
	}

	public void AddListeners(Component listener, string notificationName){
		if (!listeners.ContainsKey (notificationName))
			listeners.Add (notificationName, new List<Component> ());

		if (!listeners [notificationName].Contains (listener))
			listeners [notificationName].Add (listener);
	}

	public void RemoveListeners(Component listener, string notificationName){
		if (listeners.ContainsKey (notificationName))
			listeners [notificationName].Remove (listener);
	}

	public bool HasListeners(string notificationName){
		return listeners.ContainsKey (notificationName) && listeners [notificationName].Count > 0;
	}

	public void PostNotification(Component sender, string notificationName){
		if (!listeners.ContainsKey (notificationName))
			return;

		// Called on a copy, because a listener may remove itself while it is called.
		List<Component> currentListeners = new List<Component> (listeners [notificationName]);
		for (int i = 0; i < currentListeners.Count; i++) {
			// A destroyed listener is dropped instead of called.
			if (currentListeners [i] == null) {
				listeners [notificationName].Remove (currentListeners [i]);
				continue;
			}
			currentListeners [i].SendMessage (notificationName, sender, SendMessageOptions.DontRequireReceiver);
		}
	}
}
