/*
 * Exposes a Java message-settings class and its nested builder to .NET through JNI. A Builder is
 * created around a parent Java object. Each setter passes one value to the matching Java method
 * and returns a builder wrapper, so calls can be chained, and Build returns an IMessageSettings
 * wrapper whose read-only properties each call the matching Java getter. Every member works in
 * both directions: the managed body calls Java through the static _members table, keyed by
 * "name.signature", while the cached connector delegate and its n_ method let a Java call reach a
 * managed override. Temporary local references are deleted after each call, and managed arguments
 * are kept alive until Java has returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AEPMessageSettings']"
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/AEPMessageSettings", DoNotGenerateAcw=true)]
	public class AEPMessageSettings : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AEPMessageSettings.Builder']"
		[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder {
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AEPMessageSettings.Builder']/constructor[@name='AEPMessageSettings.Builder' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Object;)V", "")]
			public unsafe Builder (global::Java.Lang.Object parent)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor leaves the peer without a handle. A non-zero handle at this
				// point means a Java object is already bound to this instance, for example when
				// Java itself activates the peer, so creating a second Java object here would
				// orphan one of them.
				if (Handle != IntPtr.Zero)
					return;

				// The try/finally makes sure the parent wrapper stays reachable even when creating
				// the instance throws.
				try {
					// The argument array is allocated on the stack. It lives only for this
					// constructor call, which is as long as the JNI call that reads it, so nothing
					// is allocated on the heap.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null parent is passed to Java as a null reference (IntPtr.Zero) rather
					// than throwing. Any other value passes its existing JNI handle unchanged.
					__args [0] = new JniArgumentValue ((parent == null) ? IntPtr.Zero : parent.Handle);
					// StartCreateInstance uses the "(Ljava/lang/Object;)V" constructor signature
					// and this.GetType(), so a managed subclass is created with its own Java type.
					// It returns a local reference to the new Java object.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", this.GetType (), __args);
					// TransferLocalRef makes the peer take ownership of the local reference,
					// turning it into the handle the peer keeps, so the caller must not delete
					// that reference itself.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Must follow SetHandle with the same signature and arguments. The
					// start/finish pair together complete construction, and calling it in any
					// other order would leave the Java object partly built or unbound.
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
				} finally {
					// Without this, the parent wrapper could be collected and its handle released
					// between reading parent.Handle and the end of the JNI call.
					global::System.GC.KeepAlive (parent);
				}
			}

			/// <summary>
			/// Holds the connector delegate for build. It is created on first request by
			/// GetBuildHandler and reused by every later registration.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			/// <summary>
			/// The three Register strings give the Java method name, its JNI signature and the name
			/// of the static method that supplies the connector delegate when a managed subclass
			/// overrides Build.
			/// </summary>
			[Register ("build", "()Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings;", "GetBuildHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings Build ()
			{
				// The key joins the Java name and JNI signature with a dot. _members uses it to
				// look up and cache the Java method ID, so the name and signature must match the
				// Java class exactly.
				const string __id = "build.()Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings;";
				try {
					// build takes no parameters, so null is passed instead of an argument array.
					// When this object's type is a managed subclass, the invoke helpers call the
					// Java method non-virtually, so a base call from an override does not loop
					// back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Java's return type is AEPMessageSettings, but the result is exposed as the
					// IMessageSettings interface. TransferLocalRef hands the returned local
					// reference to the wrapper, and a null Java result gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate on first call and then returns the cached one. If two threads
			/// race, both build equivalent delegates over n_Build and the last write wins, which
			/// does no harm.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_Build));
				return cb_build;
			}

			/// <summary>
			/// Entry point used when Java calls build on an object whose managed class overrides
			/// Build. The marshal type name encodes the shape: PP are the env and this pointers,
			/// and the L after the underscore is the object-reference return.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer: the reference to the Java object belongs to the calling Java
				// frame, so the managed peer is looked up without taking ownership of it.
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The managed result is turned into a fresh local reference, which Java then owns.
				// A null result becomes a null reference.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector delegate for setBackdropColor. The suffix matches the JNI parameter
			/// list (a java.lang.String), so it stays separate from any overload.
			/// </summary>
			static Delegate cb_setBackdropColor_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The signature says Java takes a String and returns the builder, so the color is
			/// exchanged as text. The shown code sets no format for it.
			/// </summary>
			[Register ("setBackdropColor", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetBackdropColor_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetBackdropColor (string color)
			{
				// Any change to the Java method's parameter or return type must also change this
				// key, or the method lookup fails at run time.
				const string __id = "setBackdropColor.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";

				// NewString creates a java.lang.String local reference from the .NET string. A
				// null color yields a null reference, which Java receives as null.
				var native_color = JNIEnv.NewString (color);
				// The finally block frees the string reference even if the Java call throws.
				// Otherwise each call would leave an entry in the thread's limited local-reference
				// table.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_color);
					// Passes the single String argument. The builder that Java returns comes back
					// as a new local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only this temporary string is released. The returned builder reference was
					// already handed to its wrapper with TransferLocalRef.
					JNIEnv.DeleteLocalRef (native_color);
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Lazily creates the connector for setBackdropColor. _JniMarshal_PPL_L means env
			/// pointer, this pointer, one object reference in, and an object reference out.
			/// </summary>
			static Delegate GetSetBackdropColor_Ljava_lang_String_Handler ()
			{
				if (cb_setBackdropColor_Ljava_lang_String_ == null)
					cb_setBackdropColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetBackdropColor_Ljava_lang_String_));
				return cb_setBackdropColor_Ljava_lang_String_;
			}

			/// <summary>
			/// Called from Java when a managed subclass overrides SetBackdropColor. native_color is
			/// a String reference owned by the Java caller.
			/// </summary>
			static IntPtr n_SetBackdropColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_color)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the Java String to a .NET string without deleting the caller's
				// reference. A null reference gives a null string.
				string color = JNIEnv.GetString (native_color, JniHandleOwnership.DoNotTransfer);
				// Dispatches virtually, so an override runs, then returns the builder result as a
				// new local reference for Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBackdropColor (color));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setBackdropOpacity. The _F suffix is the JNI code for a float
			/// parameter.
			/// </summary>
			static Delegate cb_setBackdropOpacity_F;
#pragma warning disable 0169
			/// <summary>
			/// The JNI signature "(F)" takes a Java float, matching the .NET float one to one, so
			/// no range check or conversion happens on this side.
			/// </summary>
			[Register ("setBackdropOpacity", "(F)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetBackdropOpacity_FHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetBackdropOpacity (float opacity)
			{
				// The lookup key carries the full signature, including the builder return type.
				const string __id = "setBackdropOpacity.(F)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					// Primitive arguments need no references, so the empty finally below has
					// nothing to release.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The float goes in unchanged, for example 0.5f arrives in Java as 0.5. Any
					// limits on the value are up to the Java method.
					__args [0] = new JniArgumentValue (opacity);
					// Calls the Java setter with the one float argument and gets the builder back
					// as an object reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Creates the connector for the float setter. PPF_L reads as env, this, float in,
			/// object reference out.
			/// </summary>
			static Delegate GetSetBackdropOpacity_FHandler ()
			{
				if (cb_setBackdropOpacity_F == null)
					cb_setBackdropOpacity_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_L (n_SetBackdropOpacity_F));
				return cb_setBackdropOpacity_F;
			}

			/// <summary>
			/// Java passes the float by value, so only the this reference needs mapping to a
			/// managed peer.
			/// </summary>
			static IntPtr n_SetBackdropOpacity_F (IntPtr jnienv, IntPtr native__this, float opacity)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The value returned by the possibly overridden SetBackdropOpacity is converted to
				// a local reference owned by Java.
				return JNIEnv.ToLocalJniHandle (__this.SetBackdropOpacity (opacity));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setCornerRadius, again keyed by the float parameter code F.
			/// </summary>
			static Delegate cb_setCornerRadius_F;
#pragma warning disable 0169
			/// <summary>
			/// Same float-in, builder-out shape as setBackdropOpacity. Only the Java method name
			/// differs.
			/// </summary>
			[Register ("setCornerRadius", "(F)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetCornerRadius_FHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetCornerRadius (float cornerRadius)
			{
				// Key for looking up the setCornerRadius method ID in _members.
				const string __id = "setCornerRadius.(F)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The radius is passed as a JNI float without scaling, for example 12f arrives
					// as 12.0. The shown code names no unit.
					__args [0] = new JniArgumentValue (cornerRadius);
					// The builder returned by Java is wrapped below. The same Java object may map
					// back to an existing managed peer.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Reuses the float marshal shape, PPF_L, with its own target method.
			/// </summary>
			static Delegate GetSetCornerRadius_FHandler ()
			{
				if (cb_setCornerRadius_F == null)
					cb_setCornerRadius_F = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPF_L (n_SetCornerRadius_F));
				return cb_setCornerRadius_F;
			}

			/// <summary>
			/// Java-to-managed path for setCornerRadius overrides. The float comes in as a plain
			/// value.
			/// </summary>
			static IntPtr n_SetCornerRadius_F (IntPtr jnienv, IntPtr native__this, float cornerRadius)
			{
				// Finds the managed peer bound to the calling Java object without taking ownership
				// of its reference.
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands the builder result back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetCornerRadius (cornerRadius));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setDismissAnimation. The long suffix spells out the nested Java
			/// type MessageSettings$MessageAnimation.
			/// </summary>
			static Delegate cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
#pragma warning disable 0169
			/// <summary>
			/// In the JNI signature, the $ marks a nested Java class. The argument is a Java
			/// object, not a .NET enum, so it crosses as a reference.
			/// </summary>
			[Register ("setDismissAnimation", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetDismissAnimation (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation animation)
			{
				// The method ID is resolved against this exact nested type name. A differently
				// named Java enum would not match.
				const string __id = "setDismissAnimation.(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Casts to Java.Lang.Object to read the handle. A null animation is sent as a
					// Java null, not rejected.
					__args [0] = new JniArgumentValue ((animation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) animation).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps the returned builder reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the animation wrapper alive until Java has finished with its handle.
					// Nothing is deleted, because that handle belongs to the wrapper, not to this
					// call.
					GC.KeepAlive (animation);
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector for setDismissAnimation uses the object-in, object-out shape PPL_L.
			/// </summary>
			static Delegate GetSetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler ()
			{
				if (cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ == null)
					cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_));
				return cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
			}

			/// <summary>
			/// Java-side entry for a managed override. native_animation is the enum object
			/// reference supplied by the Java caller.
			/// </summary>
			static IntPtr n_SetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_animation)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Maps the Java enum object to its managed wrapper without taking ownership. A
				// null reference gives null.
				global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation animation = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation> (native_animation, JniHandleOwnership.DoNotTransfer);
				// Passes the mapped animation to the virtual method and returns its builder as a
				// local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDismissAnimation (animation));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setDisplayAnimation, which has the same parameter type as
			/// setDismissAnimation.
			/// </summary>
			static Delegate cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
#pragma warning disable 0169
			/// <summary>
			/// Uses the same MessageAnimation type as the dismiss setter, so both animations draw
			/// on one set of Java values.
			/// </summary>
			[Register ("setDisplayAnimation", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetDisplayAnimation (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation animation)
			{
				// A separate key is needed even though the signature matches setDismissAnimation,
				// because the method name is part of the lookup.
				const string __id = "setDisplayAnimation.(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// As with the dismiss setter, a null animation becomes a Java null reference.
					__args [0] = new JniArgumentValue ((animation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) animation).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Takes ownership of the returned builder reference through its wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The animation must stay reachable until the Java call returns, or its handle
					// could be released mid-call.
					GC.KeepAlive (animation);
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Lazy connector creation for setDisplayAnimation. A race only produces duplicate but
			/// equivalent delegates.
			/// </summary>
			static Delegate GetSetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler ()
			{
				if (cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ == null)
					cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_));
				return cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
			}

			/// <summary>
			/// Handles Java calls to setDisplayAnimation on an object whose managed class overrides
			/// it.
			/// </summary>
			static IntPtr n_SetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_animation)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the incoming enum reference without owning it, so the caller's reference
				// stays valid.
				global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation animation = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation> (native_animation, JniHandleOwnership.DoNotTransfer);
				// The returned builder reaches Java as a fresh local reference, which Java then
				// owns.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDisplayAnimation (animation));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setGestures, keyed by its java.util.Map parameter.
			/// </summary>
			static Delegate cb_setGestures_Ljava_util_Map_;
#pragma warning disable 0169
			/// <summary>
			/// Java sees a java.util.Map keyed by MessageGesture objects with String values, and
			/// .NET sees it as an IDictionary.
			/// </summary>
			[Register ("setGestures", "(Ljava/util/Map;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetGestures_Ljava_util_Map_Handler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetGestures (global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> gestures)
			{
				// The key uses the raw Map type, because JNI signatures carry no generic type
				// arguments.
				const string __id = "setGestures.(Ljava/util/Map;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";

				// Produces a local reference to a java.util.Map for the dictionary, which this
				// call must release. A null dictionary is expected to give a null reference.
				var native_gestures = global::Android.Runtime.JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.ToLocalJniHandle (gestures);
				// The finally block below has two jobs: deleting the temporary Map reference and
				// keeping the managed dictionary reachable.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The Map reference is the only argument.
					__args [0] = new JniArgumentValue (native_gestures);
					// Calls Java with the Map and receives the builder back as an object
					// reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes only the temporary Map reference created above. Skipping this would
					// leak one local reference per call.
					JNIEnv.DeleteLocalRef (native_gestures);
					// Keeps the managed dictionary reachable until the Java call has returned.
					GC.KeepAlive (gestures);
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector for setGestures uses the object-in, object-out marshal shape.
			/// </summary>
			static Delegate GetSetGestures_Ljava_util_Map_Handler ()
			{
				if (cb_setGestures_Ljava_util_Map_ == null)
					cb_setGestures_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetGestures_Ljava_util_Map_));
				return cb_setGestures_Ljava_util_Map_;
			}

			/// <summary>
			/// Java-to-managed entry for setGestures overrides. native_gestures is a java.util.Map
			/// owned by the caller.
			/// </summary>
			static IntPtr n_SetGestures_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_gestures)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// FromJniHandle with DoNotTransfer exposes the Java map as an IDictionary without
				// taking over the caller's reference.
				global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> gestures = global::Android.Runtime.JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.FromJniHandle (native_gestures, JniHandleOwnership.DoNotTransfer);
				// Returns the builder from the possibly overridden SetGestures as a local
				// reference for Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetGestures (gestures));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setHeight_I;
#pragma warning disable 0169
			/// <summary>
			/// The JNI signature "(I)" takes a Java int, which matches the 32-bit .NET int exactly.
			/// </summary>
			[Register ("setHeight", "(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetHeight_IHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHeight (int height)
			{
				// Lookup key for the int-taking setHeight method.
				const string __id = "setHeight.(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The int is copied into the argument slot by value, for example
					// SetHeight(120) sends 120. The shown code applies no bounds.
					__args [0] = new JniArgumentValue (height);
					// Invokes Java with the single int and receives the builder reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Creates the connector for the int setter. PPI_L reads as env, this, int in, object
			/// reference out.
			/// </summary>
			static Delegate GetSetHeight_IHandler ()
			{
				if (cb_setHeight_I == null)
					cb_setHeight_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetHeight_I));
				return cb_setHeight_I;
			}

			/// <summary>
			/// Java calls this for a managed SetHeight override, passing the int by value.
			/// </summary>
			static IntPtr n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int height)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the override's builder result to a local reference for the Java caller.
				return JNIEnv.ToLocalJniHandle (__this.SetHeight (height));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setHorizontalAlign, whose parameter is the nested
			/// MessageAlignment type.
			/// </summary>
			static Delegate cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
#pragma warning disable 0169
			/// <summary>
			/// The alignment crosses as a Java object reference of type
			/// MessageSettings$MessageAlignment.
			/// </summary>
			[Register ("setHorizontalAlign", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHorizontalAlign (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment horizontalAlign)
			{
				// Key for setHorizontalAlign. It shares its parameter type with setVerticalAlign
				// but is looked up separately by name.
				const string __id = "setHorizontalAlign.(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null alignment is forwarded as Java null, and any other value passes its
					// wrapper's handle.
					__args [0] = new JniArgumentValue ((horizontalAlign == null) ? IntPtr.Zero : ((global::Java.Lang.Object) horizontalAlign).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps the returned builder and takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the alignment wrapper alive through the JNI call so its handle stays
					// valid.
					GC.KeepAlive (horizontalAlign);
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector for setHorizontalAlign uses the PPL_L shape, with the alignment as the one
			/// object parameter.
			/// </summary>
			static Delegate GetSetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler ()
			{
				if (cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ == null)
					cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_));
				return cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
			}

			/// <summary>
			/// Entry from Java when a managed class overrides SetHorizontalAlign.
			/// </summary>
			static IntPtr n_SetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_horizontalAlign)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Gets the managed wrapper for the incoming alignment without owning the
				// reference.
				global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment horizontalAlign = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment> (native_horizontalAlign, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual setter and returns its builder result to Java as a local
				// reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetHorizontalAlign (horizontalAlign));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setHorizontalInset, which takes an int.
			/// </summary>
			static Delegate cb_setHorizontalInset_I;
#pragma warning disable 0169
			/// <summary>
			/// Int-in, builder-out, the same shape as setHeight and setWidth.
			/// </summary>
			[Register ("setHorizontalInset", "(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetHorizontalInset_IHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHorizontalInset (int horizontalInset)
			{
				// Key used to resolve the setHorizontalInset method ID.
				const string __id = "setHorizontalInset.(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the inset by value. A negative value is not rejected on this side.
					__args [0] = new JniArgumentValue (horizontalInset);
					// Calls Java and gets the builder object back.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Builds the connector from the int marshal shape, PPI_L.
			/// </summary>
			static Delegate GetSetHorizontalInset_IHandler ()
			{
				if (cb_setHorizontalInset_I == null)
					cb_setHorizontalInset_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetHorizontalInset_I));
				return cb_setHorizontalInset_I;
			}

			/// <summary>
			/// Java-to-managed path for overrides of SetHorizontalInset.
			/// </summary>
			static IntPtr n_SetHorizontalInset_I (IntPtr jnienv, IntPtr native__this, int horizontalInset)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the builder as a new local reference owned by Java.
				return JNIEnv.ToLocalJniHandle (__this.SetHorizontalInset (horizontalInset));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setUiTakeover. Z is the JNI code for boolean.
			/// </summary>
			static Delegate cb_setUiTakeover_Z;
#pragma warning disable 0169
			/// <summary>
			/// Note the casing: the Java setter here is setUiTakeover, while the matching getter on
			/// the outer class is registered as getUITakeover.
			/// </summary>
			[Register ("setUiTakeover", "(Z)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetUiTakeover_ZHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetUiTakeover (bool uiTakeover)
			{
				// The boolean signature "(Z)" must appear exactly in this key for the method
				// lookup to succeed.
				const string __id = "setUiTakeover.(Z)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool becomes a JNI jboolean: true is sent as 1 and false as 0.
					__args [0] = new JniArgumentValue (uiTakeover);
					// Invokes Java and receives the builder object back.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Creates the connector for the boolean setter. PPZ_L reads as env, this, boolean in,
			/// object reference out.
			/// </summary>
			static Delegate GetSetUiTakeover_ZHandler ()
			{
				if (cb_setUiTakeover_Z == null)
					cb_setUiTakeover_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_L (n_SetUiTakeover_Z));
				return cb_setUiTakeover_Z;
			}

			/// <summary>
			/// Receives the Java boolean already marshaled to a .NET bool.
			/// </summary>
			static IntPtr n_SetUiTakeover_Z (IntPtr jnienv, IntPtr native__this, bool uiTakeover)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Hands the override's builder result back as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetUiTakeover (uiTakeover));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setVerticalAlign. It has the same parameter type as
			/// setHorizontalAlign.
			/// </summary>
			static Delegate cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
#pragma warning disable 0169
			/// <summary>
			/// Takes a MessageAlignment object reference and returns the builder.
			/// </summary>
			[Register ("setVerticalAlign", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetVerticalAlign (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment verticalAlign)
			{
				// Separate lookup key for the vertical alignment setter.
				const string __id = "setVerticalAlign.(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null becomes a Java null reference. Otherwise the alignment wrapper's own
					// handle is passed.
					__args [0] = new JniArgumentValue ((verticalAlign == null) ? IntPtr.Zero : ((global::Java.Lang.Object) verticalAlign).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Takes ownership of the returned builder reference through its wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Prevents the alignment wrapper from being collected before Java has used its
					// handle.
					GC.KeepAlive (verticalAlign);
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Lazily creates the connector for setVerticalAlign.
			/// </summary>
			static Delegate GetSetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler ()
			{
				if (cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ == null)
					cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_SetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_));
				return cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
			}

			/// <summary>
			/// Java calls this for managed overrides of SetVerticalAlign.
			/// </summary>
			static IntPtr n_SetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_verticalAlign)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the alignment reference from Java without taking ownership.
				global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment verticalAlign = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment> (native_verticalAlign, JniHandleOwnership.DoNotTransfer);
				// Forwards the alignment to the virtual setter and returns the builder to Java.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetVerticalAlign (verticalAlign));
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setVerticalInset, which takes an int.
			/// </summary>
			static Delegate cb_setVerticalInset_I;
#pragma warning disable 0169
			/// <summary>
			/// Int-in, builder-out, matching setHorizontalInset.
			/// </summary>
			[Register ("setVerticalInset", "(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetVerticalInset_IHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetVerticalInset (int verticalInset)
			{
				// Key for resolving the setVerticalInset method ID.
				const string __id = "setVerticalInset.(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The inset is sent as a JNI int without conversion.
					__args [0] = new JniArgumentValue (verticalInset);
					// Invokes the Java setter and gets the builder reference back.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector creation for the vertical inset setter, using the PPI_L shape.
			/// </summary>
			static Delegate GetSetVerticalInset_IHandler ()
			{
				if (cb_setVerticalInset_I == null)
					cb_setVerticalInset_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetVerticalInset_I));
				return cb_setVerticalInset_I;
			}

			/// <summary>
			/// Java-to-managed entry for overrides of SetVerticalInset.
			/// </summary>
			static IntPtr n_SetVerticalInset_I (IntPtr jnienv, IntPtr native__this, int verticalInset)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the overriding method's builder as a local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetVerticalInset (verticalInset));
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached connector for setWidth, the last builder setter.
			/// </summary>
			static Delegate cb_setWidth_I;
#pragma warning disable 0169
			/// <summary>
			/// Takes a Java int and returns the builder, like setHeight.
			/// </summary>
			[Register ("setWidth", "(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;", "GetSetWidth_IHandler")]
			public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetWidth (int width)
			{
				// Key for the setWidth method ID.
				const string __id = "setWidth.(I)Lcom/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the width by value, for example 300 is sent as the JNI int 300.
					__args [0] = new JniArgumentValue (width);
					// Calls Java and receives the builder object reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Connector creation for setWidth, with the int parameter shape PPI_L.
			/// </summary>
			static Delegate GetSetWidth_IHandler ()
			{
				if (cb_setWidth_I == null)
					cb_setWidth_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetWidth_I));
				return cb_setWidth_I;
			}

			/// <summary>
			/// Handles Java calls to setWidth when a managed class overrides it.
			/// </summary>
			static IntPtr n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int width)
			{
				global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Converts the builder result into a local reference for Java.
				return JNIEnv.ToLocalJniHandle (__this.SetWidth (width));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds the builder wrapper to its Java class by JNI name. Every method lookup and
			/// invocation in Builder goes through this table, so the class name must match the
			/// nested Java class, $Builder.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/AEPMessageSettings$Builder", typeof (global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings.Builder));

			/// <summary>
			/// The new modifier hides the base class's class_ref with this nested class's own JNI
			/// class handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// Reads the class reference held by the peer-members table, so no new lookup
					// happens here.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returning this type's own table makes the shared invoke helpers look up methods on
			/// the Builder class rather than on a base class.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime compares this class handle with an instance's actual Java class to
			/// decide whether a call must go non-virtually.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Points at the Builder Java class, the threshold for non-virtual dispatch in
				// subclasses.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed counterpart of ThresholdClass, used to tell this type apart from managed
			/// subclasses.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when an existing Java builder must be wrapped, for example a builder returned
			/// from Java. transfer states whether the wrapper takes ownership of javaReference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
		/// <summary>
		/// Peer-members table for the outer settings class. All getter invocations below use it to
		/// resolve their method IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/AEPMessageSettings", typeof (AEPMessageSettings));

		/// <summary>
		/// JNI class handle for the outer Java class. It hides the base class's member of the same
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Comes from the cached peer type, so no repeated class lookup is needed.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class's machinery this class's method table instead of the one for
		/// java.lang.Object.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle the runtime uses to decide whether a subclass call should go
		/// non-virtually.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Uses the outer settings class, not the builder class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass for the same dispatch decision.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor shown for this class. Instances come from wrapping Java references,
		/// such as the result of Builder.Build, not from a public constructor.
		/// </summary>
		protected AEPMessageSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached connector for getBackdropColor. The same lazy pattern is used for every getter
		/// below.
		/// </summary>
		static Delegate cb_getBackdropColor;
#pragma warning disable 0169
		/// <summary>
		/// Read-only property. Each read calls Java again, so the value is not stored on the
		/// managed side.
		/// </summary>
		public virtual unsafe string BackdropColor {
			// The Register attribute sits on the get accessor because that accessor is what maps
			// to the Java getter.
			[Register ("getBackdropColor", "()Ljava/lang/String;", "GetGetBackdropColorHandler")]
			get {
				// Key for the no-argument getter that returns a String.
				const string __id = "getBackdropColor.()Ljava/lang/String;";
				try {
					// No arguments, so null is passed. The result is a java.lang.String local
					// reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the Java String to a .NET string and, through TransferLocalRef,
					// frees the local reference. A null Java string gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector for getBackdropColor. PP_L: env, this, object reference out.
		/// </summary>
		static Delegate GetGetBackdropColorHandler ()
		{
			if (cb_getBackdropColor == null)
				cb_getBackdropColor = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBackdropColor));
			return cb_getBackdropColor;
		}

		/// <summary>
		/// Called by Java when a managed subclass overrides BackdropColor.
		/// </summary>
		static IntPtr n_GetBackdropColor (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the calling Java object to its managed peer without taking its reference.
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Creates a new Java String for the override's result. A null result becomes a null
			// reference.
			return JNIEnv.NewString (__this.BackdropColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getBackdropOpacity, which returns a float.
		/// </summary>
		static Delegate cb_getBackdropOpacity;
#pragma warning disable 0169
		/// <summary>
		/// Float getter whose value is read from Java on every access.
		/// </summary>
		public virtual unsafe float BackdropOpacity {
			[Register ("getBackdropOpacity", "()F", "GetGetBackdropOpacityHandler")]
			get {
				// The signature "()F" means no parameters and a Java float result.
				const string __id = "getBackdropOpacity.()F";
				try {
					// The Single invoke helper returns the float directly, so no reference is
					// created or freed.
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector. PP_F: env, this, float out.
		/// </summary>
		static Delegate GetGetBackdropOpacityHandler ()
		{
			if (cb_getBackdropOpacity == null)
				cb_getBackdropOpacity = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetBackdropOpacity));
			return cb_getBackdropOpacity;
		}

		/// <summary>
		/// Returns a primitive float, so nothing has to be converted to a JNI reference.
		/// </summary>
		static float n_GetBackdropOpacity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the possibly overridden property and returns it unchanged.
			return __this.BackdropOpacity;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getCornerRadius.
		/// </summary>
		static Delegate cb_getCornerRadius;
#pragma warning disable 0169
		/// <summary>
		/// Float property mirroring the value passed to Builder.SetCornerRadius. It is read from
		/// Java each time.
		/// </summary>
		public virtual unsafe float CornerRadius {
			[Register ("getCornerRadius", "()F", "GetGetCornerRadiusHandler")]
			get {
				// Lookup key for the float-returning getter.
				const string __id = "getCornerRadius.()F";
				try {
					// Gets the float with no reference handling, which is why the finally block is
					// empty.
					var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector with the float-returning marshal shape, PP_F.
		/// </summary>
		static Delegate GetGetCornerRadiusHandler ()
		{
			if (cb_getCornerRadius == null)
				cb_getCornerRadius = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_F (n_GetCornerRadius));
			return cb_getCornerRadius;
		}

		/// <summary>
		/// Java-side entry for overrides of CornerRadius.
		/// </summary>
		static float n_GetCornerRadius (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed value as a JNI float.
			return __this.CornerRadius;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getDismissAnimation.
		/// </summary>
		static Delegate cb_getDismissAnimation;
#pragma warning disable 0169
		/// <summary>
		/// Returns the Java enum object wrapped as MessageSettingsMessageAnimation, or null when
		/// Java returns null.
		/// </summary>
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation DismissAnimation {
			[Register ("getDismissAnimation", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;", "GetGetDismissAnimationHandler")]
			get {
				// The return type in the key must match the nested MessageAnimation type exactly.
				const string __id = "getDismissAnimation.()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;";
				try {
					// Invokes the getter and gets a local reference to the enum object.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the enum reference and takes ownership of it, so it is not leaked.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector. PP_L: no parameters, object reference out.
		/// </summary>
		static Delegate GetGetDismissAnimationHandler ()
		{
			if (cb_getDismissAnimation == null)
				cb_getDismissAnimation = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDismissAnimation));
			return cb_getDismissAnimation;
		}

		/// <summary>
		/// Entry for Java calls when a managed subclass overrides DismissAnimation.
		/// </summary>
		static IntPtr n_GetDismissAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed wrapper into a new local reference for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.DismissAnimation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getDisplayAnimation.
		/// </summary>
		static Delegate cb_getDisplayAnimation;
#pragma warning disable 0169
		/// <summary>
		/// Same type as DismissAnimation, read from a separate Java getter.
		/// </summary>
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation DisplayAnimation {
			[Register ("getDisplayAnimation", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;", "GetGetDisplayAnimationHandler")]
			get {
				// Key for the display-animation getter.
				const string __id = "getDisplayAnimation.()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;";
				try {
					// Calls the no-argument Java getter.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the result and takes ownership of the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazy connector creation for getDisplayAnimation.
		/// </summary>
		static Delegate GetGetDisplayAnimationHandler ()
		{
			if (cb_getDisplayAnimation == null)
				cb_getDisplayAnimation = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDisplayAnimation));
			return cb_getDisplayAnimation;
		}

		/// <summary>
		/// Java-to-managed entry for overrides of DisplayAnimation.
		/// </summary>
		static IntPtr n_GetDisplayAnimation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a local reference to the overriding result, or null.
			return JNIEnv.ToLocalJniHandle (__this.DisplayAnimation);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getGestures.
		/// </summary>
		static Delegate cb_getGestures;
#pragma warning disable 0169
		/// <summary>
		/// Exposes the Java Map of gesture objects to strings as an IDictionary.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> Gestures {
			[Register ("getGestures", "()Ljava/util/Map;", "GetGetGesturesHandler")]
			get {
				// The key's return type is the raw java.util.Map, because JNI signatures carry no
				// generics.
				const string __id = "getGestures.()Ljava/util/Map;";
				try {
					// Invokes getGestures and receives a Map local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle with TransferLocalRef wraps the Java map, takes ownership of
					// the reference, and gives null for a null map.
					return global::Android.Runtime.JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector for getGestures with the PP_L shape.
		/// </summary>
		static Delegate GetGetGesturesHandler ()
		{
			if (cb_getGestures == null)
				cb_getGestures = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetGestures));
			return cb_getGestures;
		}

		/// <summary>
		/// Called by Java when a managed subclass overrides Gestures.
		/// </summary>
		static IntPtr n_GetGestures (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary to a java.util.Map local reference that the Java
			// caller receives.
			return global::Android.Runtime.JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.ToLocalJniHandle (__this.Gestures);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getHeight.
		/// </summary>
		static Delegate cb_getHeight;
#pragma warning disable 0169
		/// <summary>
		/// Int property read from the Java getter each time it is accessed.
		/// </summary>
		public virtual unsafe int Height {
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				// "()I" means no parameters and a Java int result.
				const string __id = "getHeight.()I";
				try {
					// Returns the Java int directly, with no conversion.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector. PP_I: env, this, int out.
		/// </summary>
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHeight));
			return cb_getHeight;
		}

		/// <summary>
		/// Java-side entry for overrides of Height. It returns a primitive, so no reference is
		/// created.
		/// </summary>
		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the managed int back unchanged.
			return __this.Height;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getHorizontalAlign.
		/// </summary>
		static Delegate cb_getHorizontalAlign;
#pragma warning disable 0169
		/// <summary>
		/// Returns the horizontal MessageAlignment wrapper, or null when Java returns null.
		/// </summary>
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment HorizontalAlign {
			[Register ("getHorizontalAlign", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;", "GetGetHorizontalAlignHandler")]
			get {
				// Key for the horizontal alignment getter.
				const string __id = "getHorizontalAlign.()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;";
				try {
					// Calls the Java getter with no arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned alignment and takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector creation for getHorizontalAlign.
		/// </summary>
		static Delegate GetGetHorizontalAlignHandler ()
		{
			if (cb_getHorizontalAlign == null)
				cb_getHorizontalAlign = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetHorizontalAlign));
			return cb_getHorizontalAlign;
		}

		/// <summary>
		/// Java-to-managed entry for overrides of HorizontalAlign.
		/// </summary>
		static IntPtr n_GetHorizontalAlign (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's alignment as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.HorizontalAlign);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getHorizontalInset.
		/// </summary>
		static Delegate cb_getHorizontalInset;
#pragma warning disable 0169
		/// <summary>
		/// Int inset read live from Java.
		/// </summary>
		public virtual unsafe int HorizontalInset {
			[Register ("getHorizontalInset", "()I", "GetGetHorizontalInsetHandler")]
			get {
				// Lookup key for the int-returning inset getter.
				const string __id = "getHorizontalInset.()I";
				try {
					// Primitive result, so nothing needs to be released afterwards.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector with the int-returning shape, PP_I.
		/// </summary>
		static Delegate GetGetHorizontalInsetHandler ()
		{
			if (cb_getHorizontalInset == null)
				cb_getHorizontalInset = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHorizontalInset));
			return cb_getHorizontalInset;
		}

		/// <summary>
		/// Handles Java calls to getHorizontalInset when the managed property is overridden.
		/// </summary>
		static int n_GetHorizontalInset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed value as a JNI int.
			return __this.HorizontalInset;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getParent.
		/// </summary>
		static Delegate cb_getParent;
#pragma warning disable 0169
		/// <summary>
		/// Returns the parent object as a plain Java.Lang.Object. Its type matches the parameter
		/// that the Builder constructor takes.
		/// </summary>
		public virtual unsafe global::Java.Lang.Object Parent {
			[Register ("getParent", "()Ljava/lang/Object;", "GetGetParentHandler")]
			get {
				// "()Ljava/lang/Object;" means the getter returns an untyped Java object.
				const string __id = "getParent.()Ljava/lang/Object;";
				try {
					// Invokes getParent and receives a local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the reference as Java.Lang.Object and takes ownership. Callers must
					// cast if they expect a more specific wrapper.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the connector for getParent.
		/// </summary>
		static Delegate GetGetParentHandler ()
		{
			if (cb_getParent == null)
				cb_getParent = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetParent));
			return cb_getParent;
		}

		/// <summary>
		/// Java-side entry for overrides of Parent.
		/// </summary>
		static IntPtr n_GetParent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed parent into a local reference, or null, for Java.
			return JNIEnv.ToLocalJniHandle (__this.Parent);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getUITakeover, named after the Java getter's exact casing.
		/// </summary>
		static Delegate cb_getUITakeover;
#pragma warning disable 0169
		/// <summary>
		/// Boolean property read from Java on each access.
		/// </summary>
		public virtual unsafe bool UITakeover {
			[Register ("getUITakeover", "()Z", "GetGetUITakeoverHandler")]
			get {
				// "()Z" means no parameters and a Java boolean result.
				const string __id = "getUITakeover.()Z";
				try {
					// The boolean invoke helper returns a .NET bool directly, so no reference is
					// involved.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector. PP_Z: env, this, boolean out.
		/// </summary>
		static Delegate GetGetUITakeoverHandler ()
		{
			if (cb_getUITakeover == null)
				cb_getUITakeover = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_GetUITakeover));
			return cb_getUITakeover;
		}

		/// <summary>
		/// Entry for Java calls when a managed subclass overrides UITakeover.
		/// </summary>
		static bool n_GetUITakeover (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool is marshaled back to Java as a jboolean.
			return __this.UITakeover;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getVerticalAlign.
		/// </summary>
		static Delegate cb_getVerticalAlign;
#pragma warning disable 0169
		/// <summary>
		/// Vertical counterpart of HorizontalAlign, returning a MessageAlignment wrapper or null.
		/// </summary>
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment VerticalAlign {
			[Register ("getVerticalAlign", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;", "GetGetVerticalAlignHandler")]
			get {
				// Key for the vertical alignment getter.
				const string __id = "getVerticalAlign.()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;";
				try {
					// Calls the no-argument Java getter.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the alignment and takes ownership of the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector creation for getVerticalAlign.
		/// </summary>
		static Delegate GetGetVerticalAlignHandler ()
		{
			if (cb_getVerticalAlign == null)
				cb_getVerticalAlign = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetVerticalAlign));
			return cb_getVerticalAlign;
		}

		/// <summary>
		/// Java-to-managed entry for overrides of VerticalAlign.
		/// </summary>
		static IntPtr n_GetVerticalAlign (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands the override's result to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.VerticalAlign);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getVerticalInset.
		/// </summary>
		static Delegate cb_getVerticalInset;
#pragma warning disable 0169
		/// <summary>
		/// Int inset read live from Java, like HorizontalInset.
		/// </summary>
		public virtual unsafe int VerticalInset {
			[Register ("getVerticalInset", "()I", "GetGetVerticalInsetHandler")]
			get {
				// Lookup key for the vertical inset getter.
				const string __id = "getVerticalInset.()I";
				try {
					// Returns the Java int directly.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the int-returning connector for getVerticalInset.
		/// </summary>
		static Delegate GetGetVerticalInsetHandler ()
		{
			if (cb_getVerticalInset == null)
				cb_getVerticalInset = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetVerticalInset));
			return cb_getVerticalInset;
		}

		/// <summary>
		/// Handles Java calls for overrides of VerticalInset.
		/// </summary>
		static int n_GetVerticalInset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed int unchanged.
			return __this.VerticalInset;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached connector for getWidth, the last getter.
		/// </summary>
		static Delegate cb_getWidth;
#pragma warning disable 0169
		/// <summary>
		/// Int width read from the Java getter each time it is accessed.
		/// </summary>
		public virtual unsafe int Width {
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				// "()I" means no parameters and an int result.
				const string __id = "getWidth.()I";
				try {
					// Primitive result, so the finally block has nothing to clean up.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Creates the connector for getWidth with the PP_I shape.
		/// </summary>
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetWidth));
			return cb_getWidth;
		}

		/// <summary>
		/// Java-side entry for overrides of Width.
		/// </summary>
		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AEPMessageSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the managed width back to Java as a JNI int.
			return __this.Width;
		}
#pragma warning restore 0169

	}
}
