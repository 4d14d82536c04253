using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Binds the Java NotificationSetting that UIService.ShowLocalNotification takes.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/NotificationSetting", DoNotGenerateAcw=true)]
	public partial class NotificationSetting : global::Java.Lang.Object {
	}
}
