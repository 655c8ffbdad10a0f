// Stand-in for the Google Analytics plug-in: no analytics service. One instance is kept across scene loads,
// and each event is printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static GoogleAnalyticsV4 instance;
	public int InterstitialCount;

	void Awake ()
	{
		if (instance) {
			DestroyImmediate (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value)
	{
		print ("Analytics: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
