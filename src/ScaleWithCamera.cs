/*
 * Sets the camera's orthographic size so the view is targetWidth / pixelToUnit world units wide,
 * then disables itself 0.02 s after starting.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ScaleWithCamera : MonoBehaviour {

    public static ScaleWithCamera instance;

    public int targetWidth;
    public float pixelToUnit;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        StartCoroutine("DisableMe");
    }

    void Update()
    {
        // For example, a targetWidth of 720 on a 1080x1920 screen gives 1280; with pixelToUnit
        // 100, the size is 6.4.
        var value = Mathf.RoundToInt((float)targetWidth / Screen.width * Screen.height);
        GetComponent<Camera>().orthographicSize = value / pixelToUnit / 2f;
    }

    IEnumerator DisableMe()
    {
        yield return new WaitForSeconds(0.02f);
        enabled = false;
    }
}
