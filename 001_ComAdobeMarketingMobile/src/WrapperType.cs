/*
 * Wraps a Java enum with six constants that name the kind of wrapper hosting the library, plus two
 * string properties on each constant and two ways to look a constant up. Each constant property
 * reads its Java static field on access. The instance properties call Java getters on the bound
 * handle. FromString and ValueOf pass a string to a Java static method and wrap whatever constant
 * comes back. All calls go through the single static _members lookup at the end.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile {

	/// <summary>
	///  ACPWrapperType represents the different wrappers around the ACPCore.
	/// </summary>
	/// <remarks>
	///  <para> ACPWrapperType represents the different wrappers around the ACPCore.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/WrapperType", DoNotGenerateAcw=true)]
	public sealed partial class WrapperType : global::Java.Lang.Enum {

		/// <summary>
		/// Every constant property follows this pattern: fetch the static field by its name and
		/// enum signature, wrap the returned local reference with GetObject, and assert non-null,
		/// since a Java enum constant is never null.
		/// </summary>
		[Register ("CORDOVA")]
		public static global::Com.Adobe.Marketing.Mobile.WrapperType Cordova {
			get {
				global::Com.Adobe.Marketing.Mobile.WrapperType __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (_members.StaticFields.GetObjectValue ("CORDOVA.Lcom/adobe/marketing/mobile/WrapperType;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// Same pattern, for the FLUTTER field.
		/// </summary>
		[Register ("FLUTTER")]
		public static global::Com.Adobe.Marketing.Mobile.WrapperType Flutter {
			get {
				global::Com.Adobe.Marketing.Mobile.WrapperType __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (_members.StaticFields.GetObjectValue ("FLUTTER.Lcom/adobe/marketing/mobile/WrapperType;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// NONE is an ordinary constant read the same way; it is a real value, not a null.
		/// </summary>
		[Register ("NONE")]
		public static global::Com.Adobe.Marketing.Mobile.WrapperType None {
			get {
				global::Com.Adobe.Marketing.Mobile.WrapperType __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (_members.StaticFields.GetObjectValue ("NONE.Lcom/adobe/marketing/mobile/WrapperType;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// Same pattern; the Java field name REACT_NATIVE differs in form from the property name.
		/// </summary>
		[Register ("REACT_NATIVE")]
		public static global::Com.Adobe.Marketing.Mobile.WrapperType ReactNative {
			get {
				global::Com.Adobe.Marketing.Mobile.WrapperType __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (_members.StaticFields.GetObjectValue ("REACT_NATIVE.Lcom/adobe/marketing/mobile/WrapperType;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// Same pattern, for the UNITY field.
		/// </summary>
		[Register ("UNITY")]
		public static global::Com.Adobe.Marketing.Mobile.WrapperType Unity {
			get {
				global::Com.Adobe.Marketing.Mobile.WrapperType __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (_members.StaticFields.GetObjectValue ("UNITY.Lcom/adobe/marketing/mobile/WrapperType;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// Same pattern, for the XAMARIN field.
		/// </summary>
		[Register ("XAMARIN")]
		public static global::Com.Adobe.Marketing.Mobile.WrapperType Xamarin {
			get {
				global::Com.Adobe.Marketing.Mobile.WrapperType __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (_members.StaticFields.GetObjectValue ("XAMARIN.Lcom/adobe/marketing/mobile/WrapperType;").Handle, JniHandleOwnership.TransferLocalRef)!;
				return __ret;
			}
		}

		/// <summary>
		/// new hides the Java.Lang.Enum member; this handle is the WrapperType Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class this enum's lookup.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle to the base class, with the managed type given just below.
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
		/// Used when the runtime wraps a constant that Java returns.
		/// </summary>
		internal WrapperType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Calls Java getFriendlyName on this constant; the result is null only if Java returns
		/// null.
		/// </summary>
		public unsafe string? FriendlyName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='WrapperType']/method[@name='getFriendlyName' and count(parameter)=0]"
			[Register ("getFriendlyName", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFriendlyName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Calls Java getWrapperTag on this constant. FromString's parameter shares the tag name,
		/// but its matching rule lives in Java, whereas ValueOf matches constant names.
		/// </summary>
		public unsafe string? WrapperTag {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='WrapperType']/method[@name='getWrapperTag' and count(parameter)=0]"
			[Register ("getWrapperTag", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getWrapperTag.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='WrapperType']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/WrapperType;", "")]
		public static unsafe global::Com.Adobe.Marketing.Mobile.WrapperType? FromString (string? wrapperTag)
		{
			// Passes the string to the Java static method and wraps its result. What happens with
			// an unrecognised or null tag is decided in Java, and the nullable return allows a
			// null. The string's local reference is freed in finally.
			IntPtr native_wrapperTag = JNIEnv.NewString (wrapperTag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_wrapperTag);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromString.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/WrapperType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_wrapperTag);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='WrapperType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/WrapperType;", "")]
		public static unsafe global::Com.Adobe.Marketing.Mobile.WrapperType? ValueOf (string? name)
		{
			// Needs the exact Java constant name, such as "REACT_NATIVE". An unknown name surfaces
			// the Java valueOf exception rather than returning null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/WrapperType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.WrapperType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='WrapperType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/adobe/marketing/mobile/WrapperType;", "")]
		public static unsafe global::Com.Adobe.Marketing.Mobile.WrapperType?[]? Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/adobe/marketing/mobile/WrapperType;", null);
				// Converts the Java array into a new managed array of the constants, in
				// declaration order.
				return (global::Com.Adobe.Marketing.Mobile.WrapperType?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Adobe.Marketing.Mobile.WrapperType));
			} finally {
			}
		}

		/// <summary>
		/// One lookup for this enum's Java class; every field and method above is found through it
		/// by its signature string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/WrapperType", typeof (WrapperType));
	}
}
