/*
 * Wraps the SDK client from SDKClientFactory, forwarding start, exit and default-ad settings to
 * it. It registers itself as the ISDKListener. The listener callbacks raise onFinish and onError
 * with empty EventArgs, dropping the int and string the client passed in.
 */
using UnityEngine;
using SDK.Common;
using System;

namespace SDK.Api{

	public class SDKControl : ISDKListener
	{
		private SDKClient client;

		public void startSDK(){
			client.startSDK ();
		}

		public void exitApp(){
			client.exitApp ();
		}

		/// <summary>
		/// Empty initial delegates let these events be raised without subscribers.
		/// </summary>
		public event EventHandler<System.EventArgs> onFinish = delegate {};
		public event EventHandler<System.EventArgs> onError = delegate {};

		public void showTest (string str){
		}
		public SDKControl(){
			client = SDKClientFactory.GetISDKClient (this);
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color){
			client.setDefaultAds (param, type, idads, first, next, freAds, freBottomAds, back, color);
		}

		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color){
			client.setDefaultAdsAllParam (type, idads, first, next, freAds, freBottomAds, back, color);
		}

		void ISDKListener.onFinish(int intfinish, string str){
			onFinish(this, System.EventArgs.Empty);
		}

		void ISDKListener.onError(string str){
			onError (this, System.EventArgs.Empty);
		}

	}
}
