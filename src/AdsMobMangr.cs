using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System;
public enum MyBannerScreen{OnTop,TopRight,Botom };
public class AdsMobMangr : MonoBehaviour {
	[HideInInspector]
	[Header("AdMob Settings")]
	public static AdsMobMangr Instance;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private bool isInterstitalLoaded;

	public string InterstitialId="ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	public string BannerId="ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    [Header("Unity Ads Settings")]
    public string GameID="YOUR_UNITY_ADS_GAME_ID";
    public string RewardedVideo="rewardedVideo";
    public string VideoAd = "video";

	
	void Awake () {
		if(Instance){
			DestroyImmediate(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		Instance=this;
		#if UNITY_ANDROID || UNITY_IOS
			RequestInterstitial();
			RequestBanner();
		#endif
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(GameID, true);
        }
       
    }
    IEnumerator CheckAvailableRewarded()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            isVideoADAvailable();
        }

    }
    //////////////////////unityAds Video///////////////////////////////
   public  void Reloadvideos()
    {
        Advertisement.Initialize(GameID, true);
    }
    public void HandleRewardBasedVideoRewarded(ShowResult result)
    {
        print("HandleRewardBasedVideoLoaded event received");
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            switch (InAppPurchaseScript.Instance.RewaredVideoCase)
            {
                
                case 1: // Extra time
                    FindObjectOfType<LevelManager>().Extratime();
                    break;

                case 2: // Free bones
                    FindObjectOfType<LevelManager>().Freebones();
                    break;

                case 3: // Double the bones
                    FindObjectOfType<GuiManager>().doublebones();
                    break;
                case 4:// Video for trial
                    FindObjectOfType<LevelManager>().videofortrial();
                    break;
            }
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
   public  bool isrewardedVideoAvailable()
   {
       return  Advertisement.IsReady(RewardedVideo);
   }
    public bool isVideoADAvailable()
    {
        return Advertisement.IsReady(VideoAd);
    }
    private void RequestBanner()
	{
		bannerView = new BannerView (BannerId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request=new AdRequest.Builder().Build();
		bannerView.LoadAd (request);
        bannerView.Hide();
    }
	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd (InterstitialId);

		AdRequest request = new AdRequest.Builder().Build ();
		interstitial.LoadAd (request);

	}
	#region UnityAds
	public void showVideo(){
        ShowOptions options = new ShowOptions();
        options.resultCallback += HandleRewardBasedVideoRewarded;
        Advertisement.Show(RewardedVideo,options);
    }
	#endregion
		
	public void ShowInterstitial(){

		if (interstitial.IsLoaded () ) {
			interstitial.Show ();
			RequestInterstitial ();
		}
		else {
			RequestInterstitial ();
		}
	}
	public void SetBannerPosition(MyBannerScreen myScreen){
		switch(myScreen)
		{
		case MyBannerScreen.OnTop:
			bannerView.SetPosition (AdPosition.Top);
			break;
		case MyBannerScreen.TopRight:
			bannerView.SetPosition (AdPosition.TopRight);
			break;
		case MyBannerScreen.Botom:
			bannerView.SetPosition (AdPosition.Bottom);
			break;
		}
	}
	public void ShowBanner(){
		#if UNITY_ANDROID || UNITY_IOS
			bannerView.Show();
		#endif
	}
	public void HideBanner(){
		#if UNITY_ANDROID || UNITY_IOS
			bannerView.Hide();
		#endif
	}
}
