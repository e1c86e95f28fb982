namespace SDK.Common{
	/// <summary>
	/// The platform clients and listeners that SDK.Api talks to; the Dummy clients implement them.
	/// </summary>
	public interface BannerAdClient{
		void showBanner(int position);
		void hideBanner();
	}

	public interface IntertitialAdClient{
		void setAdListener();
		void loadAds(string param);
		void loadAndShowAds(string param);
		void showAds(string param);
		void addDeviceTest(string str);
	}

	/// <summary>
	/// InterstitialAdControl implements this; each callback raises its matching event, carrying the
	/// param or the error.
	/// </summary>
	public interface IAdListener{
		void onLoaded(string param);
		void onError(string param, string error);
		void onDismissed(string param);
	}

	public interface SDKClient{
		void startSDK();
		void exitApp();
		void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
		void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
	}

	/// <summary>
	/// SDKControl implements this; its callbacks raise events of the same names.
	/// </summary>
	public interface ISDKListener{
		void onFinish(int intfinish, string str);
		void onError(string str);
	}
}
