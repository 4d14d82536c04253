/*
 * Exposes a Java full-screen message to .NET with Show and Dismiss, an OpenUrl that takes a
 * string, and a read-only Parent property.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// The invoker named here wraps Java FullscreenMessage objects returned to .NET.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/FullscreenMessage", "", "Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageInvoker")]
	public interface IFullscreenMessage : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Parent is typed as Java.Lang.Object because its Java getter's signature
		/// ()Ljava/lang/Object; returns a plain Object. Callers must convert it to the concrete
		/// type they expect, for example with JavaCast.
		/// </summary>
		global::Java.Lang.Object Parent {
			[global::Android.Runtime.Register ("getParent", "()Ljava/lang/Object;", "GetGetParentHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageInvoker, Adobe.ACPCore.Android")]
			get;
		}

		// The following are methods from: com.adobe.marketing.mobile.services.ui.FullscreenMessage
		/// <java-name>
		/// dismiss ()V
		/// </java-name>
		[global::Android.Runtime.Register ("dismiss", "()V", "GetDismissHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageInvoker, Adobe.ACPCore.Android")]
		void Dismiss ();

		/// <java-name>
		/// openUrl (Ljava/lang/String;)V
		/// </java-name>
		[global::Android.Runtime.Register ("openUrl", "(Ljava/lang/String;)V", "GetOpenUrl_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageInvoker, Adobe.ACPCore.Android")]
		void OpenUrl (global::System.String p0);

		/// <java-name>
		/// show ()V
		/// </java-name>
		[global::Android.Runtime.Register ("show", "()V", "GetShowHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageInvoker, Adobe.ACPCore.Android")]
		void Show ();

	}
}
