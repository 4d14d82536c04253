using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Binds the Java FloatingButton; Display and Remove take no arguments, so the button must
	/// already be composed on the Java side before these are called.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/FloatingButton", "", "Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonInvoker")]
	public interface IFloatingButton : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// <para>This method displays the composed floating button.</para>
		/// </summary>
		/// <java-name>
		/// display ()V
		/// </java-name>
		[global::Android.Runtime.Register ("display", "()V", "GetDisplayHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonInvoker, Adobe.ACPCore.Android")]
		void Display ();

		/// <summary>
		/// <para>This method removes the composed floating button.</para>
		/// </summary>
		/// <java-name>
		/// remove ()V
		/// </java-name>
		[global::Android.Runtime.Register ("remove", "()V", "GetRemoveHandler:Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonInvoker, Adobe.ACPCore.Android")]
		void Remove ();

	}
}
