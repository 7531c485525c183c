/*
 * Deactivates its own GameObject when CloseTutorialTextPanel is called.
 */
using UnityEngine;

public class TutorialTextPanelController : MonoBehaviour {

	public void CloseTutorialTextPanel()
    {
        gameObject.SetActive(false);
    }
}
