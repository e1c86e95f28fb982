/*
 * SDK client that only logs each request. setDefaultAds logs param, type and ids, and
 * setDefaultAdsAllParam logs type and ids, ignoring the numeric settings. The listener is stored
 * but never called, so SDKControl raises no onFinish or onError through it.
 */
using UnityEngine;

namespace SDK.Common{
	internal class DummyClient : SDKClient
	{
		private ISDKListener listener;
		public DummyClient(ISDKListener listener)
		{
			this.listener = listener;
			Debug.Log ("Created DummyClient");
		}
		
		public void startSDK(){
			Debug.Log ("Dummy start SDK");
		}
		
		
		public void exitApp(){
			Debug.Log ("Dummy exit App");
		}
		
		public void showTest (string str){
			Debug.Log ("Dummy show Test :  " + str);
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color){
			Debug.Log ("Dummy Set Ads Default With Param: " + param + " type: " + type + " ids: " + idads);
		}
		
		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color){
			Debug.Log ("Dummy Set Ads Default With All Param- Type= "  + type + " ids: " + idads);
		}
		
	}
}
