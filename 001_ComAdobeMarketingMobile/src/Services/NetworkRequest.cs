using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// Binds the Java NetworkRequest that Networking.ConnectAsync sends.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/NetworkRequest", DoNotGenerateAcw=true)]
	public partial class NetworkRequest : global::Java.Lang.Object {
	}
}
