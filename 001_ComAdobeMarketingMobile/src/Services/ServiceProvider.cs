/*
 * Wraps a Java singleton that hands out platform services (data queue, data store, device info,
 * networking, UI and a fullscreen message delegate), so managed code can read and replace them.
 * Each managed member forwards to the matching Java method through the shared static _members
 * table, named by a "methodName.jniSignature" string, and wraps any returned Java reference in a
 * managed object. Calls can also come from Java into managed overrides: a Register attribute names
 * a handler-getter, that getter builds and caches a delegate around a static n_ method, and the n_
 * method wraps the raw JNI pointers before calling the virtual member. Instances come from the
 * static Instance property or from the runtime through the protected handle constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services {
    
    
    /// <summary>
    /// DoNotGenerateAcw=true means no Java callable wrapper class is produced for this type,
    /// because it maps onto an existing Java class, the one named in the attribute.
    /// </summary>
    [global::Android.Runtime.Register("com/adobe/marketing/mobile/services/ServiceProvider", DoNotGenerateAcw=true)]
    public class ServiceProvider : global::Java.Lang.Object {
        
        /// <summary>
        /// Gives the JNI class handle held by _members, which the static initializer at the bottom
        /// resolves; every instance and static call in this class relies on the same table.
        /// </summary>
        internal static new global::System.IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        
        /// <summary>
        /// The runtime uses this to find the method IDs and class for calls made on this instance;
        /// it returns the shared static _members rather than a table per object.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }
        
        /// <summary>
        /// Reports the same Java class handle as class_ref, so both views of the Java type stay the
        /// same.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        
        /// <summary>
        /// Reports the managed type that was registered in _members (ServiceProvider). This is the
        /// managed half of the pair whose Java half ThresholdClass reports.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }
        
        /// <summary>
        /// Wraps an existing Java object handle and has no public counterpart, so outside code gets
        /// instances from Instance or from the runtime. The transfer argument says whether this
        /// wrapper takes ownership of the reference it is given.
        /// </summary>
        protected ServiceProvider(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
                base(javaReference, transfer) {
        }
        
        /// <summary>
        /// Stays null until GetGetDataQueueServiceHandler first runs, and after that holds the
        /// delegate that is reused for every later Java call.
        /// </summary>
        static global::System.Delegate cb_getDataQueueService;
        
        /// <summary>
        /// Java reaches this when it calls getDataQueueService on an object whose managed subclass
        /// overrides DataQueueService. DoNotTransfer leaves the caller's reference owned by Java,
        /// and the result goes back to Java as a fresh local handle.
        /// </summary>
        static global::System.IntPtr n_GetDataQueueService(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.DataQueueService);
        }
        
        /// <summary>
        /// This method is found by its name, the third argument of the Register attribute on the
        /// getter. It builds the delegate on the first request and returns the cached one after
        /// that. The null check has no lock.
        /// </summary>
        static global::System.Delegate GetGetDataQueueServiceHandler() {
            if (cb_getDataQueueService == null)
                cb_getDataQueueService = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDataQueueService));
            return cb_getDataQueueService;
        }
        
        /// <summary>
        /// Virtual so a subclass can supply its own service. Java calls to the getter are then
        /// routed through n_GetDataQueueService to the override.
        /// </summary>
        public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.IDataQueuing DataQueueService {
            [global::Android.Runtime.Register("getDataQueueService", "()Lcom/adobe/marketing/mobile/services/DataQueuing;", "GetGetDataQueueServiceHandler")]
            get {
                // The id is split into a method name and a JNI signature. For example,
                // "getDataQueueService" with "()L…/DataQueuing;" means no arguments and an object
                // of the DataQueuing class as the result.
                const string __id = "getDataQueueService.()Lcom/adobe/marketing/mobile/services/DataQueuing;";
            
                try {
                    // InvokeVirtualObjectMethod looks up the method by the id above and calls it
                    // on this object with no arguments (null), returning a local JNI reference.
                    global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // TransferLocalRef hands the local reference to the new wrapper, so the
                    // reference is released by the wrapper and is not left open by this getter.
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDataQueuing>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Cached delegate for Java calls to getDataStoreService. It follows the same lazy pattern
        /// as cb_getDataQueueService.
        /// </summary>
        static global::System.Delegate cb_getDataStoreService;
        
        static global::System.IntPtr n_GetDataStoreService(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.DataStoreService);
        }
        
        static global::System.Delegate GetGetDataStoreServiceHandler() {
            if (cb_getDataStoreService == null)
                cb_getDataStoreService = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDataStoreService));
            return cb_getDataStoreService;
        }
        
        /// <summary>
        /// Works like DataQueueService, but the id names getDataStoreService and the result is the
        /// DataStoring type. No setter is bound for it here.
        /// </summary>
        public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.IDataStoring DataStoreService {
            [global::Android.Runtime.Register("getDataStoreService", "()Lcom/adobe/marketing/mobile/services/DataStoring;", "GetGetDataStoreServiceHandler")]
            get {
                const string __id = "getDataStoreService.()Lcom/adobe/marketing/mobile/services/DataStoring;";
            
                try {
                    global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDataStoring>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Cached delegate for Java calls to getDeviceInfoService. It stays null until
        /// GetGetDeviceInfoServiceHandler first runs.
        /// </summary>
        static global::System.Delegate cb_getDeviceInfoService;
        
        static global::System.IntPtr n_GetDeviceInfoService(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.DeviceInfoService);
        }
        
        static global::System.Delegate GetGetDeviceInfoServiceHandler() {
            if (cb_getDeviceInfoService == null)
                cb_getDeviceInfoService = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDeviceInfoService));
            return cb_getDeviceInfoService;
        }
        
        /// <summary>
        /// Read-only in public. Replacing the device-info service goes through the protected
        /// SetDeviceInfoService, so only a subclass can change it from managed code.
        /// </summary>
        public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming DeviceInfoService {
            [global::Android.Runtime.Register("getDeviceInfoService", "()Lcom/adobe/marketing/mobile/services/DeviceInforming;", "GetGetDeviceInfoServiceHandler")]
            get {
                const string __id = "getDeviceInfoService.()Lcom/adobe/marketing/mobile/services/DeviceInforming;";
            
                try {
                    global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Static entry point for getting the Java singleton. Its Register connector is empty and
        /// the property is not virtual, so no Java-to-managed callback exists for it.
        /// </summary>
        public static unsafe new global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider Instance {
            [global::Android.Runtime.Register("getInstance", "()Lcom/adobe/marketing/mobile/services/ServiceProvider;", "")]
            get {
                const string __id = "getInstance.()Lcom/adobe/marketing/mobile/services/ServiceProvider;";
            
                try {
                    // Uses StaticMethods instead of InstanceMethods, because getInstance is called
                    // on the class and not on an object, so no receiver is passed.
                    global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod(__id, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Cached delegate for Java calls to getMessageDelegate. It is created on the first
        /// request.
        /// </summary>
        static global::System.Delegate cb_getMessageDelegate;
        
        static global::System.IntPtr n_GetMessageDelegate(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.MessageDelegate);
        }
        
        static global::System.Delegate GetGetMessageDelegateHandler() {
            if (cb_getMessageDelegate == null)
                cb_getMessageDelegate = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetMessageDelegate));
            return cb_getMessageDelegate;
        }
        
        /// <summary>
        /// Cached delegate for the Java-to-managed path of setMessageDelegate. It is filled by the
        /// handler-getter below.
        /// </summary>
        static global::System.Delegate cb_setMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_;
        #pragma warning disable 0169
        /// <summary>
        /// Located by name through the setter's Register attribute rather than called in code. This
        /// is why the surrounding block turns off the unused-member warning.
        /// </summary>
        static global::System.Delegate GetSetMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_Handler ()
        {
            if (cb_setMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ == null)
                cb_setMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_);
            return cb_setMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_;
        }

        /// <summary>
        /// Entry point from Java for setMessageDelegate. It wraps both this object and the argument
        /// without taking ownership, then assigns through the virtual setter so that an override
        /// runs.
        /// </summary>
        static void n_SetMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_messageDelegate)
        {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            // Turns the raw argument handle into the managed interface type. The reference stays
            // owned by the Java caller.
            global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate messageDelegate = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate> (native_messageDelegate, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.MessageDelegate = messageDelegate;
        }
        #pragma warning restore 0169
        
        /// <summary>
        /// Unlike the service getters above, this property binds a setter too, so both directions
        /// can be overridden and reached from Java.
        /// </summary>
        public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate MessageDelegate {
            [global::Android.Runtime.Register("getMessageDelegate", "()Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;", "GetGetMessageDelegateHandler")]
            get {
                const string __id = "getMessageDelegate.()Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;";
            
                try {
                    global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IFullscreenMessageDelegate>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // The signature "(L…/FullscreenMessageDelegate;)V" means one object argument and a
            // void return.
            [global::Android.Runtime.Register("setMessageDelegate", "(Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;)V", "GetSetMessageDelegate_Lcom_adobe_marketing_mobile_services_ui_FullscreenMessageDelegate_Handler")]
            set {
                const string __id = "setMessageDelegate.(Lcom/adobe/marketing/mobile/services/ui/FullscreenMessageDelegate;)V";
            
                try {
                    // Space for exactly one JNI argument is taken on the stack, which is why this
                    // accessor is marked unsafe.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null value becomes IntPtr.Zero, which Java receives as null. A non-null
                    // value is cast to Java.Lang.Object to read its handle, so the value must
                    // derive from Java.Lang.Object or the cast throws.
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    // Keeps the managed wrapper reachable until the Java call returns. Otherwise
                    // it could be collected and its handle released while Java is still using it.
                    global::System.GC.KeepAlive (value);
                }
            }
        }
        
        /// <summary>
        /// Cached delegate for Java calls to getNetworkService. It stays null until
        /// GetGetNetworkServiceHandler first runs.
        /// </summary>
        static global::System.Delegate cb_getNetworkService;
        
        static global::System.IntPtr n_GetNetworkService(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.NetworkService);
        }
        
        static global::System.Delegate GetGetNetworkServiceHandler() {
            if (cb_getNetworkService == null)
                cb_getNetworkService = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetNetworkService));
            return cb_getNetworkService;
        }
        
        /// <summary>
        /// Cached delegate for Java calls to setNetworkService. Together with the getter's delegate
        /// above, it lets a subclass override both accessors of NetworkService.
        /// </summary>
        static global::System.Delegate cb_setNetworkService_Lcom_adobe_marketing_mobile_services_Networking_;
        #pragma warning disable 0169
        static global::System.Delegate GetSetNetworkService_Lcom_adobe_marketing_mobile_services_Networking_Handler ()
        {
            if (cb_setNetworkService_Lcom_adobe_marketing_mobile_services_Networking_ == null)
                cb_setNetworkService_Lcom_adobe_marketing_mobile_services_Networking_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetNetworkService_Lcom_adobe_marketing_mobile_services_Networking_);
            return cb_setNetworkService_Lcom_adobe_marketing_mobile_services_Networking_;
        }

        /// <summary>
        /// Wraps the Java receiver and the Networking argument without taking ownership, then
        /// stores the argument through the virtual setter.
        /// </summary>
        static void n_SetNetworkService_Lcom_adobe_marketing_mobile_services_Networking_ (IntPtr jnienv, IntPtr native__this, IntPtr native_networkService)
        {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Adobe.Marketing.Mobile.Services.INetworking networkService = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.INetworking> (native_networkService, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.NetworkService = networkService;
        }
        #pragma warning restore 0169
        
        /// <summary>
        /// A readable and writable service slot. Assigning null sends a Java null to
        /// setNetworkService, and the Java side decides how to handle that value.
        /// </summary>
        public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.INetworking NetworkService {
            [global::Android.Runtime.Register("getNetworkService", "()Lcom/adobe/marketing/mobile/services/Networking;", "GetGetNetworkServiceHandler")]
            get {
                const string __id = "getNetworkService.()Lcom/adobe/marketing/mobile/services/Networking;";
            
                try {
                    global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.INetworking>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            // The setter id expects exactly one object argument of the Networking class and
            // returns nothing.
            [global::Android.Runtime.Register("setNetworkService", "(Lcom/adobe/marketing/mobile/services/Networking;)V", "GetSetNetworkService_Lcom_adobe_marketing_mobile_services_Networking_Handler")]
            set {
                const string __id = "setNetworkService.(Lcom/adobe/marketing/mobile/services/Networking;)V";
            
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    global::System.GC.KeepAlive (value);
                }
            }
        }
        
        /// <summary>
        /// Cached delegate for Java calls to getUIService. It follows the same lazy-creation
        /// pattern as the other handler fields.
        /// </summary>
        static global::System.Delegate cb_getUIService;
        
        static global::System.IntPtr n_GetUIService(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle(__this.UIService);
        }
        
        static global::System.Delegate GetGetUIServiceHandler() {
            if (cb_getUIService == null)
                cb_getUIService = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetUIService));
            return cb_getUIService;
        }
        
        /// <summary>
        /// Read-only view of the UI service. The result is wrapped the same way as the other
        /// service getters, with the local reference handed to the wrapper.
        /// </summary>
        public virtual unsafe global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService UIService {
            [global::Android.Runtime.Register("getUIService", "()Lcom/adobe/marketing/mobile/services/ui/UIService;", "GetGetUIServiceHandler")]
            get {
                const string __id = "getUIService.()Lcom/adobe/marketing/mobile/services/ui/UIService;";
            
                try {
                    global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.UI.IUIService>(__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        /// <summary>
        /// Cached delegate for Java calls to reset. It is created by GetResetHandler on first use.
        /// </summary>
        static global::System.Delegate cb_reset;
        
        /// <summary>
        /// A void callback, so nothing is converted back for Java. It only wraps the receiver and
        /// calls the virtual Reset.
        /// </summary>
        static void n_Reset(global::System.IntPtr jnienv, global::System.IntPtr native__this) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.Reset();
        }
        
        /// <summary>
        /// The delegate type here takes the env and this pointers and returns nothing, which
        /// matches n_Reset's signature.
        /// </summary>
        static global::System.Delegate GetResetHandler() {
            if (cb_reset == null)
                cb_reset = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Reset));
            return cb_reset;
        }
        
        /// <summary>
        /// Cached delegate for Java calls to setContext. It stays null until first requested.
        /// </summary>
        static global::System.Delegate cb_setContext_Landroid_content_Context_;
        
        /// <summary>
        /// Wraps the incoming Context handle as Android.Content.Context without taking ownership,
        /// then calls the virtual SetContext.
        /// </summary>
        static void n_SetContext_Landroid_content_Context_(global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_applicationContext) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context applicationContext = global::Java.Lang.Object.GetObject<global::Android.Content.Context>(native_applicationContext, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetContext(applicationContext);
        }
        
        static global::System.Delegate GetSetContext_Landroid_content_Context_Handler() {
            if (cb_setContext_Landroid_content_Context_ == null)
                cb_setContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetContext_Landroid_content_Context_));
            return cb_setContext_Landroid_content_Context_;
        }
        
        /// <summary>
        /// Cached delegate for Java calls to setCurrentActivity. It is created on first use and
        /// reused afterwards.
        /// </summary>
        static global::System.Delegate cb_setCurrentActivity_Landroid_app_Activity_;
        
        /// <summary>
        /// Wraps the incoming Activity handle without taking ownership, then dispatches to the
        /// virtual SetCurrentActivity.
        /// </summary>
        static void n_SetCurrentActivity_Landroid_app_Activity_(global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_activity) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Android.App.Activity activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity>(native_activity, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetCurrentActivity(activity);
        }
        
        static global::System.Delegate GetSetCurrentActivity_Landroid_app_Activity_Handler() {
            if (cb_setCurrentActivity_Landroid_app_Activity_ == null)
                cb_setCurrentActivity_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetCurrentActivity_Landroid_app_Activity_));
            return cb_setCurrentActivity_Landroid_app_Activity_;
        }
        
        /// <summary>
        /// Cached delegate for Java calls to setDeviceInfoService. It backs the protected method
        /// below.
        /// </summary>
        static global::System.Delegate cb_setDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_;
        
        /// <summary>
        /// Converts both pointers into wrappers and calls the protected virtual
        /// SetDeviceInfoService, so an override in a subclass receives the call.
        /// </summary>
        static void n_SetDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_(global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_deviceInfoService) {
            global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.ServiceProvider>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming deviceInfoService = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming>(native_deviceInfoService, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.SetDeviceInfoService(deviceInfoService);
        }
        
        static global::System.Delegate GetSetDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_Handler() {
            if (cb_setDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_ == null)
                cb_setDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_));
            return cb_setDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_;
        }
        
        /// <summary>
        /// Protected, so only subclasses can trigger the Java reset from managed code. The call
        /// takes no arguments, which is why null is passed for the argument block.
        /// </summary>
        [global::Android.Runtime.Register("reset", "()V", "GetResetHandler")]
        protected virtual unsafe void Reset() {
            const string __id = "reset.()V";
            
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
            } finally {
            }
        }
        
        /// <summary>
        /// Passes the given Context to the Java object as one object argument with a void return.
        /// </summary>
        [global::Android.Runtime.Register("setContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler")]
        public virtual unsafe void SetContext(global::Android.Content.Context applicationContext) {
            const string __id = "setContext.(Landroid/content/Context;)V";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Null is sent as a Java null. Any other value is passed by its existing handle,
                // so no new reference is created or transferred.
                __args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Holds applicationContext alive until the Java call has returned, since the
                // handle being passed belongs to this managed wrapper.
                global::System.GC.KeepAlive (applicationContext);
            }
        }
        
        /// <summary>
        /// Hands the given Activity to the Java object. It is marshalled the same way as
        /// SetContext, and a null activity is sent as a Java null.
        /// </summary>
        [global::Android.Runtime.Register("setCurrentActivity", "(Landroid/app/Activity;)V", "GetSetCurrentActivity_Landroid_app_Activity_Handler")]
        public virtual unsafe void SetCurrentActivity(global::Android.App.Activity activity) {
            const string __id = "setCurrentActivity.(Landroid/app/Activity;)V";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (activity);
            }
        }
        
        /// <summary>
        /// The only way to replace the device-info service from managed code, since
        /// DeviceInfoService has no setter. Being protected, it is limited to subclasses.
        /// </summary>
        [global::Android.Runtime.Register("setDeviceInfoService", "(Lcom/adobe/marketing/mobile/services/DeviceInforming;)V", "GetSetDeviceInfoService_Lcom_adobe_marketing_mobile_services_DeviceInforming_Handler")]
        protected virtual unsafe void SetDeviceInfoService(global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming deviceInfoService) {
            const string __id = "setDeviceInfoService.(Lcom/adobe/marketing/mobile/services/DeviceInforming;)V";
            
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The interface value is cast to Java.Lang.Object to reach its handle. An
                // implementation that does not derive from Java.Lang.Object would fail this cast.
                __args [0] = new JniArgumentValue ((deviceInfoService == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) deviceInfoService).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (deviceInfoService);
            }
        }
        
        /// <summary>
        /// Built once when the type is initialized, linking the Java class name to this managed
        /// type. Every id string used above is resolved through this table.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/adobe/marketing/mobile/services/ServiceProvider", typeof (ServiceProvider));
    }
}
