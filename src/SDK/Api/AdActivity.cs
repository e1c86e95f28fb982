/*
 * Front end over the ad clients obtained from SDKClientFactory. BannerAdControl forwards show and
 * hide to its banner client. InterstitialAdControl passes itself to the factory as the
 * IAdListener, so the client reports load, error and dismissal back through its explicit interface
 * methods. Those methods wrap the strings in AdListenerEventAgr and raise public events for
 * scripts such as PlayerControl.
 */
using UnityEngine;

namespace SDK.Api{
	public class BannerAdControl{

		private SDK.Common.BannerAdClient client;

		public BannerAdControl (){
			client = SDKClientFactory.GetIAdBannerClient ();
		}

		public void showBanner(int position)
		{
			client.showBanner (position);
		}

		public void hideBanner(){
			client.hideBanner ();
		}
	}
}


namespace SDK.Api{
	
	public class InterstitialAdControl : SDK.Common.IAdListener
	{
		private SDK.Common.IntertitialAdClient client;

		public void setAdListener()
		{
			client.setAdListener ();
		}

		public void loadAds (string param){
			client.loadAds(param);
		}

		public void loadAndShowAds(string param)
		{
			client.loadAndShowAds (param);
		}

		public void showAds(string param)
		{
			client.showAds (param);
		}

		public void showTest (string str){
		}
		public InterstitialAdControl(){
			client = SDKClientFactory.GetIAdClient (this);
		}

		public void addDeviceTest(string str){
			client.addDeviceTest (str);
		}

		/// <summary>
		/// Each event starts with an empty delegate, so raising it with no subscribers does not
		/// throw.
		/// </summary>
		public event System.EventHandler<AdListenerEventAgr> AdLoaded = delegate {};
		public event System.EventHandler<AdListenerEventAgr> AdError = delegate {};
		public event System.EventHandler<AdListenerEventAgr> AdDismissed = delegate {};

		void SDK.Common.IAdListener.onLoaded(string param1){
			// adsType is always empty here. Only param carries data, plus error for failures.
			AdListenerEventAgr e = new AdListenerEventAgr () {adsType = System.String.Empty, param = param1, error = System.String.Empty};
			AdLoaded (this, e);
		}

		void SDK.Common.IAdListener.onError(string param1, string error1){
			AdListenerEventAgr e = new AdListenerEventAgr () {adsType = System.String.Empty, param = param1, error = error1};
			AdError (this, e);
		}

		void SDK.Common.IAdListener.onDismissed(string param1){
			AdListenerEventAgr e = new AdListenerEventAgr () {adsType = System.String.Empty, param = param1, error = System.String.Empty};
			AdDismissed (this, e);
		}
	}
}

namespace SDK.Api{
	public class AdListenerEventAgr : System.EventArgs{
		public AdListenerEventAgr(){}
		public string adsType { get; set;}
		public string param { get; set;}
		public string error { get; set;}
	}
}
