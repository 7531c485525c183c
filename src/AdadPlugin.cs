using UnityEngine;

/// <summary>
/// The game's wrapper around the Adad banner ads. showBannerAds turns off for good once the player
/// has bought anything (EventHandler, saved through SaveDisableBannerAds).
/// </summary>
public class AdadPlugin : MonoBehaviour {

	public static AdadPlugin instance;

	public static bool showBannerAds = true;

	void Awake(){
		instance = this;
	}

	public void EnableBannerAds(){
		Adad.Banner.Show ();
	}

	public void DisableBannerAds(){
		Adad.Banner.Hide ();
	}
}
