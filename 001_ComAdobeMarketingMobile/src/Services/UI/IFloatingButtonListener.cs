/*
 * Defines the Java listener that reports two gestures on a floating button, a pan and a tap.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Both callbacks have the JNI signature ()V, so they receive no position or other gesture data
	/// and return nothing. The invoker type named in this attribute wraps Java listener objects
	/// that reach .NET.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/FloatingButtonListener", "", "Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListenerInvoker")]
	public interface IFloatingButtonListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		// The following are methods from: com.adobe.marketing.mobile.services.ui.FloatingButtonListener
		/// <java-name>
		/// onPanDetected ()V
		/// </java-name>
		[global::Android.Runtime.Register ("onPanDetected", "()V", "GetOnPanDetectedHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListenerInvoker, Adobe.ACPCore.Android")]
		void OnPanDetected ();

		/// <java-name>
		/// onTapDetected ()V
		/// </java-name>
		[global::Android.Runtime.Register ("onTapDetected", "()V", "GetOnTapDetectedHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListenerInvoker, Adobe.ACPCore.Android")]
		void OnTapDetected ();

	}
}
