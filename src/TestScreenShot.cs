/*
 * Renders the assigned camera once into a 600 by 800 off-screen target and waits for the end of
 * the frame. It then copies those pixels into a texture and writes them as a PNG under the
 * persistent data path, switching the camera back off and detaching its target.
 */
using System.IO;
using System.Collections;
using UnityEngine;

public class TestScreenShot : MonoBehaviour
{
    public Camera camera;
    private IEnumerator CaptureScreenshot()
    {
        RenderTexture renderTex = new RenderTexture(600, 800, 24);
        Texture2D texture = new Texture2D(600, 800);

        camera.gameObject.SetActive(true);
        camera.targetTexture = renderTex;
        camera.Render();

        yield return new WaitForEndOfFrame();
        RenderTexture.active = renderTex;
        texture.ReadPixels(new Rect(0, 0, 600, 800), 0, 0);
        texture.Apply();
        RenderTexture.active = null;

        camera.gameObject.SetActive(false);
        camera.targetTexture = null;

        byte[] imageBytes = texture.EncodeToPNG();
        Destroy(texture);
        Destroy(renderTex);

        string path = Application.persistentDataPath + "/TestScreenShot.png";
        System.IO.File.WriteAllBytes(path, imageBytes);

    }

}
