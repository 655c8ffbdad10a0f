/*
 * Moves and shows the shared banner while enabled; hides it when disabled.
 */
using UnityEngine;

public class Banner : MonoBehaviour {
	public MyBannerScreen MyScreen;
	void OnEnable () {
		AdsMobMangr.Instance.SetBannerPosition (MyScreen);
		AdsMobMangr.Instance.ShowBanner ();
	}
	void OnDisable(){
		AdsMobMangr.Instance.HideBanner ();
	}

}
