/*
 * Exposes the Java enum MessageSettings.MessageGesture to C# as a managed wrapper class, giving
 * access to its five gesture constants and its static get, valueOf and values methods. All members
 * look up their Java counterparts through the shared _members table, keyed by the Java class name.
 * Constants are read from Java static fields on every access, and string lookups turn the managed
 * string into a temporary Java string and always release it. Returned JNI references go to
 * GetObject or GetArray with TransferLocalRef, which take ownership of them.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageGesture']"
    [global::Android.Runtime.Register("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture", DoNotGenerateAcw = true)]
    public sealed class MessageSettingsMessageGesture : global::Java.Lang.Enum
    {
        /// <summary>
        /// Holds the JNI class binding for this type; the static field reads and static calls below
        /// resolve their members through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture", typeof (MessageSettingsMessageGesture));
        /// <summary>
        /// JNI handle of the Java class, served from the peer table.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the binding base class the per-type member table while keeping it out of the
        /// debugger and editor completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Class handle the base class checks to tell a call on this exact type from one on a Java
        /// subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed type paired with the Java class in _members.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Only the runtime builds wrappers, around Java objects that already exist; transfer sets
        /// whether the incoming reference is adopted or copied.
        /// </summary>
        internal MessageSettingsMessageGesture (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Like the other gesture constants, this one queries Java on each access instead of
        /// caching the wrapper.
        /// </summary>
        [global::Android.Runtime.Register ("BACKGROUND_TAP")]
        public static  MessageSettingsMessageGesture BackgroundTap {
            get {
                // The key joins the Java field name and its JNI type signature with a dot;
                // GetObject takes over the returned local reference.
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (_members.StaticFields.GetObjectValue ("BACKGROUND_TAP.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("SWIPE_DOWN")]
        public static  MessageSettingsMessageGesture SwipeDown {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (_members.StaticFields.GetObjectValue ("SWIPE_DOWN.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("SWIPE_LEFT")]
        public static  MessageSettingsMessageGesture SwipeLeft {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (_members.StaticFields.GetObjectValue ("SWIPE_LEFT.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same read-through pattern as the other swipe constants, only the field key changes.
        /// </summary>
        [global::Android.Runtime.Register ("SWIPE_RIGHT")]
        public static  MessageSettingsMessageGesture SwipeRight {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (_members.StaticFields.GetObjectValue ("SWIPE_RIGHT.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register ("SWIPE_UP")]
        public static  MessageSettingsMessageGesture SwipeUp {
            get {
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (_members.StaticFields.GetObjectValue ("SWIPE_UP.Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageGesture']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("get", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;", "")]
        public static unsafe MessageSettingsMessageGesture Get (string name)
        {
            // Converts the managed string into a Java string local reference, which the finally
            // block releases.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                // Java's static get is a separate method from valueOf, but it has the same
                // signature; which strings it accepts is decided in Java.
                const string __id = "get.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;";
                // A one-element argument buffer on the stack, holding only the string reference.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                JniObjectReference native__ret = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                // A null Java result comes back as a null wrapper, because GetObject turns a zero
                // handle into null.
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (native__ret.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs even if the Java call throws, so the temporary string is never left behind.
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageGesture']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;", "")]
        public static unsafe MessageSettingsMessageGesture ValueOf (string name)
        {
            // Same conversion as in Get, this time for the enum's built-in valueOf.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;";
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_name);
                // An unknown name makes Java's valueOf throw instead of returning null, unlike a
                // possible null from Get.
                JniObjectReference native__ret = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageGesture> (native__ret.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the temporary Java string on every path out of the method.
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/class[@name='MessageSettings.MessageGesture']/method[@name='values' and count(parameter)=0]"
        [global::Android.Runtime.Register ("values", "()[Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;", "")]
        public static unsafe MessageSettingsMessageGesture[] Values ()
        {
            // JNI key for the enum's static values method, which takes no parameters.
            const string __id = "values.()[Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageGesture;";
            try {
                // With no parameters to pass, null goes in place of an argument buffer.
                JniObjectReference native__ret = _members.StaticMethods.InvokeObjectMethod (__id, null);
                // Copies the returned Java array into a new managed array of gesture wrappers;
                // TransferLocalRef releases the Java array reference after the copy.
                return (MessageSettingsMessageGesture[]) JNIEnv.GetArray (native__ret.Handle, JniHandleOwnership.TransferLocalRef, typeof (MessageSettingsMessageGesture));
            } finally {
            }
        }

    }
}
