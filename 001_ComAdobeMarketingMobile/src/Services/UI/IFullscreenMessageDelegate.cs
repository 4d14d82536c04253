using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Binds the Java FullscreenMessageDelegate that ServiceProvider.MessageDelegate holds and
	/// UIService.CreateFullscreenMessage takes.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate", "", "Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegateInvoker")]
	public interface IFullscreenMessageDelegate : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}
}
