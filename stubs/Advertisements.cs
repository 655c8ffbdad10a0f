// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no ad service. It is ready once
// initialised, prints each video it is asked to show, and reports the video finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
			Console.WriteLine ("Unity Ads: initialised for game " + gameId);
		}

		public static bool IsReady (string placementId) { return initialized; }

		public static void Show (string placementId, ShowOptions showOptions)
		{
			Console.WriteLine ("Unity Ads: " + placementId + " shown to the end");
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}
