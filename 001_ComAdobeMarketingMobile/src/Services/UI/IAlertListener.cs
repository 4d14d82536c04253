/*
 * Defines the Java listener for alert events, with one no-argument callback each for show,
 * dismiss, positive response and negative response. OnError is the only callback that carries
 * data, in the form of a UIError.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Bound to com/adobe/marketing/mobile/services/ui/AlertListener, and the invoker type named
	/// here wraps Java listener objects that reach .NET. Every method's JNI signature ends in V, so
	/// these callbacks return nothing and cannot affect the alert through a return value. Any
	/// reaction must be made through other calls.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/AlertListener", "", "Com.Adobe.Marketing.Mobile.Services.UI.IAlertListenerInvoker")]
	public interface IAlertListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		// The following are methods from: com.adobe.marketing.mobile.services.ui.AlertListener
		/// <java-name>
		/// onDismiss ()V
		/// </java-name>
		[global::Android.Runtime.Register ("onDismiss", "()V", "GetOnDismissHandler:Com.Adobe.Marketing.Mobile.Services.UI.IAlertListenerInvoker, Adobe.ACPCore.Android")]
		void OnDismiss ();

		/// <java-name>
		/// onError (Lcom/adobe/marketing/mobile/services/ui/UIError;)V
		/// </java-name>
		[global::Android.Runtime.Register ("onError", "(Lcom/adobe/marketing/mobile/services/ui/UIError;)V", "GetOnError_Lcom_adobe_marketing_mobile_services_ui_UIError_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IAlertListenerInvoker, Adobe.ACPCore.Android")]
		void OnError (global::Com.Adobe.Marketing.Mobile.Services.UI.UIError p0);

		/// <java-name>
		/// onNegativeResponse ()V
		/// </java-name>
		[global::Android.Runtime.Register ("onNegativeResponse", "()V", "GetOnNegativeResponseHandler:Com.Adobe.Marketing.Mobile.Services.UI.IAlertListenerInvoker, Adobe.ACPCore.Android")]
		void OnNegativeResponse ();

		/// <java-name>
		/// onPositiveResponse ()V
		/// </java-name>
		[global::Android.Runtime.Register ("onPositiveResponse", "()V", "GetOnPositiveResponseHandler:Com.Adobe.Marketing.Mobile.Services.UI.IAlertListenerInvoker, Adobe.ACPCore.Android")]
		void OnPositiveResponse ();

		/// <java-name>
		/// onShow ()V
		/// </java-name>
		[global::Android.Runtime.Register ("onShow", "()V", "GetOnShowHandler:Com.Adobe.Marketing.Mobile.Services.UI.IAlertListenerInvoker, Adobe.ACPCore.Android")]
		void OnShow ();

	}
}
