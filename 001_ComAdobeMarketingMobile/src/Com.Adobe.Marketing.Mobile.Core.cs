/*
 * Managed peers let .NET code call Java callback objects through JNI, and let Java call managed
 * implementations of the same interfaces. Each invoker class wraps a Java object handle and checks
 * its type before the base constructor stores it. It keeps a global reference to the object's
 * runtime class and looks up each Java method ID on first use, then forwards calls through JNIEnv.
 * The static n_ methods, created through their cached handler delegates, work in the other
 * direction: they resolve raw JNI pointers to managed peers and call the managed interface member.
 * Disposing an invoker releases its class reference before the base releases the object handle.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Adobe.Marketing.Mobile {

	/// <summary>
	/// DoNotGenerateAcw means no Java callable wrapper is produced for this type, so it can only
	/// wrap Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/AdobeCallbackWithError", DoNotGenerateAcw=true)]
	internal class IAdobeCallbackWithErrorInvoker : global::Java.Lang.Object, IAdobeCallbackWithError {
		/// <summary>
		/// Per-type JNI metadata, shared by all instances; it supplies both the interface class
		/// handle and the JniPeerMembers override.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/AdobeCallbackWithError", typeof (IAdobeCallbackWithErrorInvoker));

		/// <summary>
		/// This is the interface class, not the object's own class, and it is used only by Validate
		/// for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete runtime class, so method IDs resolve
		/// against the real implementation. Each instance owns its own reference, and Dispose
		/// releases it.
		/// </summary>
		IntPtr class_ref;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the existing managed peer for the handle, or creates one. `transfer` decides
		/// whether this call takes ownership of the JNI reference.
		/// </summary>
		public static IAdobeCallbackWithError? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAdobeCallbackWithError> (handle, transfer);
		}

		/// <summary>
		/// This runs inside the base-constructor argument, so a handle of the wrong Java type
		/// throws before any peer is registered. The message names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.adobe.marketing.mobile.AdobeCallbackWithError'.");
			return handle;
		}

		/// <summary>
		/// Zeroing the field after deleting the reference keeps a repeated Dispose from deleting
		/// the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAdobeCallbackWithErrorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is promoted to a global reference and the local one is freed at once, so
			// it does not take a slot in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached marshalling delegate for Java-to-managed calls of fail. It is null until its
		/// handler factory first runs.
		/// </summary>
		static Delegate cb_fail_Lcom_adobe_marketing_mobile_AdobeError_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once and reuses it on later requests. The cast picks the delegate
		/// type whose shape matches n_Fail: two context pointers, one object pointer and a void
		/// return.
		/// </summary>
		static Delegate GetFail_Lcom_adobe_marketing_mobile_AdobeError_Handler ()
		{
			if (cb_fail_Lcom_adobe_marketing_mobile_AdobeError_ == null)
				cb_fail_Lcom_adobe_marketing_mobile_AdobeError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Fail_Lcom_adobe_marketing_mobile_AdobeError_);
			return cb_fail_Lcom_adobe_marketing_mobile_AdobeError_;
		}

		/// <summary>
		/// Both pointers are resolved with DoNotTransfer because the JNI caller still owns those
		/// references. The receiver is assumed to have a peer, but p0 becomes null when Java passes
		/// null.
		/// </summary>
		static void n_Fail_Lcom_adobe_marketing_mobile_AdobeError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.IAdobeCallbackWithError __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IAdobeCallbackWithError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Adobe.Marketing.Mobile.AdobeError? p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.AdobeError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Fail (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is cached per instance, not statically, because it is looked up against
		/// this instance's class_ref.
		/// </summary>
		IntPtr id_fail_Lcom_adobe_marketing_mobile_AdobeError_;
		/// <summary>
		/// Builds a one-element JValue array on the stack from p0's existing handle. No extra local
		/// reference is created, so there is nothing to free after the call, unlike Call below.
		/// </summary>
		public unsafe void Fail (global::Com.Adobe.Marketing.Mobile.AdobeError? p0)
		{
			if (id_fail_Lcom_adobe_marketing_mobile_AdobeError_ == IntPtr.Zero)
				id_fail_Lcom_adobe_marketing_mobile_AdobeError_ = JNIEnv.GetMethodID (class_ref, "fail", "(Lcom/adobe/marketing/mobile/AdobeError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_fail_Lcom_adobe_marketing_mobile_AdobeError_, __args);
		}

		static Delegate cb_call_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetCall_Ljava_lang_Object_Handler ()
		{
			if (cb_call_Ljava_lang_Object_ == null)
				cb_call_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Call_Ljava_lang_Object_);
			return cb_call_Ljava_lang_Object_;
		}

		static void n_Call_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.IAdobeCallbackWithError __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IAdobeCallbackWithError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Call (p0);
		}
#pragma warning restore 0169

		IntPtr id_call_Ljava_lang_Object_;
		/// <summary>
		/// Turns p0 into a fresh local reference (zero for null), passes it as the only argument,
		/// then deletes that reference once Java returns.
		/// </summary>
		public unsafe void Call (global::Java.Lang.Object? p0)
		{
			if (id_call_Ljava_lang_Object_ == IntPtr.Zero)
				id_call_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "call", "(Ljava/lang/Object;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_call_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}

	/// <summary>
	/// Same invoker pattern as above for a callback interface with one error method that takes an
	/// object argument.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/ExtensionErrorCallback", DoNotGenerateAcw=true)]
	internal class IExtensionErrorCallbackInvoker : global::Java.Lang.Object, IExtensionErrorCallback {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/ExtensionErrorCallback", typeof (IExtensionErrorCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IExtensionErrorCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IExtensionErrorCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.adobe.marketing.mobile.ExtensionErrorCallback'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IExtensionErrorCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_error_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetError_Ljava_lang_Object_Handler ()
		{
			if (cb_error_Ljava_lang_Object_ == null)
				cb_error_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Error_Ljava_lang_Object_);
			return cb_error_Ljava_lang_Object_;
		}

		static void n_Error_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.IExtensionErrorCallback __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IExtensionErrorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Error (p0);
		}
#pragma warning restore 0169

		IntPtr id_error_Ljava_lang_Object_;
		/// <summary>
		/// Managed-to-Java error call. The argument becomes a temporary local reference, which is
		/// released once the void Java method returns.
		/// </summary>
		public unsafe void Error (global::Java.Lang.Object? p0)
		{
			if (id_error_Ljava_lang_Object_ == IntPtr.Zero)
				id_error_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "error", "(Ljava/lang/Object;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod (Handle, id_error_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}

	/// <summary>
	/// Managed peer for a Java exception class. Throwing or catching it follows
	/// Java.Lang.Exception.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/InvalidInitException", DoNotGenerateAcw=true)]
	public class InvalidInitException : global::Java.Lang.Exception {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/InvalidInitException", typeof (InvalidInitException));

		/// <summary>
		/// Unlike the invokers' per-instance global reference, this is the type-level class handle
		/// held by _members, so nothing here deletes it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java exception object; no Java constructor is called.
		/// </summary>
		protected InvalidInitException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe InvalidInitException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			if (Handle != IntPtr.Zero)
				return;
			try {
				// GetType() lets a subclass create a Java instance of its own registered type. The
				// returned local reference is handed to SetHandle with TransferLocalRef, which
				// takes ownership before FinishCreateInstance runs the no-argument Java
				// constructor.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}
	}

	/// <summary>
	/// Invoker for a handler that exposes a list of events and a completion notification with no
	/// arguments.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/ReprocessEventsHandler", DoNotGenerateAcw=true)]
	internal class IReprocessEventsHandlerInvoker : global::Java.Lang.Object, IReprocessEventsHandler {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/ReprocessEventsHandler", typeof (IReprocessEventsHandlerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IReprocessEventsHandler? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IReprocessEventsHandler> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.adobe.marketing.mobile.ReprocessEventsHandler'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IReprocessEventsHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getEvents;
#pragma warning disable 0169
		static Delegate GetGetEventsHandler ()
		{
			if (cb_getEvents == null)
				cb_getEvents = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEvents);
			return cb_getEvents;
		}

		/// <summary>
		/// Converts the managed Events list into a Java list local reference, which becomes the
		/// return value handed back to the Java caller.
		/// </summary>
		static IntPtr n_GetEvents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.IReprocessEventsHandler __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IReprocessEventsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::Com.Adobe.Marketing.Mobile.Event>.ToLocalJniHandle (__this.Events);
		}
#pragma warning restore 0169

		IntPtr id_getEvents;
		/// <summary>
		/// Each read calls getEvents on the Java object again and wraps the returned list with
		/// TransferLocalRef, so the wrapper owns that reference. The list is not cached between
		/// reads.
		/// </summary>
		public global::System.Collections.Generic.IList<global::Com.Adobe.Marketing.Mobile.Event> Events {
			get {
				if (id_getEvents == IntPtr.Zero)
					id_getEvents = JNIEnv.GetMethodID (class_ref, "getEvents", "()Ljava/util/List;");
				return global::Android.Runtime.JavaList<global::Com.Adobe.Marketing.Mobile.Event>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getEvents), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_onEventReprocessingComplete;
#pragma warning disable 0169
		static Delegate GetOnEventReprocessingCompleteHandler ()
		{
			if (cb_onEventReprocessingComplete == null)
				cb_onEventReprocessingComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnEventReprocessingComplete);
			return cb_onEventReprocessingComplete;
		}

		static void n_OnEventReprocessingComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.IReprocessEventsHandler __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IReprocessEventsHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnEventReprocessingComplete ();
		}
#pragma warning restore 0169

		IntPtr id_onEventReprocessingComplete;
		/// <summary>
		/// The Java method takes no arguments, so the CallVoidMethod overload without an argument
		/// array is used.
		/// </summary>
		public void OnEventReprocessingComplete ()
		{
			if (id_onEventReprocessingComplete == IntPtr.Zero)
				id_onEventReprocessingComplete = JNIEnv.GetMethodID (class_ref, "onEventReprocessingComplete", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onEventReprocessingComplete);
		}

	}

	/// <summary>
	/// Invoker for a serializer that maps one Java object to another.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/VariantSerializer", DoNotGenerateAcw=true)]
	internal class IVariantSerializerInvoker : global::Java.Lang.Object, IVariantSerializer {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/VariantSerializer", typeof (IVariantSerializerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IVariantSerializer? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IVariantSerializer> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.adobe.marketing.mobile.VariantSerializer'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IVariantSerializerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_serialize_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSerialize_Ljava_lang_Object_Handler ()
		{
			if (cb_serialize_Ljava_lang_Object_ == null)
				cb_serialize_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Serialize_Ljava_lang_Object_);
			return cb_serialize_Ljava_lang_Object_;
		}

		/// <summary>
		/// The managed result is turned into a new local reference and returned to Java. A null
		/// result gives a zero handle.
		/// </summary>
		static IntPtr n_Serialize_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.IVariantSerializer __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IVariantSerializer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Serialize (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_serialize_Ljava_lang_Object_;
		/// <summary>
		/// The argument's local reference stays alive until the returned object has been wrapped
		/// with TransferLocalRef, and only then is deleted. A null Java result comes back as null.
		/// </summary>
		public unsafe global::Java.Lang.Object? Serialize (global::Java.Lang.Object? p0)
		{
			if (id_serialize_Ljava_lang_Object_ == IntPtr.Zero)
				id_serialize_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "serialize", "(Ljava/lang/Object;)Ljava/lang/Object;");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_serialize_Ljava_lang_Object_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}

	/// <summary>
	/// Sealed peer with only an internal constructor, so instances come from existing Java handles,
	/// never from managed construction.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/JsonObjectVariantSerializer", DoNotGenerateAcw=true)]
	public sealed class JsonObjectVariantSerializer : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/JsonObjectVariantSerializer", typeof (JsonObjectVariantSerializer));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal JsonObjectVariantSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}

	/// <summary>
	/// Unlike the invoker, this is a concrete peer that implements IVariantSerializer itself. Its
	/// call goes through _members.InstanceMethods rather than a cached class reference and method
	/// ID.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/JsonValueVariantSerializer", DoNotGenerateAcw=true)]
	public sealed class JsonValueVariantSerializer : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.IVariantSerializer {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/JsonValueVariantSerializer", typeof (JsonValueVariantSerializer));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal JsonValueVariantSerializer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Maps this method to the Java method serialize with signature Object to Object.
		/// </summary>
		[global::Android.Runtime.Register ("serialize", "(Ljava/lang/Object;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? Serialize (global::Java.Lang.Object? jsonValueAsObject)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (jsonValueAsObject);
				// The method is looked up by its combined name-and-signature key and invoked
				// virtually on this object. The result reference is then owned by the wrapper
				// through TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("serialize.(Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument reachable until the Java call has finished, so its handle is
				// not collected while Java may still be using it.
				global::System.GC.KeepAlive (jsonValueAsObject);
			}
		}

		/// <summary>
		/// The interface member casts p0 with JavaCast and forwards it to the public Serialize, so
		/// both entry points share one JNI path.
		/// </summary>
		global::Java.Lang.Object? global::Com.Adobe.Marketing.Mobile.IVariantSerializer.Serialize (global::Java.Lang.Object? p0)
		{
			return Serialize (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Java.Lang.Object> (p0));
		}
	}
}
