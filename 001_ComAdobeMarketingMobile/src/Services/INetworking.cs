/*
 * Exposes the Java networking service that takes a NetworkRequest and reports back through an
 * INetworkCallback rather than through a return value.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// ConnectAsync returns void, as the V at the end of its JNI signature shows. The response is
	/// therefore available only inside the callback's Call method, which receives an
	/// IHttpConnecting carrying the status, message and body streams.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/Networking", "", "Com.Adobe.Marketing.Mobile.Services.INetworkingInvoker")]
	public interface INetworking : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		// The following are methods from: com.adobe.marketing.mobile.services.Networking
		/// <java-name>
		/// connectAsync (Lcom/adobe/marketing/mobile/services/NetworkRequest;Lcom/adobe/marketing/mobile/services/NetworkCallback;)V
		/// </java-name>
		[global::Android.Runtime.Register ("connectAsync", "(Lcom/adobe/marketing/mobile/services/NetworkRequest;Lcom/adobe/marketing/mobile/services/NetworkCallback;)V", "GetConnectAsync_Lcom_adobe_marketing_mobile_services_NetworkRequest_Lcom_adobe_marketing_mobile_services_NetworkCallback_Handler:Com.Adobe.Marketing.Mobile.Services.INetworkingInvoker, Adobe.ACPCore.Android")]
		void ConnectAsync (global::Com.Adobe.Marketing.Mobile.Services.NetworkRequest p0, global::Com.Adobe.Marketing.Mobile.Services.INetworkCallback p1);

	}
}
