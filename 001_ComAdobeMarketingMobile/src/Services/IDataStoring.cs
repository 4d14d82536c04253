using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// Binds the Java DataStoring service that ServiceProvider.DataStoreService returns.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DataStoring", "", "Com.Adobe.Marketing.Mobile.Services.IDataStoringInvoker")]
	public interface IDataStoring : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}
}
