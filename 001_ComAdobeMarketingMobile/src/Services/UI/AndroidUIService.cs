/*
 * Wraps the Java Android UI service and exposes it as IUIService: creating floating buttons and
 * fullscreen messages, showing alerts, local notifications and URLs, and building an Intent for a
 * URL. Each public method turns its managed arguments into JNI values, calls the Java method of
 * the same name through the shared _members table and wraps the result. Strings get fresh local
 * references that are deleted afterward; object arguments are passed by handle and kept alive
 * until the call returns. For each method a lazily cached delegate and a static n_ callback carry
 * calls from Java into an override in a managed subclass.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{
	/// <summary>Android <c> UIService </c> which provides functionality for showing alert, notification, floatingbutton and fullscreen message. <para> The only supported notification type is local notification.</para></summary>
    /// <since version="1.0.0">
    /// <para tool="javadoc-to-api-doc">Android <c> UIService </c> which provides functionality for showing alert, notification, floatingbutton and fullscreen message. <para> The only supported notification type is local notification.</para></para>
    /// </since>
    [global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/AndroidUIService", DoNotGenerateAcw=true)]
    public partial class AndroidUIService : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_CONTENT_KEY']"
		[Register ("NOTIFICATION_CONTENT_KEY")]
		public const string NotificationContentKey = "NOTIFICATION_CONTENT";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_DEEPLINK_KEY']"
		[Register ("NOTIFICATION_DEEPLINK_KEY")]
		public const string NotificationDeeplinkKey = "NOTIFICATION_DEEPLINK";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_IDENTIFIER_KEY']"
		[Register ("NOTIFICATION_IDENTIFIER_KEY")]
		public const string NotificationIdentifierKey = "NOTIFICATION_IDENTIFIER";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_REQUEST_CODE_KEY']"
		[Register ("NOTIFICATION_REQUEST_CODE_KEY")]
		public const string NotificationRequestCodeKey = "NOTIFICATION_REQUEST_CODE";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_SENDER_CODE']"
		[Register ("NOTIFICATION_SENDER_CODE")]
		public const int NotificationSenderCode = 750183;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_SENDER_CODE_KEY']"
		[Register ("NOTIFICATION_SENDER_CODE_KEY")]
		public const string NotificationSenderCodeKey = "NOTIFICATION_SENDER_CODE";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_SOUND_KEY']"
		[Register ("NOTIFICATION_SOUND_KEY")]
		public const string NotificationSoundKey = "NOTIFICATION_SOUND";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_TITLE']"
		[Register ("NOTIFICATION_TITLE")]
		public const string NotificationTitle = "NOTIFICATION_TITLE";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/field[@name='NOTIFICATION_USER_INFO_KEY']"
		[Register ("NOTIFICATION_USER_INFO_KEY")]
		public const string NotificationUserInfoKey = "NOTIFICATION_USER_INFO";

		/// <summary>
		/// Peer table for the Java class; the constructor and every method below look up their Java
		/// method IDs here by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/AndroidUIService", typeof (AndroidUIService));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The class handle and managed type both come from _members, so they agree with the
			// peer table.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object when one is handed to managed code; transfer decides
		/// whether this wrapper takes over the incoming reference.
		/// </summary>
		protected AndroidUIService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/constructor[@name='AndroidUIService' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AndroidUIService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already bound by the time the body runs, the constructor stops
			// here, so no second Java object is created for this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference __o;
				// GetType() rather than the declared type is passed, so a managed subclass is
				// created with its own Java class instead of a plain AndroidUIService.
				__o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds the new Java object to this wrapper and takes over its local reference;
				// this has to happen before FinishCreateInstance, which works on this wrapper's
				// handle.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the no-argument construction that StartCreateInstance began, using the
				// handle bound just above.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to createFloatingButton that reach a managed override;
		/// built on first use by the handler below and reused afterward.
		/// </summary>
		static global::System.Delegate? cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_;
#pragma warning disable 0169
		static global::System.Delegate GetCreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_Handler ()
		{
			if (cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ == null)
				cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_);
			return cb_createFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_;
		}

		/// <summary>
		/// Java-to-managed bridge: resolves the wrappers for this and for the listener without
		/// taking ownership of either reference, calls the managed method virtually and returns a
		/// new local reference for the result, or zero when the result is null.
		/// </summary>
		static IntPtr n_CreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_buttonListener)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener? buttonListener = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener> (native_buttonListener, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateFloatingButton (buttonListener));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/method[@name='createFloatingButton' and count(parameter)=1 and parameter[1][@type='com.adobe.marketing.mobile.services.ui.FloatingButtonListener']]"
		[Register ("createFloatingButton", "(Lcom/adobe/marketing/mobile/services/ui/FloatingButtonListener;)Lcom/adobe/marketing/mobile/services/ui/FloatingButton;", "GetCreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_Handler")]
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton? CreateFloatingButton (global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener? buttonListener)
		{
			const string __id = "createFloatingButton.(Lcom/adobe/marketing/mobile/services/ui/FloatingButtonListener;)Lcom/adobe/marketing/mobile/services/ui/FloatingButton;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener goes to Java as a null reference (IntPtr.Zero); otherwise the
				// raw handle of its Java peer is used, which is why the listener is kept alive in
				// finally.
				__args [0] = new JniArgumentValue ((buttonListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) buttonListener).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object as IFloatingButton and takes over its local
				// reference; a null result yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the listener wrapper reachable until the Java call has returned, so its
				// peer is not collected while only its raw handle is in use.
				global::System.GC.KeepAlive (buttonListener);
			}
		}

		/// <summary>
		/// Cached delegate for the createFullscreenMessage callback, built once by the handler
		/// below.
		/// </summary>
		static global::System.Delegate? cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_;
#pragma warning disable 0169
		static global::System.Delegate GetCreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_Handler ()
		{
			if (cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ == null)
				cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZL_L) n_CreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_);
			return cb_createFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_;
		}

		/// <summary>
		/// The Java boolean arrives already as a bool, while the string and the two objects arrive
		/// as handles and are converted without taking ownership before the managed method runs.
		/// </summary>
		static IntPtr n_CreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_html, IntPtr native_listener, bool isLocalImageUsed, IntPtr native_settings)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? html = JNIEnv.GetString (native_html, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate? listener = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate> (native_listener, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings? settings = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateFullscreenMessage (html, listener, isLocalImageUsed, settings));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/method[@name='createFullscreenMessage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.adobe.marketing.mobile.services.ui.FullscreenMessageDelegate'] and parameter[3][@type='boolean'] and parameter[4][@type='com.adobe.marketing.mobile.services.ui.MessageSettings']]"
		[Register ("createFullscreenMessage", "(Ljava/lang/String;Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;ZLcom/adobe/marketing/mobile/services/ui/MessageSettings;)Lcom/adobe/marketing/mobile/services/ui/FullscreenMessage;", "GetCreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_Handler")]
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage? CreateFullscreenMessage (string? html, global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate? listener, bool isLocalImageUsed, global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings? settings)
		{
			const string __id = "createFullscreenMessage.(Ljava/lang/String;Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;ZLcom/adobe/marketing/mobile/services/ui/MessageSettings;)Lcom/adobe/marketing/mobile/services/ui/FullscreenMessage;";
			// The HTML string becomes a Java local reference before the try, so finally can delete
			// it whether or not the call succeeds.
			IntPtr native_html = JNIEnv.NewString (html);
			try {
				// Four slots in Java parameter order: html, listener, the local-image flag and
				// settings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_html);
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				__args [2] = new JniArgumentValue (isLocalImageUsed);
				// Same null handling as the listener: a null settings object becomes a null Java
				// reference.
				__args [3] = new JniArgumentValue ((settings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) settings).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The HTML reference is deleted because it was created in this method; listener
				// and settings are not deleted, only kept alive, since their references belong to
				// their wrappers.
				JNIEnv.DeleteLocalRef (native_html);
				global::System.GC.KeepAlive (listener);
				global::System.GC.KeepAlive (settings);
			}
		}

		/// <summary>
		/// Cached delegate for getIntentWithUrl overrides reached from Java.
		/// </summary>
		static global::System.Delegate? cb_getIntentWithUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetIntentWithUrl_Ljava_lang_String_Handler ()
		{
			if (cb_getIntentWithUrl_Ljava_lang_String_ == null)
				cb_getIntentWithUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetIntentWithUrl_Ljava_lang_String_);
			return cb_getIntentWithUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// The URL handle is copied into a managed string without releasing it, since that
		/// reference belongs to the Java caller.
		/// </summary>
		static IntPtr n_GetIntentWithUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetIntentWithUrl (url));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/method[@name='getIntentWithUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getIntentWithUrl", "(Ljava/lang/String;)Landroid/content/Intent;", "GetGetIntentWithUrl_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Android.Content.Intent? GetIntentWithUrl (string? url)
		{
			// Key for a method that is protected here, so only subclasses call it from managed
			// code, while Java reaches overrides through the callback above.
			const string __id = "getIntentWithUrl.(Ljava/lang/String;)Landroid/content/Intent;";
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Intent and takes over its local reference; a null result from
				// Java gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the URL string reference created before the try, also when the call
				// throws.
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to showAlert that reach a managed override.
		/// </summary>
		static global::System.Delegate? cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_;
#pragma warning disable 0169
		static global::System.Delegate GetShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_Handler ()
		{
			if (cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ == null)
				cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_);
			return cb_showAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_;
		}

		/// <summary>
		/// Void bridge: resolves the wrappers for this, the AlertSetting and the listener without
		/// taking ownership, then calls ShowAlert virtually; nothing is returned to Java.
		/// </summary>
		static void n_ShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_alertSetting, IntPtr native_alertListener)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting? alertSetting = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (native_alertSetting, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener? alertListener = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener> (native_alertListener, JniHandleOwnership.DoNotTransfer);
			__this.ShowAlert (alertSetting, alertListener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/method[@name='showAlert' and count(parameter)=2 and parameter[1][@type='com.adobe.marketing.mobile.services.ui.AlertSetting'] and parameter[2][@type='com.adobe.marketing.mobile.services.ui.AlertListener']]"
		[Register ("showAlert", "(Lcom/adobe/marketing/mobile/services/ui/AlertSetting;Lcom/adobe/marketing/mobile/services/ui/AlertListener;)V", "GetShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_Handler")]
		public virtual unsafe void ShowAlert (global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting? alertSetting, global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener? alertListener)
		{
			const string __id = "showAlert.(Lcom/adobe/marketing/mobile/services/ui/AlertSetting;Lcom/adobe/marketing/mobile/services/ui/AlertListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The AlertSetting and the listener are each passed as their peer handle, or as a
				// null reference when null.
				__args [0] = new JniArgumentValue ((alertSetting == null) ? IntPtr.Zero : ((global::Java.Lang.Object) alertSetting).Handle);
				__args [1] = new JniArgumentValue ((alertListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) alertListener).Handle);
				// A void Java call, so no result needs wrapping or releasing.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers stay reachable until the call returns, because only their raw
				// handles were put in the argument slots.
				global::System.GC.KeepAlive (alertSetting);
				global::System.GC.KeepAlive (alertListener);
			}
		}

		/// <summary>
		/// Cached delegate for showLocalNotification overrides called from Java.
		/// </summary>
		static global::System.Delegate? cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_;
#pragma warning disable 0169
		static global::System.Delegate GetShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_Handler ()
		{
			if (cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ == null)
				cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_);
			return cb_showLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_;
		}

		static void n_ShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_notificationSetting)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting? notificationSetting = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting> (native_notificationSetting, JniHandleOwnership.DoNotTransfer);
			// Forwards the resolved setting, which may be null, to the managed method.
			__this.ShowLocalNotification (notificationSetting);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/method[@name='showLocalNotification' and count(parameter)=1 and parameter[1][@type='com.adobe.marketing.mobile.services.ui.NotificationSetting']]"
		[Register ("showLocalNotification", "(Lcom/adobe/marketing/mobile/services/ui/NotificationSetting;)V", "GetShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_Handler")]
		public virtual unsafe void ShowLocalNotification (global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting? notificationSetting)
		{
			const string __id = "showLocalNotification.(Lcom/adobe/marketing/mobile/services/ui/NotificationSetting;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null NotificationSetting goes to Java as a null reference; otherwise its peer
				// handle is passed.
				__args [0] = new JniArgumentValue ((notificationSetting == null) ? IntPtr.Zero : ((global::Java.Lang.Object) notificationSetting).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the notification setting alive while Java uses its handle.
				global::System.GC.KeepAlive (notificationSetting);
			}
		}

		/// <summary>
		/// Cached delegate for showUrl; unlike the other callbacks here, it hands a boolean back to
		/// Java.
		/// </summary>
		static global::System.Delegate? cb_showUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetShowUrl_Ljava_lang_String_Handler ()
		{
			if (cb_showUrl_Ljava_lang_String_ == null)
				cb_showUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ShowUrl_Ljava_lang_String_);
			return cb_showUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns the managed override's bool straight to Java; no reference conversion is needed
		/// for the result.
		/// </summary>
		static bool n_ShowUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AndroidUIService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ShowUrl (url);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AndroidUIService']/method[@name='showUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("showUrl", "(Ljava/lang/String;)Z", "GetShowUrl_Ljava_lang_String_Handler")]
		public virtual unsafe bool ShowUrl (string? url)
		{
			const string __id = "showUrl.(Ljava/lang/String;)Z";
			// The URL becomes a Java local reference, deleted in finally.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				// The Java boolean result is returned as is; no reference is created for it, so
				// only the URL needs releasing.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
			}
		}
	}
}
