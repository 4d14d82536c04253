/*
 * Represents on the managed side the Java exception for a message instance that could not be
 * created. It can either wrap an existing Java exception object or build a new one with a message
 * through JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{

	/// <summary>
	/// <para>Exception type that informs the client that a message instance could not be created.</para>
	/// </summary>
	/// <java-name>com/adobe/marketing/mobile/services/ui/MessageCreationException</java-name>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/ui/MessageCreationException", DoNotGenerateAcw=true)]
	public class MessageCreationException : global::Java.Lang.Exception {

		/// <summary>
		/// Shared peer metadata for the Java exception class. class_ref and ThresholdClass both
		/// return its class handle, and new hides the base class's class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/MessageCreationException", typeof (MessageCreationException));

		internal static new IntPtr class_ref {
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
			get {
				return _members.JniPeerType.PeerReference.Handle;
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
		/// Wraps an existing Java exception handle; transfer decides whether this wrapper takes
		/// over the reference.
		/// </summary>
		protected MessageCreationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MessageCreationException (string? message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists, so creating a second one
			// is skipped.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_message = JNIEnv.NewString (message);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				// StartCreateInstance receives GetType(), the actual managed type, which may be a
				// subclass. SetHandle takes over the new local reference, and FinishCreateInstance
				// then runs the String constructor with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// The Java message string is released whether construction succeeds or throws.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}
	}
}
