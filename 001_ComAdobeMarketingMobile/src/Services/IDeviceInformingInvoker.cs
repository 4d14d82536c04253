/*
 * Wraps a Java object that implements the DeviceInforming interface so managed code can read
 * device and application details, open an asset stream, read a manifest property and register a
 * one-time network listener. The constructor first checks the handle against the interface class.
 * It then keeps a global reference to the object's concrete class, and each member looks up its
 * Java method ID against that class on first use and caches it before calling through JNI. Java
 * references returned by those calls are taken over as local references and turned into managed
 * strings, streams or wrappers. The static n_ callbacks work in the other direction: they turn a
 * call from Java into a call on a managed implementation and marshal the result back.
 */
using System;

using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// The attribute binds this class to the Java interface name. DoNotGenerateAcw keeps any
	/// Java-side wrapper class from being produced for it, since it only wraps objects that already
	/// exist on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DeviceInforming", DoNotGenerateAcw=true)]
	internal class IDeviceInformingInvoker : global::Java.Lang.Object, global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming {
		/// <summary>
		/// Shared by every instance, this holds the JNI type information for the interface itself
		/// and feeds both JniPeerMembers and java_class_ref.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/services/DeviceInforming", typeof (IDeviceInformingInvoker));

		/// <summary>
		/// This is the handle of the interface class, not the object's concrete class, and Validate
		/// uses it only for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class. It is set once in the
		/// constructor and released in Dispose. Every id_ lookup below resolves against it, so
		/// method IDs come from the implementing class rather than the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Turns a raw handle into the managed interface. The transfer argument decides what
		/// happens to the reference passed in; for example, TransferLocalRef lets the wrapper take
		/// over and free a local reference.
		/// </summary>
		public static global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so the check happens before the base
		/// object stores the handle. A handle whose object does not implement the interface throws
		/// InvalidCastException naming both the actual class and the expected interface. A matching
		/// handle is passed through unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.adobe.marketing.mobile.services.DeviceInforming"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before base disposal runs. Zeroing the field after the
		/// delete means a second Dispose call sees IntPtr.Zero and does not delete the same global
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The order is fixed. Validate runs first, the base constructor then stores Handle, and
		/// only after that can GetObjectClass read the object's class from Handle.
		/// </summary>
		public IDeviceInformingInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. Promoting it to a global reference lets class_ref outlive this call. The
			// local reference is then deleted at once so it does not stay in the local reference
			// table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the getActiveLocale callback from Java into managed code. It stays
		/// null until the handler is first requested.
		/// </summary>
		static Delegate? cb_getActiveLocale;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and returns that same instance on every later call.
		/// JNINativeWrapper.CreateDelegate wraps n_GetActiveLocale so it can be registered as a
		/// native method callback.
		/// </summary>
		static Delegate GetGetActiveLocaleHandler ()
		{
			if (cb_getActiveLocale == null)
				cb_getActiveLocale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActiveLocale);
			return cb_getActiveLocale;
		}

		/// <summary>
		/// Java calls in here with the JNI environment pointer and a handle to the Java object.
		/// DoNotTransfer leaves ownership of native__this with the caller, so the managed wrapper
		/// never frees it.
		/// </summary>
		static IntPtr n_GetActiveLocale (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle produces a local reference for the managed Locale, and that
			// reference becomes the Java return value.
			return JNIEnv.ToLocalJniHandle (__this.ActiveLocale);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the Java method ID; IntPtr.Zero means the lookup has not run yet.
		/// </summary>
		IntPtr id_getActiveLocale;
		public global::Java.Util.Locale? ActiveLocale {
			// The first read resolves getActiveLocale with signature "()Ljava/util/Locale;" on
			// class_ref. Later reads skip the lookup and reuse the stored ID.
			get {
				if (id_getActiveLocale == IntPtr.Zero)
					id_getActiveLocale = JNIEnv.GetMethodID (class_ref, "getActiveLocale", "()Ljava/util/Locale;");
				// CallObjectMethod returns a local reference. TransferLocalRef lets the Locale
				// wrapper take it over, so no separate DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (JNIEnv.CallObjectMethod (Handle, id_getActiveLocale), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getApplicationBaseDir, following the same lazy-delegate pattern as
		/// getActiveLocale, but carrying a java.io.File back to Java.
		/// </summary>
		static Delegate? cb_getApplicationBaseDir;
#pragma warning disable 0169
		static Delegate GetGetApplicationBaseDirHandler ()
		{
			if (cb_getApplicationBaseDir == null)
				cb_getApplicationBaseDir = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationBaseDir);
			return cb_getApplicationBaseDir;
		}

		static IntPtr n_GetApplicationBaseDir (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The File returned by the managed implementation is passed back to Java as a local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.ApplicationBaseDir);
		}
#pragma warning restore 0169

		IntPtr id_getApplicationBaseDir;
		/// <summary>
		/// The result stays a Java File wrapper; no managed path string is built from it.
		/// </summary>
		public global::Java.IO.File? ApplicationBaseDir {
			get {
				if (id_getApplicationBaseDir == IntPtr.Zero)
					id_getApplicationBaseDir = JNIEnv.GetMethodID (class_ref, "getApplicationBaseDir", "()Ljava/io/File;");
				// Same lookup, call and wrap sequence as ActiveLocale, but the wrapper type is
				// Java.IO.File.
				return global::Java.Lang.Object.GetObject<global::Java.IO.File> (JNIEnv.CallObjectMethod (Handle, id_getApplicationBaseDir), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getApplicationCacheDir, filled on first request by the handler below.
		/// </summary>
		static Delegate? cb_getApplicationCacheDir;
#pragma warning disable 0169
		static Delegate GetGetApplicationCacheDirHandler ()
		{
			if (cb_getApplicationCacheDir == null)
				cb_getApplicationCacheDir = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationCacheDir);
			return cb_getApplicationCacheDir;
		}

		/// <summary>
		/// Bridges a Java call to the managed ApplicationCacheDir and returns the File as a new
		/// local reference.
		/// </summary>
		static IntPtr n_GetApplicationCacheDir (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ApplicationCacheDir);
		}
#pragma warning restore 0169

		IntPtr id_getApplicationCacheDir;
		/// <summary>
		/// Uses the "()Ljava/io/File;" signature, the same as ApplicationBaseDir, and has its own
		/// cached method ID.
		/// </summary>
		public global::Java.IO.File? ApplicationCacheDir {
			get {
				if (id_getApplicationCacheDir == IntPtr.Zero)
					id_getApplicationCacheDir = JNIEnv.GetMethodID (class_ref, "getApplicationCacheDir", "()Ljava/io/File;");
				return global::Java.Lang.Object.GetObject<global::Java.IO.File> (JNIEnv.CallObjectMethod (Handle, id_getApplicationCacheDir), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getApplicationName, the first of the members that return strings.
		/// </summary>
		static Delegate? cb_getApplicationName;
#pragma warning disable 0169
		static Delegate GetGetApplicationNameHandler ()
		{
			if (cb_getApplicationName == null)
				cb_getApplicationName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationName);
			return cb_getApplicationName;
		}

		static IntPtr n_GetApplicationName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JNIEnv.NewString builds a java.lang.String from the managed value so Java receives a
			// string object as the return value.
			return JNIEnv.NewString (__this.ApplicationName);
		}
#pragma warning restore 0169

		IntPtr id_getApplicationName;
		/// <summary>
		/// String-valued members all follow this pattern: look up the ID once, call the method,
		/// then convert the Java string to a managed one.
		/// </summary>
		public string? ApplicationName {
			get {
				if (id_getApplicationName == IntPtr.Zero)
					id_getApplicationName = JNIEnv.GetMethodID (class_ref, "getApplicationName", "()Ljava/lang/String;");
				// GetString copies the returned java.lang.String into a managed string. With
				// TransferLocalRef it also frees the local reference from CallObjectMethod.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getApplicationPackageName.
		/// </summary>
		static Delegate? cb_getApplicationPackageName;
#pragma warning disable 0169
		static Delegate GetGetApplicationPackageNameHandler ()
		{
			if (cb_getApplicationPackageName == null)
				cb_getApplicationPackageName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationPackageName);
			return cb_getApplicationPackageName;
		}

		static IntPtr n_GetApplicationPackageName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed package name into a new Java string for the return value.
			return JNIEnv.NewString (__this.ApplicationPackageName);
		}
#pragma warning restore 0169

		IntPtr id_getApplicationPackageName;
		/// <summary>
		/// Same string pattern as ApplicationName, with its own cached method ID.
		/// </summary>
		public string? ApplicationPackageName {
			get {
				if (id_getApplicationPackageName == IntPtr.Zero)
					id_getApplicationPackageName = JNIEnv.GetMethodID (class_ref, "getApplicationPackageName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationPackageName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getApplicationVersion.
		/// </summary>
		static Delegate? cb_getApplicationVersion;
#pragma warning disable 0169
		static Delegate GetGetApplicationVersionHandler ()
		{
			if (cb_getApplicationVersion == null)
				cb_getApplicationVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationVersion);
			return cb_getApplicationVersion;
		}

		static IntPtr n_GetApplicationVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed version text to Java as a new Java string.
			return JNIEnv.NewString (__this.ApplicationVersion);
		}
#pragma warning restore 0169

		IntPtr id_getApplicationVersion;
		/// <summary>
		/// Reads the version string through the cached getApplicationVersion ID.
		/// </summary>
		public string? ApplicationVersion {
			get {
				if (id_getApplicationVersion == IntPtr.Zero)
					id_getApplicationVersion = JNIEnv.GetMethodID (class_ref, "getApplicationVersion", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationVersion), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getApplicationVersionCode.
		/// </summary>
		static Delegate? cb_getApplicationVersionCode;
#pragma warning disable 0169
		static Delegate GetGetApplicationVersionCodeHandler ()
		{
			if (cb_getApplicationVersionCode == null)
				cb_getApplicationVersionCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplicationVersionCode);
			return cb_getApplicationVersionCode;
		}

		static IntPtr n_GetApplicationVersionCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The version code crosses back to Java as a string, so the managed side must supply
			// text rather than a number.
			return JNIEnv.NewString (__this.ApplicationVersionCode);
		}
#pragma warning restore 0169

		IntPtr id_getApplicationVersionCode;
		/// <summary>
		/// The JNI signature returns java.lang.String, so the version code arrives here as text and
		/// is not parsed into a number.
		/// </summary>
		public string? ApplicationVersionCode {
			get {
				if (id_getApplicationVersionCode == IntPtr.Zero)
					id_getApplicationVersionCode = JNIEnv.GetMethodID (class_ref, "getApplicationVersionCode", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getApplicationVersionCode), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getCanonicalPlatformName.
		/// </summary>
		static Delegate? cb_getCanonicalPlatformName;
#pragma warning disable 0169
		static Delegate GetGetCanonicalPlatformNameHandler ()
		{
			if (cb_getCanonicalPlatformName == null)
				cb_getCanonicalPlatformName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCanonicalPlatformName);
			return cb_getCanonicalPlatformName;
		}

		static IntPtr n_GetCanonicalPlatformName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the managed platform name in a new Java string for the caller.
			return JNIEnv.NewString (__this.CanonicalPlatformName);
		}
#pragma warning restore 0169

		IntPtr id_getCanonicalPlatformName;
		/// <summary>
		/// Same lookup, call and string conversion as the other string members.
		/// </summary>
		public string? CanonicalPlatformName {
			get {
				if (id_getCanonicalPlatformName == IntPtr.Zero)
					id_getCanonicalPlatformName = JNIEnv.GetMethodID (class_ref, "getCanonicalPlatformName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getCanonicalPlatformName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getCurrentOrientation. Its delegate type is Func&lt;IntPtr, IntPtr,
		/// int&gt; because the Java method returns a primitive.
		/// </summary>
		static Delegate? cb_getCurrentOrientation;
#pragma warning disable 0169
		static Delegate GetGetCurrentOrientationHandler ()
		{
			if (cb_getCurrentOrientation == null)
				cb_getCurrentOrientation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentOrientation);
			return cb_getCurrentOrientation;
		}

		/// <summary>
		/// Returns the int unchanged; a primitive needs no JNI reference, so nothing is created or
		/// freed.
		/// </summary>
		static int n_GetCurrentOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CurrentOrientation;
		}
#pragma warning restore 0169

		IntPtr id_getCurrentOrientation;
		/// <summary>
		/// Among the parameterless members this is the only one with a primitive result.
		/// </summary>
		public int CurrentOrientation {
			get {
				if (id_getCurrentOrientation == IntPtr.Zero)
					id_getCurrentOrientation = JNIEnv.GetMethodID (class_ref, "getCurrentOrientation", "()I");
				// CallIntMethod returns the value directly, so there is no reference to take over.
				// The "()I" signature has to match the Java method exactly for the ID lookup to
				// succeed.
				return JNIEnv.CallIntMethod (Handle, id_getCurrentOrientation);
			}
		}

		/// <summary>
		/// Callback cache for getDefaultUserAgent.
		/// </summary>
		static Delegate? cb_getDefaultUserAgent;
#pragma warning disable 0169
		static Delegate GetGetDefaultUserAgentHandler ()
		{
			if (cb_getDefaultUserAgent == null)
				cb_getDefaultUserAgent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultUserAgent);
			return cb_getDefaultUserAgent;
		}

		static IntPtr n_GetDefaultUserAgent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed user-agent text into a Java string for the return value.
			return JNIEnv.NewString (__this.DefaultUserAgent);
		}
#pragma warning restore 0169

		IntPtr id_getDefaultUserAgent;
		/// <summary>
		/// Reads the user-agent string through a lazily cached method ID.
		/// </summary>
		public string? DefaultUserAgent {
			get {
				if (id_getDefaultUserAgent == IntPtr.Zero)
					id_getDefaultUserAgent = JNIEnv.GetMethodID (class_ref, "getDefaultUserAgent", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDefaultUserAgent), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getDeviceBuildId.
		/// </summary>
		static Delegate? cb_getDeviceBuildId;
#pragma warning disable 0169
		static Delegate GetGetDeviceBuildIdHandler ()
		{
			if (cb_getDeviceBuildId == null)
				cb_getDeviceBuildId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceBuildId);
			return cb_getDeviceBuildId;
		}

		static IntPtr n_GetDeviceBuildId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed build ID to Java as a new Java string.
			return JNIEnv.NewString (__this.DeviceBuildId);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceBuildId;
		/// <summary>
		/// Same string pattern, keyed on the getDeviceBuildId method ID.
		/// </summary>
		public string? DeviceBuildId {
			get {
				if (id_getDeviceBuildId == IntPtr.Zero)
					id_getDeviceBuildId = JNIEnv.GetMethodID (class_ref, "getDeviceBuildId", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceBuildId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getDeviceManufacturer.
		/// </summary>
		static Delegate? cb_getDeviceManufacturer;
#pragma warning disable 0169
		static Delegate GetGetDeviceManufacturerHandler ()
		{
			if (cb_getDeviceManufacturer == null)
				cb_getDeviceManufacturer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceManufacturer);
			return cb_getDeviceManufacturer;
		}

		static IntPtr n_GetDeviceManufacturer (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes the managed manufacturer text back to Java as a new string.
			return JNIEnv.NewString (__this.DeviceManufacturer);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceManufacturer;
		/// <summary>
		/// Looks up getDeviceManufacturer once, then converts each result to a managed string.
		/// </summary>
		public string? DeviceManufacturer {
			get {
				if (id_getDeviceManufacturer == IntPtr.Zero)
					id_getDeviceManufacturer = JNIEnv.GetMethodID (class_ref, "getDeviceManufacturer", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceManufacturer), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getDeviceName.
		/// </summary>
		static Delegate? cb_getDeviceName;
#pragma warning disable 0169
		static Delegate GetGetDeviceNameHandler ()
		{
			if (cb_getDeviceName == null)
				cb_getDeviceName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceName);
			return cb_getDeviceName;
		}

		static IntPtr n_GetDeviceName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the managed device name in a new Java string.
			return JNIEnv.NewString (__this.DeviceName);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceName;
		/// <summary>
		/// Same string pattern, through the cached getDeviceName method ID.
		/// </summary>
		public string? DeviceName {
			get {
				if (id_getDeviceName == IntPtr.Zero)
					id_getDeviceName = JNIEnv.GetMethodID (class_ref, "getDeviceName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDeviceName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getDeviceType, which returns an object rather than a string.
		/// </summary>
		static Delegate? cb_getDeviceType;
#pragma warning disable 0169
		static Delegate GetGetDeviceTypeHandler ()
		{
			if (cb_getDeviceType == null)
				cb_getDeviceType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceType);
			return cb_getDeviceType;
		}

		static IntPtr n_GetDeviceType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed DeviceType wrapper goes back to Java as a local reference to the
			// underlying Java object.
			return JNIEnv.ToLocalJniHandle (__this.DeviceType);
		}
#pragma warning restore 0169

		IntPtr id_getDeviceType;
		/// <summary>
		/// The signature names the nested Java type DeviceInforming$DeviceType ('$' separates
		/// nested classes in JNI names), and the managed side maps it to DeviceInformingDeviceType.
		/// </summary>
		public global::Com.Adobe.Marketing.Mobile.Services.DeviceInformingDeviceType? DeviceType {
			get {
				if (id_getDeviceType == IntPtr.Zero)
					id_getDeviceType = JNIEnv.GetMethodID (class_ref, "getDeviceType", "()Lcom/adobe/marketing/mobile/services/DeviceInforming$DeviceType;");
				// GetObject wraps the returned reference as DeviceInformingDeviceType and takes
				// over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.DeviceInformingDeviceType> (JNIEnv.CallObjectMethod (Handle, id_getDeviceType), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getDisplayInformation.
		/// </summary>
		static Delegate? cb_getDisplayInformation;
#pragma warning disable 0169
		static Delegate GetGetDisplayInformationHandler ()
		{
			if (cb_getDisplayInformation == null)
				cb_getDisplayInformation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDisplayInformation);
			return cb_getDisplayInformation;
		}

		static IntPtr n_GetDisplayInformation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed display-information object to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.DisplayInformation);
		}
#pragma warning restore 0169

		IntPtr id_getDisplayInformation;
		/// <summary>
		/// The nested Java type DeviceInforming$DisplayInformation is mapped to its own managed
		/// interface, IDeviceInformingDisplayInformation.
		/// </summary>
		public global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingDisplayInformation? DisplayInformation {
			get {
				if (id_getDisplayInformation == IntPtr.Zero)
					id_getDisplayInformation = JNIEnv.GetMethodID (class_ref, "getDisplayInformation", "()Lcom/adobe/marketing/mobile/services/DeviceInforming$DisplayInformation;");
				// The result is requested through the managed interface type
				// IDeviceInformingDisplayInformation, not a concrete class.
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingDisplayInformation> (JNIEnv.CallObjectMethod (Handle, id_getDisplayInformation), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getLocaleString.
		/// </summary>
		static Delegate? cb_getLocaleString;
#pragma warning disable 0169
		static Delegate GetGetLocaleStringHandler ()
		{
			if (cb_getLocaleString == null)
				cb_getLocaleString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocaleString);
			return cb_getLocaleString;
		}

		static IntPtr n_GetLocaleString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed locale text into a new Java string.
			return JNIEnv.NewString (__this.LocaleString);
		}
#pragma warning restore 0169

		IntPtr id_getLocaleString;
		/// <summary>
		/// String result, read with the same conversion used for ApplicationName; it is separate
		/// from the Locale object that ActiveLocale returns.
		/// </summary>
		public string? LocaleString {
			get {
				if (id_getLocaleString == IntPtr.Zero)
					id_getLocaleString = JNIEnv.GetMethodID (class_ref, "getLocaleString", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getLocaleString), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getMobileCarrierName.
		/// </summary>
		static Delegate? cb_getMobileCarrierName;
#pragma warning disable 0169
		static Delegate GetGetMobileCarrierNameHandler ()
		{
			if (cb_getMobileCarrierName == null)
				cb_getMobileCarrierName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMobileCarrierName);
			return cb_getMobileCarrierName;
		}

		static IntPtr n_GetMobileCarrierName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed carrier name to Java as a new Java string.
			return JNIEnv.NewString (__this.MobileCarrierName);
		}
#pragma warning restore 0169

		IntPtr id_getMobileCarrierName;
		/// <summary>
		/// Reads the carrier name through its cached method ID and converts it to a managed string.
		/// </summary>
		public string? MobileCarrierName {
			get {
				if (id_getMobileCarrierName == IntPtr.Zero)
					id_getMobileCarrierName = JNIEnv.GetMethodID (class_ref, "getMobileCarrierName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getMobileCarrierName), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getNetworkConnectionStatus.
		/// </summary>
		static Delegate? cb_getNetworkConnectionStatus;
#pragma warning disable 0169
		static Delegate GetGetNetworkConnectionStatusHandler ()
		{
			if (cb_getNetworkConnectionStatus == null)
				cb_getNetworkConnectionStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNetworkConnectionStatus);
			return cb_getNetworkConnectionStatus;
		}

		static IntPtr n_GetNetworkConnectionStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed status object goes back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.NetworkConnectionStatus);
		}
#pragma warning restore 0169

		IntPtr id_getNetworkConnectionStatus;
		/// <summary>
		/// The signature names the nested Java type DeviceInforming$ConnectionStatus, which the
		/// managed side maps to DeviceInformingConnectionStatus.
		/// </summary>
		public global::Com.Adobe.Marketing.Mobile.Services.DeviceInformingConnectionStatus? NetworkConnectionStatus {
			get {
				if (id_getNetworkConnectionStatus == IntPtr.Zero)
					id_getNetworkConnectionStatus = JNIEnv.GetMethodID (class_ref, "getNetworkConnectionStatus", "()Lcom/adobe/marketing/mobile/services/DeviceInforming$ConnectionStatus;");
				// Wraps the returned reference as DeviceInformingConnectionStatus and takes over
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.DeviceInformingConnectionStatus> (JNIEnv.CallObjectMethod (Handle, id_getNetworkConnectionStatus), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getOperatingSystemVersion.
		/// </summary>
		static Delegate? cb_getOperatingSystemVersion;
#pragma warning disable 0169
		static Delegate GetGetOperatingSystemVersionHandler ()
		{
			if (cb_getOperatingSystemVersion == null)
				cb_getOperatingSystemVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOperatingSystemVersion);
			return cb_getOperatingSystemVersion;
		}

		static IntPtr n_GetOperatingSystemVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the managed OS version text in a new Java string.
			return JNIEnv.NewString (__this.OperatingSystemVersion);
		}
#pragma warning restore 0169

		IntPtr id_getOperatingSystemVersion;
		/// <summary>
		/// Same string pattern as the other text members, with its own method ID.
		/// </summary>
		public string? OperatingSystemVersion {
			get {
				if (id_getOperatingSystemVersion == IntPtr.Zero)
					id_getOperatingSystemVersion = JNIEnv.GetMethodID (class_ref, "getOperatingSystemVersion", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getOperatingSystemVersion), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getRunMode.
		/// </summary>
		static Delegate? cb_getRunMode;
#pragma warning disable 0169
		static Delegate GetGetRunModeHandler ()
		{
			if (cb_getRunMode == null)
				cb_getRunMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRunMode);
			return cb_getRunMode;
		}

		static IntPtr n_GetRunMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed run-mode text to Java as a new string.
			return JNIEnv.NewString (__this.RunMode);
		}
#pragma warning restore 0169

		IntPtr id_getRunMode;
		/// <summary>
		/// Reads the run mode as a string through the cached getRunMode ID.
		/// </summary>
		public string? RunMode {
			get {
				if (id_getRunMode == IntPtr.Zero)
					id_getRunMode = JNIEnv.GetMethodID (class_ref, "getRunMode", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRunMode), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getAsset. The delegate takes one more IntPtr than the parameterless
		/// callbacks because the Java method has a String argument.
		/// </summary>
		static Delegate? cb_getAsset_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetAsset_Ljava_lang_String_Handler ()
		{
			if (cb_getAsset_Ljava_lang_String_ == null)
				cb_getAsset_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAsset_Ljava_lang_String_);
			return cb_getAsset_Ljava_lang_String_;
		}

		/// <summary>
		/// Handles a Java call to getAsset(String) on a managed implementation.
		/// </summary>
		static IntPtr n_GetAsset_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string argument into a managed string. DoNotTransfer leaves the
			// caller's reference alone, since Java still owns it.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// InputStreamAdapter.ToLocalJniHandle presents the managed Stream to Java as a
			// java.io.InputStream and returns a local reference to it.
			IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.GetAsset (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getAsset_Ljava_lang_String_;
		/// <summary>
		/// Returns the Java InputStream from getAsset as a .NET Stream.
		/// </summary>
		public unsafe global::System.IO.Stream? GetAsset (string? p0)
		{
			if (id_getAsset_Ljava_lang_String_ == IntPtr.Zero)
				id_getAsset_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getAsset", "(Ljava/lang/String;)Ljava/io/InputStream;");
			// The managed argument must become a Java string before the call; this creates a local
			// reference that is freed below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// JNI takes arguments as a JValue array. One slot is allocated on the stack, which is
			// why the method is marked unsafe.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// InputStreamInvoker.FromJniHandle wraps the returned InputStream as a .NET Stream and
			// takes over its local reference.
			var __rm = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getAsset_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleted only after the call has returned, because Java reads the argument string
			// during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Callback cache for getPropertyFromManifest.
		/// </summary>
		static Delegate? cb_getPropertyFromManifest_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetPropertyFromManifest_Ljava_lang_String_Handler ()
		{
			if (cb_getPropertyFromManifest_Ljava_lang_String_ == null)
				cb_getPropertyFromManifest_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetPropertyFromManifest_Ljava_lang_String_);
			return cb_getPropertyFromManifest_Ljava_lang_String_;
		}

		/// <summary>
		/// Handles a Java call to getPropertyFromManifest(String) on a managed implementation.
		/// </summary>
		static IntPtr n_GetPropertyFromManifest_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed lookup result is converted into a new Java string for the return value.
			IntPtr __ret = JNIEnv.NewString (__this.GetPropertyFromManifest (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getPropertyFromManifest_Ljava_lang_String_;
		/// <summary>
		/// Passes a property name to the Java method and returns its String result.
		/// </summary>
		public unsafe string? GetPropertyFromManifest (string? p0)
		{
			if (id_getPropertyFromManifest_Ljava_lang_String_ == IntPtr.Zero)
				id_getPropertyFromManifest_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getPropertyFromManifest", "(Ljava/lang/String;)Ljava/lang/String;");
			// Creates the Java form of the property name as a local reference, which must be freed
			// after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			// GetString converts the Java result into a managed string and frees the returned
			// local reference.
			var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPropertyFromManifest_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the argument string. Without this, each call would leave one more local
			// reference in the current frame.
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		/// <summary>
		/// Callback cache for registerOneTimeNetworkConnectionActiveListener. The delegate returns
		/// bool to match the Java "Z" return type.
		/// </summary>
		static Delegate? cb_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_;
#pragma warning disable 0169
		static Delegate GetRegisterOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_Handler ()
		{
			if (cb_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_ == null)
				cb_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RegisterOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_);
			return cb_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_;
		}

		/// <summary>
		/// Handles a Java call that registers a listener on a managed implementation and returns
		/// its boolean result.
		/// </summary>
		static bool n_RegisterOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInforming> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java listener handle as the managed listener interface. DoNotTransfer
			// keeps the caller's reference intact.
			global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingNetworkConnectionActiveListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingNetworkConnectionActiveListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed implementation's boolean result goes straight back to Java.
			bool __ret = __this.RegisterOneTimeNetworkConnectionActiveListener (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_;
		/// <summary>
		/// Passes a listener to the Java method and returns the boolean the Java method gives back.
		/// </summary>
		public unsafe bool RegisterOneTimeNetworkConnectionActiveListener (global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingNetworkConnectionActiveListener? p0)
		{
			if (id_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_ == IntPtr.Zero)
				id_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_ = JNIEnv.GetMethodID (class_ref, "registerOneTimeNetworkConnectionActiveListener", "(Lcom/adobe/marketing/mobile/services/DeviceInforming$NetworkConnectionActiveListener;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null listener is sent as IntPtr.Zero, which Java sees as null. Otherwise the
			// listener's own handle is passed, so no local reference is created and none has to be
			// deleted afterwards.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// CallBooleanMethod returns a primitive, so the result needs no reference cleanup.
			bool __rm = JNIEnv.CallBooleanMethod (Handle, id_registerOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_, __args);
			return __rm;
		}

	}
}
