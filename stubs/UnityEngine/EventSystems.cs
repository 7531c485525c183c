// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's event system; there is no pointer over UI here.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		void OnEnable() { current = this; }
		void OnDisable() { if (current == this) current = null; }

		// touches come from the host, never over a UI element
		public bool IsPointerOverGameObject(int pointerId) => false;
	}
}
