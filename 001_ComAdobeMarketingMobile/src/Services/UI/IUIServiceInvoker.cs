/*
 * Wraps a Java object that implements the UIService interface so managed code can call it, and
 * lets Java call back into managed implementations of the same interface. Each outgoing method
 * looks up a JNI method ID on its first call and caches it. The lookup uses class_ref, the
 * object's own runtime class, held as a global reference from construction until Dispose. The
 * method then packs its arguments into a stack JValue array and calls through JNIEnv. Each n_
 * method goes the other way: it turns incoming JNI handles into managed objects without taking
 * ownership, calls the managed IUIService member, and hands any object result back as a local JNI
 * handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{

	/// <summary>
	/// Register maps this type to the Java interface name, and DoNotGenerateAcw means no Java
	/// callable wrapper class is produced for it. It therefore only wraps objects that already
	/// exist on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/UIService", DoNotGenerateAcw=true)]
	internal class IUIServiceInvoker : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService {

		/// <summary>
		/// Peer metadata for the interface's Java class, shared by all instances; java_class_ref,
		/// JniPeerMembers and ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/UIService", typeof (IUIServiceInvoker));

		/// <summary>
		/// Handle of the interface class itself, not the runtime class of a wrapped object;
		/// Validate uses it for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports class_ref, the wrapped object's own runtime class captured in the
			// constructor, rather than the interface class that java_class_ref holds.
			get {
				return class_ref;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor sets it, every
		/// GetMethodID lookup uses it, and Dispose releases it and sets it back to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns a managed IUIService for a raw handle. transfer says whether the caller keeps
		/// its reference or hands it over as a local or global reference.
		/// </summary>
		public static global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// If the handle's object does not implement the interface, this throws
			// InvalidCastException naming both the actual class and the expected Java interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.adobe.marketing.mobile.services.ui.UIService"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check keeps a second Dispose from deleting the same global reference twice,
			// and zeroing afterwards marks it as released.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated as the base constructor argument, so the type check
		/// happens before the base class takes the handle.
		/// </summary>
		public IUIServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid for the current native
			// frame. It is promoted to a global reference for class_ref, and the local one is
			// deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of createFloatingButton. It is static, so it is built
		/// at most once per type and shared by all instances.
		/// </summary>
		static Delegate? cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first call by wrapping n_CreateFloatingButton... with
		/// JNINativeWrapper.CreateDelegate, and returns the cached one afterwards.
		/// </summary>
		static Delegate GetCreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_Handler ()
		{
			if (cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ == null)
				cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_);
			return cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_;
		}

		/// <summary>
		/// Entry point for Java calling createFloatingButton on a managed implementation. Both
		/// incoming handles are wrapped with DoNotTransfer because Java still owns them. The
		/// managed method then runs, and its result goes back as a new local reference for Java.
		/// </summary>
		static IntPtr n_CreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService? __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton __ret = __this.CreateFloatingButton (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache, kept per instance and filled on the first call; zero means not yet
		/// looked up.
		/// </summary>
		IntPtr id_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_;
		/// <summary>
		/// Calls Java createFloatingButton on the wrapped object; a null listener is passed as a
		/// Java null.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton CreateFloatingButton (global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener p0)
		{
			if (id_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ == IntPtr.Zero)
				id_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ = JNIEnv.GetMethodID (class_ref, "createFloatingButton", "(Lcom/adobe/marketing/mobile/services/ui/FloatingButtonListener;)Lcom/adobe/marketing/mobile/services/ui/FloatingButton;");
			// One JValue slot per Java parameter, on the stack, in the order of the JNI signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef lets the returned wrapper take ownership of the local reference
			// CallObjectMethod produced. The ! only silences the nullable warning, so a Java null
			// result still arrives as null.
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton> (JNIEnv.CallObjectMethod  (Handle, id_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_, __args), JniHandleOwnership.TransferLocalRef)!;
			return __ret;
		}

		/// <summary>
		/// Same static, lazily built delegate cache as for createFloatingButton, here for
		/// createFullscreenMessage.
		/// </summary>
		static Delegate? cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_;
#pragma warning disable 0169
		static Delegate GetCreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_Handler ()
		{
			if (cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ == null)
				cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZL_L) n_CreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_);
			return cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_;
		}

		/// <summary>
		/// The Java boolean arrives as a plain bool. The string and the two objects are converted
		/// with DoNotTransfer, so their references stay with the Java caller.
		/// </summary>
		static IntPtr n_CreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2, IntPtr native_p3)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService? __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate p1 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings p3 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings> (native_p3, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage __ret = __this.CreateFullscreenMessage (p0, p1, p2, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_;
		/// <summary>
		/// Calls Java createFullscreenMessage with four arguments in signature order: string,
		/// delegate, boolean, settings. The null delegate or settings arguments go over as Java
		/// nulls.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage CreateFullscreenMessage (string p0, global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate p1, bool p2, global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings p3)
		{
			if (id_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ == IntPtr.Zero)
				id_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ = JNIEnv.GetMethodID (class_ref, "createFullscreenMessage", "(Ljava/lang/String;Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;ZLcom/adobe/marketing/mobile/services/ui/MessageSettings;)Lcom/adobe/marketing/mobile/services/ui/FullscreenMessage;");
			// Turns the managed string into a new Java string through a local reference that this
			// method owns and must delete itself.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The bool is passed as a Java boolean, the Z in the signature.
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage> (JNIEnv.CallObjectMethod  (Handle, id_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_, __args), JniHandleOwnership.TransferLocalRef)!;
			// The local string reference is deleted only after CallObjectMethod returns, because
			// Java reads it during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// Static delegate cache for Java calls of showAlert, built the same lazy way as the
		/// others.
		/// </summary>
		static Delegate? cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_;
#pragma warning disable 0169
		static Delegate GetShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_Handler ()
		{
			if (cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ == null)
				cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_);
			return cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_;
		}

		/// <summary>
		/// Java-to-managed entry for showAlert. It returns void, so after the managed call nothing
		/// has to be handed back to Java.
		/// </summary>
		static void n_ShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService? __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// AlertSetting is wrapped as a class type, while the listener argument is wrapped as
			// an interface.
			global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener p1 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowAlert (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_;
		/// <summary>
		/// Calls Java showAlert. Either argument may be null and is then passed as a Java null.
		/// CallVoidMethod returns nothing, so there is no result reference to take ownership of.
		/// </summary>
		public unsafe void ShowAlert (global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting p0, global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener p1)
		{
			if (id_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ == IntPtr.Zero)
				id_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ = JNIEnv.GetMethodID (class_ref, "showAlert", "(Lcom/adobe/marketing/mobile/services/ui/AlertSetting;Lcom/adobe/marketing/mobile/services/ui/AlertListener;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_, __args);
		}

		/// <summary>
		/// Static delegate cache for Java calls of showLocalNotification.
		/// </summary>
		static Delegate? cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_;
#pragma warning disable 0169
		static Delegate GetShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_Handler ()
		{
			if (cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ == null)
				cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_);
			return cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_;
		}

		/// <summary>
		/// Java-to-managed entry for showLocalNotification: it wraps the single settings handle
		/// without taking ownership and calls the managed method.
		/// </summary>
		static void n_ShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService? __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.ShowLocalNotification (p0);
		}
#pragma warning restore 0169

		IntPtr id_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_;
		/// <summary>
		/// Calls Java showLocalNotification with one NotificationSetting, or with a Java null if p0
		/// is null.
		/// </summary>
		public unsafe void ShowLocalNotification (global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting p0)
		{
			if (id_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ == IntPtr.Zero)
				id_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ = JNIEnv.GetMethodID (class_ref, "showLocalNotification", "(Lcom/adobe/marketing/mobile/services/ui/NotificationSetting;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_, __args);
		}

		/// <summary>
		/// Static delegate cache for Java calls of showUrl.
		/// </summary>
		static Delegate? cb_showUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetShowUrl_Ljava_lang_String_Handler ()
		{
			if (cb_showUrl_Ljava_lang_String_ == null)
				cb_showUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShowUrl_Ljava_lang_String_);
			return cb_showUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// The managed bool result goes straight back to Java; a primitive needs no reference
		/// conversion.
		/// </summary>
		static bool n_ShowUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService? __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.ShowUrl (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_showUrl_Ljava_lang_String_;
		/// <summary>
		/// Calls Java showUrl and returns its boolean. The string is created as a local reference,
		/// passed as the only argument, and deleted before the result is returned.
		/// </summary>
		public unsafe bool ShowUrl (string p0)
		{
			if (id_showUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_showUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "showUrl", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// CallBooleanMethod yields the Java boolean directly, so unlike the object-returning
			// methods there is no wrapper to take ownership of a result reference.
			bool __ret = JNIEnv.CallBooleanMethod (Handle, id_showUrl_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
