/*
 * Maps a Java UI service onto C#. Each member's Register attribute gives the Java name and JNI
 * descriptor, plus a connector on IUIServiceInvoker for calls arriving from Java. Fullscreen
 * messages combine types from the neighboring files: a string, an IFullscreenMessageDelegate, a
 * flag and the IMessageSettings that the settings builder's Build returns.
 */
using System;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Binds the Java UIService (alerts, local notifications, URLs, floating buttons and fullscreen
	/// messages); AndroidUIService implements it, and Java-side implementations are reached through
	/// IUIServiceInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/UIService", "", "Com.Adobe.Marketing.Mobile.Services.UI.IUIServiceInvoker")]
	public interface IUIService : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		[global::Android.Runtime.Register ("createFloatingButton", "(Lcom/adobe/marketing/mobile/services/ui/FloatingButtonListener;)Lcom/adobe/marketing/mobile/services/ui/FloatingButton;", "GetCreateFloatingButton_Lcom_adobe_marketing_mobile_services_ui_FloatingButtonListener_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IUIServiceInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButton CreateFloatingButton (global::Com.Adobe.Marketing.Mobile.Services.UI.IFloatingButtonListener p0);

		/// <summary>
		/// The descriptor "(Ljava/lang/String;L…Delegate;ZL…MessageSettings;)L…;" reads as object,
		/// object, boolean, object in, object out, which is the _JniMarshal_PPLLZL_L delegate
		/// shape.
		/// </summary>
		[global::Android.Runtime.Register ("createFullscreenMessage", "(Ljava/lang/String;Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;ZLcom/adobe/marketing/mobile/services/ui/MessageSettings;)Lcom/adobe/marketing/mobile/services/ui/FullscreenMessage;", "GetCreateFullscreenMessage_Ljava_lang_String_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ZLcom_adobe_marketing_mobile_services_ui_MessageSettings_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IUIServiceInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessage CreateFullscreenMessage (string p0, global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate p1, bool p2, global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings p3);

		/// <summary>
		/// "V" marks a void return, and the two object arguments give the _JniMarshal_PPLL_V shape.
		/// </summary>
		[global::Android.Runtime.Register ("showAlert", "(Lcom/adobe/marketing/mobile/services/ui/AlertSetting;Lcom/adobe/marketing/mobile/services/ui/AlertListener;)V", "GetShowAlert_Lcom_adobe_marketing_mobile_services_ui_AlertSetting_Lcom_adobe_marketing_mobile_services_ui_AlertListener_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IUIServiceInvoker, Adobe.ACPCore.Android")]
		void ShowAlert (global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting p0, global::Com.Adobe.Marketing.Mobile.Services.UI.IAlertListener p1);

		[global::Android.Runtime.Register ("showLocalNotification", "(Lcom/adobe/marketing/mobile/services/ui/NotificationSetting;)V", "GetShowLocalNotification_Lcom_adobe_marketing_mobile_services_ui_NotificationSetting_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IUIServiceInvoker, Adobe.ACPCore.Android")]
		void ShowLocalNotification (global::Com.Adobe.Marketing.Mobile.Services.UI.NotificationSetting p0);

		/// <summary>
		/// One string in and a JNI boolean out, matching _JniMarshal_PPL_Z.
		/// </summary>
		[global::Android.Runtime.Register ("showUrl", "(Ljava/lang/String;)Z", "GetShowUrl_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IUIServiceInvoker, Adobe.ACPCore.Android")]
		bool ShowUrl (string p0);

	}
}
