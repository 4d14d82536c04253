/*
 * Wraps a Java alert-settings object so managed code can read its title, message and the texts of
 * its positive and negative buttons, and can create one through the static Build call. Each
 * property getter looks up the matching Java getter by name and signature in the shared _members
 * table and turns the returned Java string into a .NET string. Beside each getter sit a lazily
 * cached delegate and a static n_ callback, which let Java reach an override of that property in a
 * managed subclass. Instances come from Build or from wrapping an existing Java handle; no public
 * constructor is offered.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{
	/// <summary>Contains setting used to display an alert via methods under <c> UIService </c>.</summary>
    /// <since version="1.0.0">
    /// <para tool="javadoc-to-api-doc">Contains setting used to display an alert via methods under <c> UIService </c>.
    ///  </para>
    /// </since>
    [global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/AlertSetting", DoNotGenerateAcw=true)]
    public partial class AlertSetting : global::Java.Lang.Object {
		/// <summary>
		/// One table per type that binds this wrapper to its Java class and caches the method IDs
		/// looked up by name and signature; every getter and Build go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/AlertSetting", typeof (AlertSetting));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same peer table so it always matches
		/// JniPeerMembers.
		/// </summary>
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
			// The class handle and managed type reported here both come from _members, so they
			// agree with the peer table used for every call.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller, as when Build or GetObject hands back a Java
		/// AlertSetting.
		/// </summary>
		protected AlertSetting (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for the Java-to-managed getMessage callback; null until
		/// GetGetMessageHandler first runs.
		/// </summary>
		static global::System.Delegate? cb_getMessage;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Message; builds the marshalling delegate on the first
		/// request and returns the same one afterward.
		/// </summary>
		static global::System.Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
			return cb_getMessage;
		}

		/// <summary>
		/// Entry point when Java calls getMessage on an object whose managed type overrides
		/// Message: finds the existing wrapper for the handle without taking ownership, reads the
		/// property virtually and returns a new Java string reference to the caller.
		/// </summary>
		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AlertSetting']/method[@name='getMessage' and count(parameter)=0]"
		public virtual unsafe string Message {
			[Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				// Key the peer table uses to find and cache the Java method ID; it must match the
				// name and signature in the Register attribute above.
				const string __id = "getMessage.()Ljava/lang/String;";
				try {
					// Calls the Java getter on this object's peer; the method takes no arguments,
					// so null stands in for the argument array.
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef makes GetString release the local reference after copying
					// the text, so repeated reads do not pile up local references.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as for Message, here for the negative button text.
		/// </summary>
		static global::System.Delegate? cb_getNegativeButtonText;
#pragma warning disable 0169
		static global::System.Delegate GetGetNegativeButtonTextHandler ()
		{
			if (cb_getNegativeButtonText == null)
				cb_getNegativeButtonText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNegativeButtonText);
			return cb_getNegativeButtonText;
		}

		static IntPtr n_GetNegativeButtonText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.NegativeButtonText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AlertSetting']/method[@name='getNegativeButtonText' and count(parameter)=0]"
		public virtual unsafe string NegativeButtonText {
			[Register ("getNegativeButtonText", "()Ljava/lang/String;", "GetGetNegativeButtonTextHandler")]
			get {
				const string __id = "getNegativeButtonText.()Ljava/lang/String;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as for Message, here for the positive button text.
		/// </summary>
		static global::System.Delegate? cb_getPositiveButtonText;
#pragma warning disable 0169
		static global::System.Delegate GetGetPositiveButtonTextHandler ()
		{
			if (cb_getPositiveButtonText == null)
				cb_getPositiveButtonText = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPositiveButtonText);
			return cb_getPositiveButtonText;
		}

		static IntPtr n_GetPositiveButtonText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PositiveButtonText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AlertSetting']/method[@name='getPositiveButtonText' and count(parameter)=0]"
		public virtual unsafe string PositiveButtonText {
			[Register ("getPositiveButtonText", "()Ljava/lang/String;", "GetGetPositiveButtonTextHandler")]
			get {
				const string __id = "getPositiveButtonText.()Ljava/lang/String;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as for Message, here for the title.
		/// </summary>
		static global::System.Delegate? cb_getTitle;
#pragma warning disable 0169
		static global::System.Delegate GetGetTitleHandler ()
		{
			if (cb_getTitle == null)
				cb_getTitle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTitle);
			return cb_getTitle;
		}

		static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Title);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AlertSetting']/method[@name='getTitle' and count(parameter)=0]"
		public virtual unsafe string Title {
			[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
			get {
				const string __id = "getTitle.()Ljava/lang/String;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='AlertSetting']/method[@name='build' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("build", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/AlertSetting;", "")]
		public static unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting? Build (string? title, string? message, string? positiveButtonText, string? negativeButtonText)
		{
			// Key for the static factory; the signature takes four strings and returns an
			// AlertSetting, matching the Register attribute.
			const string __id = "build.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/AlertSetting;";
			// Each managed string becomes a Java string local reference before the try, in the
			// order title, message, positive, negative; all four are deleted in finally.
			IntPtr native_title = JNIEnv.NewString (title);
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_positiveButtonText = JNIEnv.NewString (positiveButtonText);
			IntPtr native_negativeButtonText = JNIEnv.NewString (negativeButtonText);
			try {
				// Four JNI argument slots on the stack, filled in the order of the Java parameter
				// list; swapping two slots would swap the texts the alert shows.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_title);
				__args [1] = new JniArgumentValue (native_message);
				__args [2] = new JniArgumentValue (native_positiveButtonText);
				__args [3] = new JniArgumentValue (native_negativeButtonText);
				// Calls the static Java method through the class rather than through an instance.
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned local reference is taken over by the wrapper lookup; a null result
				// from Java gives null here.
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.AlertSetting> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the four string references are released
				// on every path.
				JNIEnv.DeleteLocalRef (native_title);
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_positiveButtonText);
				JNIEnv.DeleteLocalRef (native_negativeButtonText);
			}
		}
	}
}
