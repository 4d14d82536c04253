/*
 * Lets managed code drive a Java object that implements the message-settings builder interface
 * through JNI, and lets Java call back into a managed implementation of the same interface. On the
 * managed-to-Java path, each builder method looks up its Java method ID once against the object's
 * runtime class, packs its argument into a JValue, calls the method and wraps the returned local
 * reference as a managed builder. On the Java-to-managed path, the static n_* callbacks, reached
 * through the lazily created delegates returned by the Get*Handler methods, resolve the managed
 * peer, convert the arguments, call the interface method and return a new local JNI handle. The
 * constructor must run before any builder call, because every method ID lookup uses the class_ref
 * global reference it creates, and Dispose releases that reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/interface[@name='MessageSettings.MessageSettingsBuilder']"
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder", DoNotGenerateAcw=true)]
	internal class IMessageSettingsMessageSettingsBuilderInvoker : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder {

		/// <summary>
		/// Class reference of the builder interface itself, taken from the shared _members table;
		/// Validate checks incoming handles against it, whereas class_ref below holds the concrete
		/// runtime class of one wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime the static member table, so any lookups it does for this peer are
		/// keyed on the builder interface's JNI name.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Overrides the base class value with this instance's own runtime class, which is
		/// class_ref rather than the interface class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type recorded in _members, which is this invoker type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, set in the constructor and
		/// cleared in Dispose; every id_* lookup below depends on it being non-zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Wraps a raw handle as the managed builder interface; transfer decides whether the
		/// wrapper takes over the caller's JNI reference or leaves it with the caller.
		/// </summary>
		public static new global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, before the base constructor sees the handle, so
		/// a Java object that does not implement the builder interface is rejected before any
		/// wrapper state is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The message names both the object's actual Java class and the expected interface,
			// for example a plain java.lang.Object handle would report its own class name against
			// the builder type.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.adobe.marketing.mobile.services.ui.MessageSettings.MessageSettingsBuilder"));
			return handle;
		}

		/// <summary>
		/// Frees the global class reference before the base disposal releases the object handle
		/// itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete means a second Dispose finds IntPtr.Zero and skips the
			// delete, so the same global reference is never freed twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle passes through Validate first; an InvalidCastException there means no wrapper
		/// is created at all.
		/// </summary>
		public IMessageSettingsMessageSettingsBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Uses the base-assigned Handle, so the object's class is read only after the base
			// constructor has taken ownership according to transfer.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promotes the class to a global reference because a local reference would not stay
			// valid past the current native frame, yet the cached method IDs are looked up against
			// it on later calls.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists, and freeing it
			// keeps the JNI local table from growing.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for Java-side calls to build, shared by all instances since it is
		/// static.
		/// </summary>
		static Delegate cb_build;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request and returns the same one afterwards; the cast
		/// fixes the native shape as two pointers in and one object reference out.
		/// </summary>
		static Delegate GetBuildHandler ()
		{
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Entry point when Java calls build on a managed implementation: the peer is looked up
		/// without taking ownership of the caller's reference, and the built settings object is
		/// returned as a fresh local handle that Java then owns.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the build method ID; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_build;
		/// <summary>
		/// Ends a configuration chain by asking the Java builder for its settings object, which
		/// comes back wrapped as the managed settings interface.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings Build ()
		{
			// Looks the ID up only on the first call for this instance; later calls reuse it, so
			// the class_ref set in the constructor must still be live.
			if (id_build == IntPtr.Zero)
				id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings;");
			// TransferLocalRef hands the returned local reference to the wrapper, which takes
			// charge of releasing it, so no explicit DeleteLocalRef follows here.
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettings> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setBackdropColor.
		/// </summary>
		static Delegate cb_setBackdropColor_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate; the PPL_L shape means one object reference argument and an
		/// object reference result.
		/// </summary>
		static Delegate GetSetBackdropColor_Ljava_lang_String_Handler ()
		{
			if (cb_setBackdropColor_Ljava_lang_String_ == null)
				cb_setBackdropColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetBackdropColor_Ljava_lang_String_);
			return cb_setBackdropColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives the color as a Java string handle and returns the resulting builder to Java as
		/// a new local handle.
		/// </summary>
		static IntPtr n_SetBackdropColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer copies the string's contents without freeing Java's reference, since
			// the caller still owns it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBackdropColor (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_setBackdropColor_Ljava_lang_String_;
		/// <summary>
		/// Passes the color text through unchanged; any format rules for it are enforced by the
		/// Java implementation, not here.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetBackdropColor (string p0)
		{
			if (id_setBackdropColor_Ljava_lang_String_ == IntPtr.Zero)
				id_setBackdropColor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setBackdropColor", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			// Creates a Java string from the managed text; this local reference is owned by this
			// method and freed below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// One JValue slot on the stack holds the single argument; it lives only for this call,
			// which is all CallObjectMethod needs.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// The call finishes and its result is wrapped before the argument string is released,
			// so the Java method never sees a freed reference.
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setBackdropColor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Releasing the temporary string here keeps repeated builder calls from piling up
			// local references.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setBackdropOpacity.
		/// </summary>
		static Delegate cb_setBackdropOpacity_F;
#pragma warning disable 0169
		/// <summary>
		/// The PPF_L shape carries the opacity as a raw float, so no reference conversion is needed
		/// on this path.
		/// </summary>
		static Delegate GetSetBackdropOpacity_FHandler ()
		{
			if (cb_setBackdropOpacity_F == null)
				cb_setBackdropOpacity_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_L) n_SetBackdropOpacity_F);
			return cb_setBackdropOpacity_F;
		}

		/// <summary>
		/// The float arrives by value from Java and goes straight into the managed interface call.
		/// </summary>
		static IntPtr n_SetBackdropOpacity_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetBackdropOpacity (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setBackdropOpacity on this instance's class.
		/// </summary>
		IntPtr id_setBackdropOpacity_F;
		/// <summary>
		/// Forwards the opacity as a JNI float, matching the F in the signature below; no range
		/// check is made on the managed side.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetBackdropOpacity (float p0)
		{
			if (id_setBackdropOpacity_F == IntPtr.Zero)
				id_setBackdropOpacity_F = JNIEnv.GetMethodID (class_ref, "setBackdropOpacity", "(F)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			// Primitive arguments need no local reference, so unlike SetBackdropColor there is
			// nothing to free after the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setBackdropOpacity_F, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setCornerRadius.
		/// </summary>
		static Delegate cb_setCornerRadius_F;
#pragma warning disable 0169
		/// <summary>
		/// Same float-in, reference-out delegate shape as the opacity handler.
		/// </summary>
		static Delegate GetSetCornerRadius_FHandler ()
		{
			if (cb_setCornerRadius_F == null)
				cb_setCornerRadius_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_L) n_SetCornerRadius_F);
			return cb_setCornerRadius_F;
		}

		/// <summary>
		/// Passes the radius through unchanged and returns the builder as a new local handle.
		/// </summary>
		static IntPtr n_SetCornerRadius_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCornerRadius (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setCornerRadius.
		/// </summary>
		IntPtr id_setCornerRadius_F;
		/// <summary>
		/// Sends the radius as a Java float; for example 12.5f is passed as-is, and the Java side
		/// returns the builder to continue the chain.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetCornerRadius (float p0)
		{
			if (id_setCornerRadius_F == IntPtr.Zero)
				id_setCornerRadius_F = JNIEnv.GetMethodID (class_ref, "setCornerRadius", "(F)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setCornerRadius_F, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setDismissAnimation.
		/// </summary>
		static Delegate cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
#pragma warning disable 0169
		/// <summary>
		/// Object-argument shape, since the animation is a Java object rather than a primitive.
		/// </summary>
		static Delegate GetSetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler ()
		{
			if (cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ == null)
				cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_);
			return cb_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
		}

		/// <summary>
		/// Converts the animation handle to its managed wrapper without taking over Java's
		/// reference, then forwards it.
		/// </summary>
		static IntPtr n_SetDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDismissAnimation (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setDismissAnimation.
		/// </summary>
		IntPtr id_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
		/// <summary>
		/// Accepts the managed wrapper of the Java animation value and passes its underlying
		/// handle.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetDismissAnimation (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation p0)
		{
			if (id_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ == IntPtr.Zero)
				id_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ = JNIEnv.GetMethodID (class_ref, "setDismissAnimation", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			// A null animation becomes a zero handle, which JNI passes to Java as null; no local
			// reference is created, so none is freed afterwards.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setDismissAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setDisplayAnimation.
		/// </summary>
		static Delegate cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
#pragma warning disable 0169
		/// <summary>
		/// Same object-in, object-out delegate shape as the dismiss-animation handler.
		/// </summary>
		static Delegate GetSetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_Handler ()
		{
			if (cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ == null)
				cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_);
			return cb_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
		}

		/// <summary>
		/// Mirrors the dismiss-animation callback but forwards to SetDisplayAnimation.
		/// </summary>
		static IntPtr n_SetDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDisplayAnimation (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setDisplayAnimation.
		/// </summary>
		IntPtr id_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_;
		/// <summary>
		/// Same marshalling as SetDismissAnimation; only the Java method name differs, so the two
		/// IDs are cached separately.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetDisplayAnimation (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAnimation p0)
		{
			if (id_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ == IntPtr.Zero)
				id_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_ = JNIEnv.GetMethodID (class_ref, "setDisplayAnimation", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			// The wrapper's existing handle is borrowed, not copied, so the managed animation
			// object must stay undisposed until this call returns.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setDisplayAnimation_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAnimation_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setGestures.
		/// </summary>
		static Delegate cb_setGestures_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// The map arrives as a single object reference, hence the PPL_L shape.
		/// </summary>
		static Delegate GetSetGestures_Ljava_util_Map_Handler ()
		{
			if (cb_setGestures_Ljava_util_Map_ == null)
				cb_setGestures_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetGestures_Ljava_util_Map_);
			return cb_setGestures_Ljava_util_Map_;
		}

		/// <summary>
		/// Converts the incoming Java map into a managed dictionary view before calling the managed
		/// implementation.
		/// </summary>
		static IntPtr n_SetGestures_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the Java map owned by its caller; the managed dictionary only
			// wraps that handle for the duration of the call.
			global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> p0 = global::Android.Runtime.JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetGestures (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setGestures; the signature takes a raw java.util.Map, so key and
		/// value types are not checked by JNI.
		/// </summary>
		IntPtr id_setGestures_Ljava_util_Map_;
		/// <summary>
		/// Maps each gesture value to a string and hands the whole dictionary to Java in one call.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetGestures (global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> p0)
		{
			if (id_setGestures_Ljava_util_Map_ == IntPtr.Zero)
				id_setGestures_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setGestures", "(Ljava/util/Map;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			// Produces a local reference to a Java map for the dictionary; this reference belongs
			// to this method and is released after the call.
			IntPtr native_p0 = JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setGestures_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed only after the Java call and the wrapping of its result are both done, so the
			// map stays valid while Java reads it.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setHeight.
		/// </summary>
		static Delegate cb_setHeight_I;
#pragma warning disable 0169
		/// <summary>
		/// The PPI_L shape carries the height as a raw int.
		/// </summary>
		static Delegate GetSetHeight_IHandler ()
		{
			if (cb_setHeight_I == null)
				cb_setHeight_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetHeight_I);
			return cb_setHeight_I;
		}

		/// <summary>
		/// Forwards the int unchanged and returns the builder to Java as a new local handle.
		/// </summary>
		static IntPtr n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHeight (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setHeight.
		/// </summary>
		IntPtr id_setHeight_I;
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHeight (int p0)
		{
			if (id_setHeight_I == IntPtr.Zero)
				id_setHeight_I = JNIEnv.GetMethodID (class_ref, "setHeight", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			// A stack slot suffices because the int is copied by value into the JNI call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setHeight_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setHorizontalAlign.
		/// </summary>
		static Delegate cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
#pragma warning disable 0169
		/// <summary>
		/// Object-argument shape, since the alignment is a Java object.
		/// </summary>
		static Delegate GetSetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler ()
		{
			if (cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ == null)
				cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_);
			return cb_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
		}

		/// <summary>
		/// Wraps the alignment handle without taking ownership and forwards it to the managed
		/// implementation.
		/// </summary>
		static IntPtr n_SetHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetHorizontalAlign (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setHorizontalAlign; it is separate from the vertical one even
		/// though both take the same alignment type.
		/// </summary>
		IntPtr id_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
		/// <summary>
		/// Sends the alignment's Java handle so the horizontal placement is set on the Java
		/// builder.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHorizontalAlign (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment p0)
		{
			if (id_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ == IntPtr.Zero)
				id_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ = JNIEnv.GetMethodID (class_ref, "setHorizontalAlign", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			// Null maps to a Java null reference rather than throwing on the managed side.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setHorizontalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setHorizontalInset.
		/// </summary>
		static Delegate cb_setHorizontalInset_I;
#pragma warning disable 0169
		/// <summary>
		/// Int-argument delegate shape, like the height and width handlers.
		/// </summary>
		static Delegate GetSetHorizontalInset_IHandler ()
		{
			if (cb_setHorizontalInset_I == null)
				cb_setHorizontalInset_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetHorizontalInset_I);
			return cb_setHorizontalInset_I;
		}

		/// <summary>
		/// Forwards the horizontal inset unchanged to the managed implementation.
		/// </summary>
		static IntPtr n_SetHorizontalInset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHorizontalInset (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setHorizontalInset.
		/// </summary>
		IntPtr id_setHorizontalInset_I;
		/// <summary>
		/// Passes the inset as a Java int; negative values are forwarded as well, since nothing
		/// here checks the sign.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetHorizontalInset (int p0)
		{
			if (id_setHorizontalInset_I == IntPtr.Zero)
				id_setHorizontalInset_I = JNIEnv.GetMethodID (class_ref, "setHorizontalInset", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setHorizontalInset_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setUiTakeover.
		/// </summary>
		static Delegate cb_setUiTakeover_Z;
#pragma warning disable 0169
		/// <summary>
		/// The PPZ_L shape carries a JNI boolean argument.
		/// </summary>
		static Delegate GetSetUiTakeover_ZHandler ()
		{
			if (cb_setUiTakeover_Z == null)
				cb_setUiTakeover_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetUiTakeover_Z);
			return cb_setUiTakeover_Z;
		}

		/// <summary>
		/// Receives the flag already converted to a managed bool and forwards it.
		/// </summary>
		static IntPtr n_SetUiTakeover_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetUiTakeover (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setUiTakeover.
		/// </summary>
		IntPtr id_setUiTakeover_Z;
		/// <summary>
		/// Sends the flag as a Java boolean, matching the Z in the signature below.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetUiTakeover (bool p0)
		{
			if (id_setUiTakeover_Z == IntPtr.Zero)
				id_setUiTakeover_Z = JNIEnv.GetMethodID (class_ref, "setUiTakeover", "(Z)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setUiTakeover_Z, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setVerticalAlign.
		/// </summary>
		static Delegate cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
#pragma warning disable 0169
		/// <summary>
		/// Object-argument shape, shared with the horizontal alignment handler.
		/// </summary>
		static Delegate GetSetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_Handler ()
		{
			if (cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ == null)
				cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_);
			return cb_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
		}

		/// <summary>
		/// Converts the alignment handle to its managed wrapper without taking ownership, then
		/// forwards it.
		/// </summary>
		static IntPtr n_SetVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetVerticalAlign (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setVerticalAlign.
		/// </summary>
		IntPtr id_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_;
		/// <summary>
		/// Same marshalling as SetHorizontalAlign, targeting the vertical setter instead.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetVerticalAlign (global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageAlignment p0)
		{
			if (id_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ == IntPtr.Zero)
				id_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_ = JNIEnv.GetMethodID (class_ref, "setVerticalAlign", "(Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			// The borrowed handle is used directly, so nothing is released after the call.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setVerticalAlign_Lcom_adobe_marketing_mobile_services_ui_MessageSettings_MessageAlignment_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setVerticalInset.
		/// </summary>
		static Delegate cb_setVerticalInset_I;
#pragma warning disable 0169
		/// <summary>
		/// Int-argument delegate shape for the vertical inset.
		/// </summary>
		static Delegate GetSetVerticalInset_IHandler ()
		{
			if (cb_setVerticalInset_I == null)
				cb_setVerticalInset_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetVerticalInset_I);
			return cb_setVerticalInset_I;
		}

		/// <summary>
		/// Forwards the vertical inset unchanged and returns the builder as a new local handle.
		/// </summary>
		static IntPtr n_SetVerticalInset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetVerticalInset (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setVerticalInset.
		/// </summary>
		IntPtr id_setVerticalInset_I;
		/// <summary>
		/// Passes the vertical inset as a Java int with no managed-side checks.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetVerticalInset (int p0)
		{
			if (id_setVerticalInset_I == IntPtr.Zero)
				id_setVerticalInset_I = JNIEnv.GetMethodID (class_ref, "setVerticalInset", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setVerticalInset_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static delegate cache for Java-side calls to setWidth.
		/// </summary>
		static Delegate cb_setWidth_I;
#pragma warning disable 0169
		/// <summary>
		/// Int-argument delegate shape, created once and reused.
		/// </summary>
		static Delegate GetSetWidth_IHandler ()
		{
			if (cb_setWidth_I == null)
				cb_setWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetWidth_I);
			return cb_setWidth_I;
		}

		/// <summary>
		/// Forwards the width to the managed implementation and returns its builder to Java.
		/// </summary>
		static IntPtr n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetWidth (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for setWidth.
		/// </summary>
		IntPtr id_setWidth_I;
		/// <summary>
		/// On a first call such as SetWidth(300) the ID is looked up, 300 goes into the single
		/// JValue slot, and the returned builder reference is wrapped; a second call on the same
		/// instance skips the lookup.
		/// </summary>
		public unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder SetWidth (int p0)
		{
			if (id_setWidth_I == IntPtr.Zero)
				id_setWidth_I = JNIEnv.GetMethodID (class_ref, "setWidth", "(I)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IMessageSettingsMessageSettingsBuilder> (JNIEnv.CallObjectMethod  (Handle, id_setWidth_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static peer-member table keyed on the builder interface's JNI name; java_class_ref and
		/// the two overridden peer properties above all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageSettingsBuilder", typeof (IMessageSettingsMessageSettingsBuilderInvoker));
	}
}
