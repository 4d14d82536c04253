using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Binds the Java UIError an AlertListener receives in OnError.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/UIError", DoNotGenerateAcw=true)]
	public partial class UIError : global::Java.Lang.Object {
	}
}
