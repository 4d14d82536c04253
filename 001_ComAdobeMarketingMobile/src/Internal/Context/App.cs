/*
 * Exposes a Java singleton that hands out the application context, the current activity and the
 * orientation, plus a nested provider interface that supplies the first two. Managed calls go out
 * through the shared peer-member table by Java name and signature. The static n_ methods are the
 * entry points Java uses when a managed subclass overrides a member, and each connector creates
 * and caches the delegate for its entry point on first request. InitializeApp passes a provider to
 * Java, and the nested invoker class wraps Java-side provider objects that have no managed class
 * of their own.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Com.Adobe.Marketing.Mobile.Internal.Context;
using Android.Content;
using Android.App;
using Android.Runtime;
using Java.Interop;


namespace Com.Adobe.Marketing.Mobile.Internal.Context {
    [Register ("com/adobe/marketing/mobile/internal/context/App", DoNotGenerateAcw = true)]
    public class App : global::Java.Lang.Object
    {
        /// <summary>
        /// Shared table of the Java class and its method IDs; every property and method here
        /// resolves its Java member through it using the name-plus-signature keys.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/internal/context/App", typeof (App));

        /// <summary>
        /// Delegates for the native entry points, each built once by the matching Get...Handler
        /// connector and then reused; the static fields keep them referenced for as long as Java
        /// may call them.
        /// </summary>
        static Delegate cb_getAppContext;
        static Delegate cb_getCurrentActivity;
        static Delegate cb_getCurrentOrientation;
        static Delegate cb_initializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_;

        /// <summary>
        /// JNI handle of the Java class, looked up through the peer table.
        /// </summary>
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

        /// <summary>
        /// Together with ThresholdClass it lets calls tell a plain wrapper of a Java object from a
        /// managed subclass, so a subclass override that calls base reaches the Java implementation
        /// instead of itself.
        /// </summary>
        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; transfer says whether this wrapper
        /// takes over the given reference or leaves it with the caller.
        /// </summary>
        protected App (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Connector named in the Register attribute on AppContext; the runtime calls it when
        /// registering a managed subclass, so that Java's getAppContext reaches n_GetAppContext.
        /// </summary>
        static Delegate GetGetAppContextHandler ()
        {
            if (cb_getAppContext == null)
                cb_getAppContext = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppContext));
            return cb_getAppContext;
        }

        static IntPtr n_GetAppContext (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer, because the reference to this object belongs to the JNI caller, which
            // releases it after the call returns.
            var self = global::Java.Lang.Object.GetObject<App> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the possibly overridden managed property and returns a new local reference,
            // which Java then owns.
            return JNIEnv.ToLocalJniHandle (self.AppContext);
        }

        public virtual unsafe global::Android.Content.Context AppContext {
            [Register ("getAppContext", "()Landroid/content/Context;", "GetGetAppContextHandler")]
            get {
                try {
                    // The argument pointer is null because getAppContext takes no parameters.
                    var result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAppContext.()Landroid/content/Context;", this, null);
                    // TransferLocalRef hands the local reference returned by JNI to the wrapper,
                    // so it is released once the wrapper holds the object.
                    return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (result.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetCurrentActivityHandler ()
        {
            if (cb_getCurrentActivity == null)
                cb_getCurrentActivity = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCurrentActivity));
            return cb_getCurrentActivity;
        }

        static IntPtr n_GetCurrentActivity (IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<App> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Same pattern as n_GetAppContext, for the current activity.
            return JNIEnv.ToLocalJniHandle (self.CurrentActivity);
        }

        public virtual unsafe global::Android.App.Activity CurrentActivity {
            [Register ("getCurrentActivity", "()Landroid/app/Activity;", "GetGetCurrentActivityHandler")]
            get {
                try {
                    var result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCurrentActivity.()Landroid/app/Activity;", this, null);
                    return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (result.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetCurrentOrientationHandler ()
        {
            if (cb_getCurrentOrientation == null)
                cb_getCurrentOrientation = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetCurrentOrientation));
            return cb_getCurrentOrientation;
        }

        static int n_GetCurrentOrientation (IntPtr jnienv, IntPtr native__this)
        {
            var self = global::Java.Lang.Object.GetObject<App> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The int is returned directly; primitives need no reference handling, so nothing is
            // converted or released.
            return self.CurrentOrientation;
        }

        public virtual unsafe int CurrentOrientation {
            [Register ("getCurrentOrientation", "()I", "GetGetCurrentOrientationHandler")]
            get {
                try {
                    return _members.InstanceMethods.InvokeVirtualInt32Method ("getCurrentOrientation.()I", this, null);
                } finally {
                }
            }
        }

        /// <summary>
        /// This is a static lookup, so it uses StaticMethods and no instance; each read calls
        /// getInstance on the Java side and wraps whatever object it returns.
        /// </summary>
        public static unsafe App Instance {
            [Register ("getInstance", "()Lcom/adobe/marketing/mobile/internal/context/App;", "")]
            get {
                try {
                    var result = _members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/adobe/marketing/mobile/internal/context/App;", null);
                    return global::Java.Lang.Object.GetObject<App> (result.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetInitializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_Handler ()
        {
            if (cb_initializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_ == null)
                cb_initializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_InitializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_));
            return cb_initializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_;
        }

        static void n_InitializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appContextProvider)
        {
            // Both handles are borrowed from the JNI caller, hence DoNotTransfer for the instance
            // and for the provider argument.
            var self = global::Java.Lang.Object.GetObject<App> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var appContextProvider = global::Java.Lang.Object.GetObject<App.IAppContextProvider> (native_appContextProvider, JniHandleOwnership.DoNotTransfer);
            self.InitializeApp (appContextProvider);
        }

        [Register ("initializeApp", "(Lcom/adobe/marketing/mobile/internal/context/App$AppContextProvider;)V", "GetInitializeApp_Lcom_adobe_marketing_mobile_internal_context_App_AppContextProvider_Handler")]
        public virtual unsafe void InitializeApp (App.IAppContextProvider appContextProvider)
        {
            try {
                // A single argument slot is allocated on the stack, so this call needs no heap
                // allocation.
                JniArgumentValue* args = stackalloc JniArgumentValue [1];
                // A null provider is passed to Java as a null reference; any other provider must
                // derive from Java.Lang.Object, or the cast throws InvalidCastException before
                // Java is called.
                args [0] = new JniArgumentValue (appContextProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) appContextProvider).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("initializeApp.(Lcom/adobe/marketing/mobile/internal/context/App$AppContextProvider;)V", this, args);
            } finally {
                // Keeps the provider reachable until the Java call returns, so its handle is not
                // collected while Java is still using it.
                GC.KeepAlive (appContextProvider);
            }
        }

        /// <summary>
        /// Java interface a caller implements to feed InitializeApp; both members are read-only
        /// getters.
        /// </summary>
        [Register ("com/adobe/marketing/mobile/internal/context/App$AppContextProvider", "", "Com.Adobe.Marketing.Mobile.Internal.Context.App/IAppContextProviderInvoker")]
        public interface IAppContextProvider : IJavaObject, IDisposable, IJavaPeerable {

            global::Android.Content.Context AppContext {
                [Register ("getAppContext", "()Landroid/content/Context;", "GetGetAppContextHandler:Com.Adobe.Marketing.Mobile.Internal.Context.App/IAppContextProviderInvoker, Adobe.ACPCore.Android")]
                get;
            }

            global::Android.App.Activity CurrentActivity {
                [Register ("getCurrentActivity", "()Landroid/app/Activity;", "GetGetCurrentActivityHandler:Com.Adobe.Marketing.Mobile.Internal.Context.App/IAppContextProviderInvoker, Adobe.ACPCore.Android")]
                get;
            }
        }

        /// <summary>
        /// Wrapper used when Java hands over a provider object that has no managed implementation;
        /// it calls the Java methods directly through JNI on that object.
        /// </summary>
        [Register ("com/adobe/marketing/mobile/internal/context/App$AppContextProvider", DoNotGenerateAcw = true)]
        internal class IAppContextProviderInvoker : global::Java.Lang.Object, App.IAppContextProvider {

            static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/internal/context/App$AppContextProvider", typeof (IAppContextProviderInvoker));

            /// <summary>
            /// Global reference to the wrapped object's own runtime class, taken in the constructor
            /// and released in Dispose; the method IDs below are looked up on it.
            /// </summary>
            IntPtr class_ref;
            static Delegate cb_getAppContext;
            /// <summary>
            /// Method IDs are cached lazily, and IntPtr.Zero means an ID has not been looked up
            /// yet.
            /// </summary>
            IntPtr id_getAppContext;
            static Delegate cb_getCurrentActivity;
            IntPtr id_getCurrentActivity;

            /// <summary>
            /// Class of the Java interface itself, used only by Validate for the instance check.
            /// </summary>
            static IntPtr java_class_ref {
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
                // Unlike App, the threshold class here is the object's runtime class held in
                // class_ref, not the interface class.
                get { return class_ref; }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            protected override Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            public static App.IAppContextProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<App.IAppContextProvider> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, so a Java object of the wrong type is rejected
            /// with InvalidCastException before any wrapper state exists.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.adobe.marketing.mobile.internal.context.App.AppContextProvider'.");
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                // Deletes the global class reference only once; zeroing it lets a second Dispose
                // pass through without deleting again.
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IAppContextProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference, which is promoted to a global one so
                // it survives past this JNI frame, and the local one is then freed.
                IntPtr localRef = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (localRef);
                JNIEnv.DeleteLocalRef (localRef);
            }

            static Delegate GetGetAppContextHandler ()
            {
                if (cb_getAppContext == null)
                    cb_getAppContext = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAppContext));
                return cb_getAppContext;
            }

            /// <summary>
            /// Entry point for Java calls into a managed provider implementation; the peer is
            /// resolved as the interface, not as the invoker class.
            /// </summary>
            static IntPtr n_GetAppContext (IntPtr jnienv, IntPtr native__this)
            {
                var self = global::Java.Lang.Object.GetObject<App.IAppContextProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (self.AppContext);
            }

            public global::Android.Content.Context AppContext {
                get {
                    // The ID is looked up on the first read and reused afterwards.
                    if (id_getAppContext == IntPtr.Zero)
                        id_getAppContext = JNIEnv.GetMethodID (class_ref, "getAppContext", "()Landroid/content/Context;");
                    // Calls the method on the wrapped handle; TransferLocalRef lets the wrapper
                    // release the returned local reference.
                    return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallObjectMethod (Handle, id_getAppContext), JniHandleOwnership.TransferLocalRef);
                }
            }

            static Delegate GetGetCurrentActivityHandler ()
            {
                if (cb_getCurrentActivity == null)
                    cb_getCurrentActivity = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCurrentActivity));
                return cb_getCurrentActivity;
            }

            static IntPtr n_GetCurrentActivity (IntPtr jnienv, IntPtr native__this)
            {
                var self = global::Java.Lang.Object.GetObject<App.IAppContextProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (self.CurrentActivity);
            }

            public global::Android.App.Activity CurrentActivity {
                get {
                    // Same lazy lookup as AppContext, on the same class reference.
                    if (id_getCurrentActivity == IntPtr.Zero)
                        id_getCurrentActivity = JNIEnv.GetMethodID (class_ref, "getCurrentActivity", "()Landroid/app/Activity;");
                    return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (JNIEnv.CallObjectMethod (Handle, id_getCurrentActivity), JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }

}
