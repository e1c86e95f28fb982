/*
 * Sample Unity behaviour that creates a banner and an interstitial ad controller on start, quits
 * on Escape, and offers two button handlers. gamePlayOnclick requests and shows the "game_over"
 * interstitial in one call. ShowBanner passes a growing counter as the banner position.
 */
using UnityEngine;
using SDK.Api;

public class DemoScript : MonoBehaviour {

	private static SDK.Api.SDKControl sdkControl = null;


	private InterstitialAdControl interAdControl;
	private BannerAdControl bannerAd;

	private static int countPlay = 0;
	bool isLoadedPlayGame;



	private int countbanner;

	


	// Use this for initialization
	void Start () {
		bannerAd = new BannerAdControl ();

		interAdControl = new InterstitialAdControl ();
		interAdControl.setAdListener ();

		// Only the load event gets a handler here, and that handler's body is empty.
		interAdControl.AdLoaded += this.HandleAdLoaded;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	public void gamePlayOnclick(){

		interAdControl.loadAndShowAds ("game_over");

	}

	public void ShowBanner(){
		// The counter is incremented before use, so the first call passes 1, the second 2, and so
		// on.
		countbanner++;
		bannerAd.showBanner(countbanner);

	}



	public void HandleAdLoaded(object sender, AdListenerEventAgr args)
	{
	}

	public void HandleAdError(object sender, AdListenerEventAgr args)
	{
	}

	public void HandleAdDismissed(object sender, AdListenerEventAgr args)
	{
	}

}
