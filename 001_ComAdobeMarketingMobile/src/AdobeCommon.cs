/*
 * Declares managed views of three Java callback interfaces, so .NET code can implement them or
 * call Java implementations of them. Each Register attribute ties a member to its Java name and
 * JNI signature and names the connector that routes a Java call to the managed implementation.
 */
using Android.Runtime;
using Java.Interop;
using Com.Adobe.Marketing.Mobile.Internal.Context;

namespace Com.Adobe.Marketing.Mobile {
	[Register ("com/adobe/marketing/mobile/AdobeCallback", "", "Com.Adobe.Marketing.Mobile.IAdobeCallbackInvoker")]
	[JavaTypeParameters (new string [] { "T" })]
	public interface IAdobeCallback : IJavaObject, global::System.IDisposable, IJavaPeerable {
		// Java passes the result as a plain Object because the type parameter T is erased, so
		// implementers must cast p0 themselves.
		[Register ("call", "(Ljava/lang/Object;)V", "GetCall_Ljava_lang_Object_Handler:Com.Adobe.Marketing.Mobile.IAdobeCallbackInvoker, Adobe.ACPCore.Android")]
		void Call (global::Java.Lang.Object p0);
	}

	[Register ("com/adobe/marketing/mobile/AdobeCallbackWithError", "", "Com.Adobe.Marketing.Mobile.IAdobeCallbackWithErrorInvoker")]
	[JavaTypeParameters (new string [] { "T" })]
	public interface IAdobeCallbackWithError : IAdobeCallback, IJavaObject, global::System.IDisposable, IJavaPeerable {
		[Register ("fail", "(Lcom/adobe/marketing/mobile/AdobeError;)V", "GetFail_Lcom_adobe_marketing_mobile_AdobeError_Handler:Com.Adobe.Marketing.Mobile.IAdobeCallbackWithErrorInvoker, Adobe.ACPCore.Android")]
		void Fail (AdobeError p0);
	}

	[Register ("com/adobe/marketing/mobile/ExtensionErrorCallback", "", "Com.Adobe.Marketing.Mobile.IExtensionErrorCallbackInvoker")]
	[JavaTypeParameters (new string [] { "ExtensionError" })]
	public interface IExtensionErrorCallback : IJavaObject, global::System.IDisposable, IJavaPeerable {
		// The Java type parameter is named ExtensionError, but it is erased like T, so the error
		// also arrives as a plain Object.
		[Register ("error", "(Ljava/lang/Object;)V", "GetError_Ljava_lang_Object_Handler:Com.Adobe.Marketing.Mobile.IExtensionErrorCallbackInvoker, Adobe.ACPCore.Android")]
		void Error (global::Java.Lang.Object p0);
	}
}
