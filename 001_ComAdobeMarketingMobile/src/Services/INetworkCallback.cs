/*
 * Defines the single-method Java callback through which a network request's result, an
 * IHttpConnecting, is passed to .NET code.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// The invoker named here wraps a Java NetworkCallback object that reaches .NET, so a call to
	/// Call on it is forwarded to Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/NetworkCallback", "", "Com.Adobe.Marketing.Mobile.Services.INetworkCallbackInvoker")]
	public interface INetworkCallback : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// <para>This method is invoked when the <c>NetworkServiceConnection</c> request is completed.</para>
		/// </summary>
		/// <java-name>
		/// call (Lcom/adobe/marketing/mobile/services/HttpConnecting;)V
		/// </java-name>
		[global::Android.Runtime.Register ("call", "(Lcom/adobe/marketing/mobile/services/HttpConnecting;)V", "GetCall_Lcom_adobe_marketing_mobile_services_HttpConnecting_Handler:Com.Adobe.Marketing.Mobile.Services.INetworkCallbackInvoker, Adobe.ACPCore.Android")]
		void Call (global::Com.Adobe.Marketing.Mobile.Services.IHttpConnecting p0);

	}
}
