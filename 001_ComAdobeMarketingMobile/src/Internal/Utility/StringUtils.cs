/*
 * Static wrappers for Java string helpers. Each method converts its managed argument to a JNI
 * local reference, calls the Java static method by name and signature, and converts the result
 * back. It releases the argument reference in a finally block, so the reference is freed even when
 * the Java call throws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Internal.Utility {
    /// <summary>
    /// Sealed with only an internal constructor, so code outside the assembly can use it only
    /// through its static members.
    /// </summary>
    [Register ("com/adobe/marketing/mobile/internal/utility/StringUtils", DoNotGenerateAcw = true)]
    public sealed class StringUtils : global::Java.Lang.Object {

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/internal/utility/StringUtils", typeof (StringUtils));

        [Register ("CHARSET_UTF_8")]
        public const string CharsetUtf8 = "UTF-8";

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        internal StringUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register ("isNullOrEmpty", "(Ljava/lang/String;)Z", "")]
        public static unsafe bool IsNullOrEmpty (string str)
        {
            // NewString builds a Java string as a local reference that must be deleted, which the
            // finally block does.
            IntPtr native_str = JNIEnv.NewString (str);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (native_str);
                return _members.StaticMethods.InvokeBooleanMethod ("isNullOrEmpty.(Ljava/lang/String;)Z", args);
            } finally {
                JNIEnv.DeleteLocalRef (native_str);
            }
        }

        [Register ("streamToString", "(Ljava/io/InputStream;)Ljava/lang/String;", "")]
        public static unsafe string StreamToString (System.IO.Stream inputStream)
        {
            // Wraps the .NET stream as a Java InputStream for the call; the returned local
            // reference is deleted in the finally block.
            IntPtr native_inputStream = InputStreamAdapter.ToLocalJniHandle (inputStream);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (native_inputStream);
                var result = _members.StaticMethods.InvokeObjectMethod ("streamToString.(Ljava/io/InputStream;)Ljava/lang/String;", args);
                // GetString copies the Java result into a managed string and, through
                // TransferLocalRef, releases the Java reference.
                return JNIEnv.GetString (result.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_inputStream);
                // Keeps the managed stream reachable until Java has finished reading through the
                // adapter.
                GC.KeepAlive (inputStream);
            }
        }

        [Register ("stringIsUrl", "(Ljava/lang/String;)Z", "")]
        public static unsafe bool StringIsUrl (string stringUrl)
        {
            // Same conversion and cleanup as IsNullOrEmpty.
            IntPtr native_stringUrl = JNIEnv.NewString (stringUrl);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                args [0] = new JniArgumentValue (native_stringUrl);
                return _members.StaticMethods.InvokeBooleanMethod ("stringIsUrl.(Ljava/lang/String;)Z", args);
            } finally {
                JNIEnv.DeleteLocalRef (native_stringUrl);
            }
        }
    }
}
