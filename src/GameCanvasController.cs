/*
 * Shows and hides one HUD canvas object through a static instance set in Awake.
 */
using UnityEngine;

public class GameCanvasController : MonoBehaviour
{
    public static GameCanvasController instance;
    public GameObject HUDCanvasObject;

    private void Awake()
    {
        instance = this;
    }

    public void OpenHUD() {
        HUDCanvasObject.SetActive(true);
    }
    public void CloseHUD() {
        HUDCanvasObject.SetActive(false);
    }
}
