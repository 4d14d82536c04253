/*
 * Declares the C# face of a Java service that reports facts about the device, the app and the
 * network. Each member's Register attribute ties it to a Java method name, its JNI signature and a
 * connector on IDeviceInformingInvoker. C# calls go out to Java through that mapping, and Java
 * calls into a C# implementation come back through the connector. The nested Java types the
 * service returns or takes are bound after the interface as their own wrapper types: two enums, a
 * display-information interface and a listener interface.
 */
using System;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// Binds the Java DeviceInforming service (device, app and network facts); Java-side
	/// implementations are reached through IDeviceInformingInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DeviceInforming", "", "Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker")]
	public interface IDeviceInforming : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Returns a Java Locale wrapper, while LocaleString further down returns a plain string,
		/// so a caller picks whichever form it needs.
		/// </summary>
		global::Java.Util.Locale ActiveLocale {
			[global::Android.Runtime.Register ("getActiveLocale", "()Ljava/util/Locale;", "GetGetActiveLocaleHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		/// <summary>
		/// The value is a Java File wrapper, not a managed path, so path text is read through the
		/// File's own members.
		/// </summary>
		global::Java.IO.File ApplicationBaseDir {
			[global::Android.Runtime.Register ("getApplicationBaseDir", "()Ljava/io/File;", "GetGetApplicationBaseDirHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		global::Java.IO.File ApplicationCacheDir {
			[global::Android.Runtime.Register ("getApplicationCacheDir", "()Ljava/io/File;", "GetGetApplicationCacheDirHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string ApplicationName {
			[global::Android.Runtime.Register ("getApplicationName", "()Ljava/lang/String;", "GetGetApplicationNameHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string ApplicationPackageName {
			[global::Android.Runtime.Register ("getApplicationPackageName", "()Ljava/lang/String;", "GetGetApplicationPackageNameHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string ApplicationVersion {
			[global::Android.Runtime.Register ("getApplicationVersion", "()Ljava/lang/String;", "GetGetApplicationVersionHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string ApplicationVersionCode {
			[global::Android.Runtime.Register ("getApplicationVersionCode", "()Ljava/lang/String;", "GetGetApplicationVersionCodeHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string CanonicalPlatformName {
			[global::Android.Runtime.Register ("getCanonicalPlatformName", "()Ljava/lang/String;", "GetGetCanonicalPlatformNameHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		/// <summary>
		/// The descriptor "()I" takes no arguments and returns a JNI int, the same shape as the
		/// _JniMarshal_PP_I connector delegate.
		/// </summary>
		int CurrentOrientation {
			[global::Android.Runtime.Register ("getCurrentOrientation", "()I", "GetGetCurrentOrientationHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string DefaultUserAgent {
			[global::Android.Runtime.Register ("getDefaultUserAgent", "()Ljava/lang/String;", "GetGetDefaultUserAgentHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string DeviceBuildId {
			[global::Android.Runtime.Register ("getDeviceBuildId", "()Ljava/lang/String;", "GetGetDeviceBuildIdHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string DeviceManufacturer {
			[global::Android.Runtime.Register ("getDeviceManufacturer", "()Ljava/lang/String;", "GetGetDeviceManufacturerHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string DeviceName {
			[global::Android.Runtime.Register ("getDeviceName", "()Ljava/lang/String;", "GetGetDeviceNameHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		/// <summary>
		/// In the JNI name "DeviceInforming$DeviceType", the '$' marks a nested Java class, which
		/// C# flattens to the top-level name DeviceInformingDeviceType.
		/// </summary>
		global::Com.Adobe.Marketing.Mobile.Services.DeviceInformingDeviceType DeviceType {
			[global::Android.Runtime.Register ("getDeviceType", "()Lcom/adobe/marketing/mobile/services/DeviceInforming$DeviceType;", "GetGetDeviceTypeHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		/// <summary>
		/// Returns an interface, so a Java object without a C# class is wrapped through the invoker
		/// named in IDeviceInformingDisplayInformation's own Register attribute.
		/// </summary>
		global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingDisplayInformation DisplayInformation {
			[global::Android.Runtime.Register ("getDisplayInformation", "()Lcom/adobe/marketing/mobile/services/DeviceInforming$DisplayInformation;", "GetGetDisplayInformationHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string LocaleString {
			[global::Android.Runtime.Register ("getLocaleString", "()Ljava/lang/String;", "GetGetLocaleStringHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string MobileCarrierName {
			[global::Android.Runtime.Register ("getMobileCarrierName", "()Ljava/lang/String;", "GetGetMobileCarrierNameHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		global::Com.Adobe.Marketing.Mobile.Services.DeviceInformingConnectionStatus NetworkConnectionStatus {
			[global::Android.Runtime.Register ("getNetworkConnectionStatus", "()Lcom/adobe/marketing/mobile/services/DeviceInforming$ConnectionStatus;", "GetGetNetworkConnectionStatusHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string OperatingSystemVersion {
			[global::Android.Runtime.Register ("getOperatingSystemVersion", "()Ljava/lang/String;", "GetGetOperatingSystemVersionHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		string RunMode {
			[global::Android.Runtime.Register ("getRunMode", "()Ljava/lang/String;", "GetGetRunModeHandler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		/// <summary>
		/// Java returns a java.io.InputStream, which the binding surfaces as System.IO.Stream. The
		/// connector name spells the parameter list with '/' and ';' turned into '_', so
		/// "(Ljava/lang/String;)" becomes "Ljava_lang_String_".
		/// </summary>
		[global::Android.Runtime.Register ("getAsset", "(Ljava/lang/String;)Ljava/io/InputStream;", "GetGetAsset_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
		global::System.IO.Stream GetAsset (string p0);

		/// <summary>
		/// The descriptor "(Ljava/lang/String;)Ljava/lang/String;" means one string key goes in and
		/// one string comes back.
		/// </summary>
		[global::Android.Runtime.Register ("getPropertyFromManifest", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetPropertyFromManifest_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
		string GetPropertyFromManifest (string p0);

		/// <summary>
		/// Takes the listener interface bound at the end of this file and returns the JNI boolean
		/// 'Z' as bool. In the connector name, both '/' and '$' in the parameter type become '_',
		/// giving "DeviceInforming_NetworkConnectionActiveListener".
		/// </summary>
		[global::Android.Runtime.Register ("registerOneTimeNetworkConnectionActiveListener", "(Lcom/adobe/marketing/mobile/services/DeviceInforming$NetworkConnectionActiveListener;)Z", "GetRegisterOneTimeNetworkConnectionActiveListener_Lcom_adobe_marketing_mobile_services_DeviceInforming_NetworkConnectionActiveListener_Handler:Com.Adobe.Marketing.Mobile.Services.IDeviceInformingInvoker, Adobe.ACPCore.Android")]
		bool RegisterOneTimeNetworkConnectionActiveListener (global::Com.Adobe.Marketing.Mobile.Services.IDeviceInformingNetworkConnectionActiveListener p0);

	}

	/// <summary>
	/// Binds the Java enum DeviceInforming$DeviceType that DeviceInforming.DeviceType returns.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DeviceInforming$DeviceType", DoNotGenerateAcw=true)]
	public sealed class DeviceInformingDeviceType : global::Java.Lang.Enum {
		/// <summary>
		/// This is the only constructor, and it is internal, so C# code outside the assembly cannot
		/// create values. Instances only wrap Java references handed back by the runtime, and
		/// transfer says whether the wrapper takes over the JNI handle.
		/// </summary>
		internal DeviceInformingDeviceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>
	/// Binds the Java enum DeviceInforming$ConnectionStatus that DeviceInforming.NetworkConnectionStatus
	/// returns.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DeviceInforming$ConnectionStatus", DoNotGenerateAcw=true)]
	public sealed class DeviceInformingConnectionStatus : global::Java.Lang.Enum {
		/// <summary>
		/// As with DeviceInformingDeviceType, the one internal handle constructor means values only
		/// come from Java, for example through NetworkConnectionStatus.
		/// </summary>
		internal DeviceInformingConnectionStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>
	/// Binds the Java interface DeviceInforming$DisplayInformation that DeviceInforming.DisplayInformation
	/// returns.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DeviceInforming$DisplayInformation", "", "Com.Adobe.Marketing.Mobile.Services.IDeviceInformingDisplayInformationInvoker")]
	public interface IDeviceInformingDisplayInformation : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}

	/// <summary>
	/// Binds the Java listener DeviceInforming$NetworkConnectionActiveListener that
	/// RegisterOneTimeNetworkConnectionActiveListener takes.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/DeviceInforming$NetworkConnectionActiveListener", "", "Com.Adobe.Marketing.Mobile.Services.IDeviceInformingNetworkConnectionActiveListenerInvoker")]
	public interface IDeviceInformingNetworkConnectionActiveListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}
}
