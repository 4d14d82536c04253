using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile {
	/// <summary>
	/// Binds the Java Event the extensions exchange; ReprocessEventsHandler hands lists of them.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/Event", DoNotGenerateAcw=true)]
	public sealed partial class Event : global::Java.Lang.Object {
	}
}
