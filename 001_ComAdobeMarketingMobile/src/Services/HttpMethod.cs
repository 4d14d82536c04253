/*
 * Exposes a Java enum of HTTP request methods to managed code. Two static properties read the GET
 * and POST constants from the Java class, ValueOf looks a constant up by name, and Values lists
 * all of the constants. Every member goes through the static _members lookup. Every returned Java
 * reference is wrapped with GetObject or GetArray, which take over the local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services {

	/// <summary>
	///  The HTTP request methods with semantics defined by RFC 2616
	/// </summary>
	/// <remarks>
	///  <para> The HTTP request methods with semantics defined by RFC 2616</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/HttpMethod", DoNotGenerateAcw=true)]
	public sealed partial class HttpMethod : global::Java.Lang.Enum {

		/// <summary>
		/// Reads the Java static field on every access instead of caching it; the null-forgiving
		/// operator relies on a Java enum constant never being null.
		/// </summary>
		[Register ("GET")]
		public static global::Com.Adobe.Marketing.Mobile.Services.HttpMethod Get {
			get {
				global::Com.Adobe.Marketing.Mobile.Services.HttpMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.HttpMethod> (_members.StaticFields.GetObjectValue ("GET.Lcom/adobe/marketing/mobile/services/HttpMethod;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// Same pattern as Get, applied to the POST constant.
		/// </summary>
		[Register ("POST")]
		public static global::Com.Adobe.Marketing.Mobile.Services.HttpMethod Post {
			get {
				global::Com.Adobe.Marketing.Mobile.Services.HttpMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.HttpMethod> (_members.StaticFields.GetObjectValue ("POST.Lcom/adobe/marketing/mobile/services/HttpMethod;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// JNI handle of the Java enum class; new hides the Java.Lang.Enum member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this enum's member lookup rather than the one for Java.Lang.Enum.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle here, and the managed type below, to the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java constant that a call has returned.
		/// </summary>
		internal HttpMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='HttpMethod']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/HttpMethod;", "")]
		public static unsafe global::Com.Adobe.Marketing.Mobile.Services.HttpMethod? ValueOf (string? name)
		{
			// The name must equal a Java constant name exactly, such as "POST", as Java enum
			// valueOf requires. An unknown name surfaces the Java exception rather than returning
			// null. The string's local reference is freed in finally.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/HttpMethod;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.HttpMethod> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='HttpMethod']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/adobe/marketing/mobile/services/HttpMethod;", "")]
		public static unsafe global::Com.Adobe.Marketing.Mobile.Services.HttpMethod?[]? Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/adobe/marketing/mobile/services/HttpMethod;", null);
				// Converts the Java array into a new managed array of wrappers, kept in the Java
				// declaration order.
				return (global::Com.Adobe.Marketing.Mobile.Services.HttpMethod?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Adobe.Marketing.Mobile.Services.HttpMethod));
			} finally {
			}
		}

		/// <summary>
		/// Separate lookup keyed by this enum's Java class name; every member above resolves
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/HttpMethod", typeof (HttpMethod));
	}
}
