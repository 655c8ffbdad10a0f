/*
 * When enabled, shows one image ad from a cycling set of sprites, indexed by a shared counter;
 * clicking opens the matching URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyInterstitialAd : MonoBehaviour {

	
	public GameObject me;
	public Image Ad;
	public Sprite[] sprite;
	public string[] URL;

	void OnEnable ()
	{
		// In the MainMenu scene the ad is hidden unless MenuTapped is set, and showing it clears
		// that flag.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name == "MainMenu" && PlayerPrefs.GetInt ("MenuTapped") == 0) {
			OnDisable ();
			return;
		}
		PlayerPrefs.SetInt ("MenuTapped", 0);
		GoogleAnalyticsV4.instance.InterstitialCount++;
		// With 3 sprites, a counter of 2 becomes 3 and wraps to 0.
		if (GoogleAnalyticsV4.instance.InterstitialCount >= sprite.Length) GoogleAnalyticsV4.instance.InterstitialCount = 0;
		Ad.sprite = sprite [GoogleAnalyticsV4.instance.InterstitialCount];
		me.SetActive (true);
	}

	public void OnDisable()
	{
		me.SetActive (false);
	}

	public void OnClick ()
	{
		// The same index as the sprite, so URL entries pair with sprite entries.
		Application.OpenURL (URL [GoogleAnalyticsV4.instance.InterstitialCount]);
	}
}
