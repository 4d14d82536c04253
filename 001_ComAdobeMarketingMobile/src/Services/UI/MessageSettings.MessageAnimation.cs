/*
 * Exposes the Java enum MessageSettings.MessageAnimation to C# as a managed wrapper class, so C#
 * code can read its seven constants and call its static valueOf and values methods. Every member
 * goes through the shared _members table, which ties the Java class name to this managed type.
 * Constant properties read a Java static field on each access, and the two methods call Java
 * static methods over JNI. Each JNI reference they get back is handed to the wrapping helpers to
 * release, so no instance is built from C# directly.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageAnimation']"
    [global::Android.Runtime.Register("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation", DoNotGenerateAcw = true)]
    public sealed class MessageSettingsMessageAnimation : global::Java.Lang.Enum
    {
        /// <summary>
        /// Binds the JNI class path to this managed type once per type; every field read and method
        /// call below looks up its Java member through this table.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation", typeof (MessageSettingsMessageAnimation));
        /// <summary>
        /// Raw JNI handle of the Java class, taken from the peer table rather than looked up again.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hidden from the debugger and IntelliSense; the binding base class uses it to reach this
        /// type's JNI member table.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Java class handle the binding base compares against to decide whether a call targets
        /// this exact class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass, the type registered in _members.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java enum object; the transfer argument says
        /// whether the wrapper takes over the incoming JNI reference, and being internal it keeps
        /// outside code from creating constants.
        /// </summary>
        internal MessageSettingsMessageAnimation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Each constant property reads the Java static field again on every access and stores
        /// nothing on the managed side.
        /// </summary>
        [global::Android.Runtime.Register ("BOTTOM")]
        public static  MessageSettingsMessageAnimation Bottom {
            get {
                // The field key is the field name, a dot, then its JNI type signature;
                // TransferLocalRef lets GetObject take over and free the local reference that the
                // read returned.
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("BOTTOM.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("CENTER")]
        public static  MessageSettingsMessageAnimation Center {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("CENTER.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("FADE")]
        public static  MessageSettingsMessageAnimation Fade {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("FADE.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("LEFT")]
        public static  MessageSettingsMessageAnimation Left {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("LEFT.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// NONE is read the same way as the other constants and is a real enum value, not a null
        /// reference.
        /// </summary>
        [global::Android.Runtime.Register ("NONE")]
        public static  MessageSettingsMessageAnimation None {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("NONE.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("RIGHT")]
        public static  MessageSettingsMessageAnimation Right {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("RIGHT.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("TOP")]
        public static  MessageSettingsMessageAnimation Top {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (_members.StaticFields.GetObjectValue ("TOP.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageAnimation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;", "")]
        public static unsafe MessageSettingsMessageAnimation ValueOf (string name)
        {
            // Copies the managed name into a new Java string as a JNI local reference, which has
            // to be released later.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                // Method key in the form name.(parameter signatures)return signature, as _members
                // expects.
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;";
                // A one-slot argument buffer on the stack, which is why the method is unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                // If no constant has this name, Java's valueOf throws; the finally block below
                // still runs.
                JniObjectReference native__ret = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation> (native__ret.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the Java string on both success and failure so local references do not
                // pile up in long-running code.
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageAnimation']/method[@name='values' and count(parameter)=0]"
        [global::Android.Runtime.Register ("values", "()[Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;", "")]
        public static unsafe MessageSettingsMessageAnimation[] Values ()
        {
            // values takes no arguments, so null is passed in place of an argument buffer below.
            const string __id = "values.()[Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;";
            try {
                JniObjectReference native__ret = _members.StaticMethods.InvokeObjectMethod (__id, null);
                // GetArray copies the Java array into a new managed array of wrappers and frees
                // the returned local reference.
                return (MessageSettingsMessageAnimation[]) JNIEnv.GetArray (native__ret.Handle, JniHandleOwnership.TransferLocalRef, typeof (MessageSettingsMessageAnimation));
            } finally {
            }
        }

    }
}
