/*
 * Wraps a Java data object so managed code can build one from a string, or from an identifier, a
 * Java date and a string, and then read those three values back. Each constructor creates the Java
 * object through the shared _members lookup and binds this managed instance to it. Each property
 * getter then calls the matching Java getter on that handle and converts the returned local
 * reference into a .NET string or date wrapper. Every getter needs a bound Java handle, which only
 * the constructors supply.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services {

	/// <summary>
	///  A data object for Data Services provided by the Mobile Core library.
	/// </summary>
	/// <remarks>
	///  <para> A data object for Data Services provided by the Mobile Core library.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DataEntity", DoNotGenerateAcw=true)]
	public sealed partial class DataEntity : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the _members lookup so other wrappers can
		/// refer to this class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and the editor; hands the base class the member lookup that
		/// every call in this class goes through.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and which managed
		/// type this wrapper stands for.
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
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		internal DataEntity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='DataEntity']/constructor[@name='DataEntity' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe DataEntity (string? data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object is bound, so a second one must not
			// be created.
			if (Handle != IntPtr.Zero)
				return;

			// A null data gives a zero handle, which Java receives as null; the local reference is
			// freed in finally even if construction throws.
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				// Start allocates the Java object and returns its local reference; SetHandle
				// adopts that reference before FinishCreateInstance runs the Java constructor, so
				// the managed peer is already bound while Java code runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Freed on both the success path and the exception path, so repeated construction
				// does not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='DataEntity']/constructor[@name='DataEntity' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date'] and parameter[3][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;)V", "")]
		public unsafe DataEntity (string? uniqueIdentifier, global::Java.Util.Date? timestamp, string? data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become local references that the finally block releases; a null string
			// becomes a null Java argument.
			IntPtr native_uniqueIdentifier = JNIEnv.NewString (uniqueIdentifier);
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_uniqueIdentifier);
				// A null timestamp is passed as a zero handle, so Java gets null rather than an
				// error here.
				__args [1] = new JniArgumentValue ((timestamp == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timestamp).Handle);
				__args [2] = new JniArgumentValue (native_data);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_uniqueIdentifier);
				JNIEnv.DeleteLocalRef (native_data);
				// Keeps the managed date wrapper reachable until after the Java call, so its
				// handle, which was read raw above, stays valid throughout.
				GC.KeepAlive (timestamp);
			}
		}

		public unsafe string? Data {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='DataEntity']/method[@name='getData' and count(parameter)=0]"
			[Register ("getData", "()Ljava/lang/String;", "")]
			get {
				try {
					// Calls the Java getter on this object's handle; GetString turns the returned
					// reference into a .NET string, releases it, and yields null for a null Java
					// result.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getData.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Java.Util.Date? Timestamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='DataEntity']/method[@name='getTimestamp' and count(parameter)=0]"
			[Register ("getTimestamp", "()Ljava/util/Date;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getTimestamp.()Ljava/util/Date;", this, null);
					// GetObject wraps the returned reference as a date object and takes over the
					// local reference; a null result gives null.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? UniqueIdentifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services']/class[@name='DataEntity']/method[@name='getUniqueIdentifier' and count(parameter)=0]"
			[Register ("getUniqueIdentifier", "()Ljava/lang/String;", "")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getUniqueIdentifier.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// One lookup per class, keyed by the Java class name; methods are found through it by the
		/// signature strings above, so a signature that does not match the Java class fails when
		/// that member is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/DataEntity", typeof (DataEntity));
	}
}
