/*
 * Builds message display settings in a fluent style. Every setter's JNI signature returns
 * MessageSettings$MessageSettingsBuilder, so calls chain, for example
 * SetWidth(80).SetHeight(50).SetUiTakeover(true).Build(). Build produces the IMessageSettings
 * value that IUIService.CreateFullscreenMessage takes as its last argument. Each Register
 * attribute pairs the Java method and descriptor with a connector on the invoker, so Java objects
 * and C# implementations can both stand behind this interface.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	/// <summary>
	/// Binds the Java MessageSettings$MessageSettingsBuilder; each setter returns the builder, and
	/// Build gives the MessageSettings. AEPMessageSettings.Builder implements it.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder", "", "Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker")]
	public interface IMessageSettingsMessageSettingsBuilder : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// "()L…/MessageSettings;" takes no arguments, so Build only turns the values set so far
		/// into the settings object.
		/// </summary>
		[global::Android.Runtime.Register ("build", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings;", "GetBuildHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings Build ();

		/// <summary>
		/// The color travels as a java.lang.String. Its format is decided on the Java side, not
		/// here.
		/// </summary>
		[global::Android.Runtime.Register ("setBackdropColor", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetBackdropColor_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetBackdropColor (string p0);

		/// <summary>
		/// "(F)" passes a JNI float and returns an object, the same shape as the _JniMarshal_PPF_L
		/// connector delegate.
		/// </summary>
		[global::Android.Runtime.Register ("setBackdropOpacity", "(F)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetBackdropOpacity_FHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetBackdropOpacity (float p0);

		/// <summary>
		/// Same float-in, builder-out shape as SetBackdropOpacity.
		/// </summary>
		[global::Android.Runtime.Register ("setCornerRadius", "(F)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetCornerRadius_FHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetCornerRadius (float p0);

		/// <summary>
		/// The animation type is the nested Java enum MessageSettings$MessageAnimation. It is used
		/// here for dismissal and in SetDisplayAnimation for display.
		/// </summary>
		[global::Android.Runtime.Register ("setDismissAnimation", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetDismissAnimation (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation p0);

		[global::Android.Runtime.Register ("setDisplayAnimation", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetDisplayAnimation (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation p0);

		/// <summary>
		/// The descriptor takes a java.util.Map, which the C# side exposes as an IDictionary from
		/// gesture enum values to strings. The connector spells it "Ljava_util_Map_".
		/// </summary>
		[global::Android.Runtime.Register ("setGestures", "(Ljava/util/Map;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetGestures_Ljava_util_Map_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetGestures (global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> p0);

		/// <summary>
		/// "(I)" passes a JNI int and returns the builder, the same shape as _JniMarshal_PPI_L.
		/// SetWidth and the two inset setters share this shape.
		/// </summary>
		[global::Android.Runtime.Register ("setHeight", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetHeight_IHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHeight (int p0);

		/// <summary>
		/// Horizontal and vertical alignment share the one enum MessageSettingsMessageAlignment;
		/// only the Java method differs.
		/// </summary>
		[global::Android.Runtime.Register ("setHorizontalAlign", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHorizontalAlign (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment p0);

		[global::Android.Runtime.Register ("setHorizontalInset", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetHorizontalInset_IHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHorizontalInset (int p0);

		/// <summary>
		/// "(Z)" is the JNI boolean, matching the _JniMarshal_PPZ_L connector shape.
		/// </summary>
		[global::Android.Runtime.Register ("setUiTakeover", "(Z)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetUiTakeover_ZHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetUiTakeover (bool p0);

		[global::Android.Runtime.Register ("setVerticalAlign", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetVerticalAlign (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment p0);

		[global::Android.Runtime.Register ("setVerticalInset", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetVerticalInset_IHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetVerticalInset (int p0);

		[global::Android.Runtime.Register ("setWidth", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;", "GetSetWidth_IHandler:Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilderInvoker, Adobe.ACPCore.Android")]
		global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetWidth (int p0);

	}
}
