using System.Collections;
using System.IO;
using UnityEngine;

public class AndroidNativeSharing : MonoBehaviour {

	public static AndroidNativeSharing instance;

	public Camera flierUICamera;

	[Space(8)]
	[TextArea]
	public string downloadGameLink = string.Empty;

	[Space(8)]
	public string scoreShareCaptionText;

	[TextArea]
	public string scoreShareText;

	[Space(8)]
	public string flierShareCaptionText;

	[TextArea]
	public string flierShareText;

	private string lastGameScreenShotPath = string.Empty;
	private string lastFlierScreenShotPath = string.Empty;
	private Texture2D gameScreenshotTex;
	private int width;
	private int height;

	void Awake()
	{
		instance = this;
	}

	void Start ()
	{
		// The screen size is read once here, so later captures use this size.
		width = Screen.width;
		height = Screen.height;
		gameScreenshotTex = new Texture2D (width, height);
	}

	/// <summary>
	/// The coroutine is started by its name string, so renaming cTakeGameSnapShot breaks this call
	/// without a compile error.
	/// </summary>
	public void TakeGameSnapShot() //to take screen shot 
	{
		StartCoroutine ("cTakeGameSnapShot");
	}

	/// <summary>
	/// Capturing must wait for the end of the frame so that ReadPixels reads the finished frame
	/// rather than one still being drawn.
	/// </summary>
	IEnumerator cTakeGameSnapShot()
	{
		yield return new WaitForEndOfFrame ();
		gameScreenshotTex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		gameScreenshotTex.Apply ();

		byte[] imageBytes = gameScreenshotTex.EncodeToPNG ();

		Directory.CreateDirectory (Application.persistentDataPath + "/DastFarmoonScreenShot");
		// Every capture overwrites the same file, and the share call reads this remembered path.
		lastGameScreenShotPath = Application.persistentDataPath + "/DastFarmoonScreenShot/gameScreenShot.png";
		File.WriteAllBytes (lastGameScreenShotPath, imageBytes);
	}

	/// <summary>
	/// Started by name, like TakeGameSnapShot, so the coroutine name must stay in step with this
	/// string.
	/// </summary>
	public void TakeFlierSnapShot() //to take shot of flier ui 
	{
		StartCoroutine ("cTakeFlierSnapShot");
	}

	IEnumerator cTakeFlierSnapShot()
	{
		// The flier image is always 600x800, whatever the screen size.
		Texture2D texture = new Texture2D (600, 800, TextureFormat.RGB24, false);
		RenderTexture renderTex = new RenderTexture (600, 800, 24);

		flierUICamera.gameObject.SetActive (true);
		flierUICamera.targetTexture = renderTex;

		yield return null;
		flierUICamera.Render ();
		yield return new WaitForEndOfFrame ();

		// ReadPixels reads from the active RenderTexture, so the camera's target must be made
		// active first. It is reset to null afterwards so later reads use the screen again.
		RenderTexture.active = renderTex;
		texture.ReadPixels (new Rect (0, 0, 600, 800), 0, 0);
		texture.Apply ();

		RenderTexture.active = null;
		flierUICamera.gameObject.SetActive (false);
		flierUICamera.targetTexture = null;

		byte[] imageBytes = texture.EncodeToPNG ();
		Destroy (texture);
		Destroy (renderTex);

		Directory.CreateDirectory (Application.persistentDataPath + "/DastFarmoonScreenShot");
		lastFlierScreenShotPath = Application.persistentDataPath + "/DastFarmoonScreenShot/flierScreenShot.png";
		File.WriteAllBytes (lastFlierScreenShotPath, imageBytes);
	}

	/// <summary>
	/// Does nothing until TakeGameSnapShot has saved a file. The shared text ends with the score
	/// rounded up, so 12.2 becomes 13, followed by the download link.
	/// </summary>
	public void ShareGameScreenShot() // to share game screenshot image 
	{
		//Define variable to call native Android Sharing code
		if (lastGameScreenShotPath != string.Empty) {
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

			//Native Android Intent.ACTION_SEND
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			//Parse image file as native Android Uri class
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject imageUri = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + lastGameScreenShotPath);

			//Put file to share via Intent.EXTRA_STREAM
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), imageUri);
			//Optional - add text to share via Intent.EXTRA_TEXT
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), scoreShareText + ((int)Mathf.Ceil(ScoreController.instance.Score)).ToString() + downloadGameLink);
			//Also optional - add subject to share via Intent.EXTRA_SUBJECT
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), scoreShareCaptionText + "\n");

			intentObject.Call<AndroidJavaObject> ("setType", "image/png"); //setting MIME type to PNG image

			//Define variable to access Activity class of game project
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

			// The intent is launched from Unity's current activity.
			currentActivity.Call ("startActivity", intentObject); //sending this Intent to current activity to share image and text
		}
	}

	/// <summary>
	/// Does nothing until TakeFlierSnapShot has saved a file. Unlike the game share, the text
	/// carries no score.
	/// </summary>
	public void ShareFlierScreenShot()
	{
		//Define variable to call native Android Sharing code
		if (lastFlierScreenShotPath != string.Empty) {
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

			//Native Android Intent.ACTION_SEND
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			//Parse image file as native Android Uri class
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject imageUri = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + lastFlierScreenShotPath);

			//Put file to share via Intent.EXTRA_STREAM
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), imageUri);
			//Optional - add text to share via Intent.EXTRA_TEXT
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), flierShareText + downloadGameLink);
			//Also optional - add subject to share via Intent.EXTRA_SUBJECT
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), flierShareCaptionText + "\n");

			intentObject.Call<AndroidJavaObject> ("setType", "image/png"); //setting MIME type to PNG image

			//Define variable to access Activity class of game project
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

			currentActivity.Call ("startActivity", intentObject); //sending this Intent to current activity to share image and text
		}
	}
}
