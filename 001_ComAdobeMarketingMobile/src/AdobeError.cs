using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile {
	/// <summary>
	/// Binds the Java AdobeError an AdobeCallbackWithError fails with.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/AdobeError", DoNotGenerateAcw=true)]
	public partial class AdobeError : global::Java.Lang.Object {
	}
}
