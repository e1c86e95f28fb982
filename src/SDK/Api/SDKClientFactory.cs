using SDK.Common;

namespace SDK.Api{
	/// <summary>
	/// Hands out the platform clients; the Dummy clients are the only ones there are.
	/// </summary>
	public static class SDKClientFactory{
		public static BannerAdClient GetIAdBannerClient(){
			return new DummyBannerAdClient ();
		}

		public static IntertitialAdClient GetIAdClient(IAdListener listener){
			return new DummyAdClient (listener);
		}

		public static SDKClient GetISDKClient(ISDKListener listener){
			return new DummyClient (listener);
		}
	}
}
