using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// Binds the Java DataQueuing service that ServiceProvider.DataQueueService returns.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DataQueuing", "", "Com.Adobe.Marketing.Mobile.Services.IDataQueuingInvoker")]
	public interface IDataQueuing : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}
}
