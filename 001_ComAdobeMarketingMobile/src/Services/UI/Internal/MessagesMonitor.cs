/*
 * Wraps a Java singleton that offers a boolean IsDisplayed query and two void notifications,
 * Displayed and Dismissed, each forwarded to the Java method of the same name. Every instance
 * member has a static n_ entry point and a connector, so a managed subclass can override it and
 * still be called from Java. The entry-point delegates are created on first use and cached in
 * static fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Com.Adobe.Marketing.Mobile.Services.UI.Internal;
namespace Com.Adobe.Marketing.Mobile.Services.UI.Internal {
    [Register ("com/adobe/marketing/mobile/services/ui/internal/MessagesMonitor", DoNotGenerateAcw = true)]
    public class MessagesMonitor : global::Java.Lang.Object {

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/ui/internal/MessagesMonitor", typeof (MessagesMonitor));

        /// <summary>
        /// Delegates for the three native entry points, filled in by their connectors on first
        /// request.
        /// </summary>
        static Delegate cb_isDisplayed;
        static Delegate cb_dismissed;
        static Delegate cb_displayed;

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

        /// <summary>
        /// Used by the runtime to wrap an existing Java instance, for example the one returned by
        /// Instance.
        /// </summary>
        protected MessagesMonitor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Each read calls the static getInstance and wraps the returned object; TransferLocalRef
        /// lets the wrapper release the JNI local reference.
        /// </summary>
        public static unsafe MessagesMonitor Instance {
            [Register ("getInstance", "()Lcom/adobe/marketing/mobile/services/ui/internal/MessagesMonitor;", "")]
            get {
                try {
                    var result = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/adobe/marketing/mobile/services/ui/internal/MessagesMonitor;", null);
                    return global::Java.Lang.Object.GetObject<MessagesMonitor> (result.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetIsDisplayedHandler ()
        {
            if (cb_isDisplayed == null)
                cb_isDisplayed = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsDisplayed));
            return cb_isDisplayed;
        }

        /// <summary>
        /// Called from Java when a managed subclass overrides IsDisplayed; the borrowed handle is
        /// resolved to its managed peer and the bool is returned as is.
        /// </summary>
        static bool n_IsDisplayed (IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<MessagesMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.IsDisplayed;
        }

        public virtual unsafe bool IsDisplayed {
            [Register ("isDisplayed", "()Z", "GetIsDisplayedHandler")]
            get {
                try {
                    // A virtual call with no arguments; when this object is of a managed subclass
                    // type the runtime makes a non-virtual call, so an override that calls base
                    // reaches the Java code.
                    return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isDisplayed.()Z", this, null);
                } finally {
                }
            }
        }

        static Delegate GetDismissedHandler ()
        {
            if (cb_dismissed == null)
                cb_dismissed = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Dismissed));
            return cb_dismissed;
        }

        /// <summary>
        /// Entry point for Java's dismissed on a managed override; nothing is returned, and the
        /// handle is only borrowed.
        /// </summary>
        static void n_Dismissed (IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<MessagesMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.Dismissed ();
        }

        [Register ("dismissed", "()V", "GetDismissedHandler")]
        public virtual unsafe void Dismissed ()
        {
            try {
                // No arguments and no result, so nothing needs converting or releasing around the
                // call.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("dismissed.()V", this, null);
            } finally {
            }
        }

        static Delegate GetDisplayedHandler ()
        {
            if (cb_displayed == null)
                cb_displayed = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Displayed));
            return cb_displayed;
        }

        /// <summary>
        /// Same pattern as n_Dismissed, for displayed.
        /// </summary>
        static void n_Displayed (IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<MessagesMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.Displayed ();
        }

        [Register ("displayed", "()V", "GetDisplayedHandler")]
        public virtual unsafe void Displayed ()
        {
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod ("displayed.()V", this, null);
            } finally {
            }
        }
    }
}
