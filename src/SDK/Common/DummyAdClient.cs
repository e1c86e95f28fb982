/*
 * Interstitial client that only writes each call and its param to the Unity log. It keeps the
 * listener but calls none of its methods, so no loaded, error or dismissed events reach
 * InterstitialAdControl through it.
 */
using UnityEngine;

namespace SDK.Common{
	internal class DummyAdClient : IntertitialAdClient
	{
		private IAdListener listener;
		
		public DummyAdClient(IAdListener listener){
			this.listener = listener;
			Debug.Log ("Created DummyAdClient");
		}
		
		public void setAdListener(){
			Debug.Log ("Dummy set ads listener");
		}
		
		public void loadAds (string param){
			Debug.Log ("Dummy load ad with activity, param = " + param);
		}
		
		public void loadAndShowAds(string param)
		{
			Debug.Log ("Dummy load & show ad with activity, param = " + param);
		}
		
		public void showAds(string param)
		{
			Debug.Log ("Dummy show ad with activity, param = " + param);
		}
		
		public void showTest (string str){
			Debug.Log ("Dummy " + str);
		}
		public void addDeviceTest(string str){
			Debug.Log ("Dummy add device test " + str);
		}

	}
}
