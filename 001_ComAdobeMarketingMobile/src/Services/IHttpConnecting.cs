/*
 * Presents the result of a Java HTTP connection to .NET: a status code and message, a string
 * lookup by string key, the response and error bodies as streams, and Close. Each member is bound
 * by a Register attribute to a Java method, and Java getters such as getResponseCode appear here
 * as read-only properties.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// The invoker named here wraps any Java HttpConnecting instance handed to .NET, such as the
	/// argument that INetworkCallback.Call receives.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/HttpConnecting", "", "Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker")]
	public interface IHttpConnecting : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The Java getter returns java.io.InputStream, which the binding exposes as a
		/// System.IO.Stream, and InputStream below is mapped the same way.
		/// </summary>
		global::System.IO.Stream ErrorStream {
			[global::Android.Runtime.Register ("getErrorStream", "()Ljava/io/InputStream;", "GetGetErrorStreamHandler:Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		global::System.IO.Stream InputStream {
			[global::Android.Runtime.Register ("getInputStream", "()Ljava/io/InputStream;", "GetGetInputStreamHandler:Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		global::System.Int32 ResponseCode {
			[global::Android.Runtime.Register ("getResponseCode", "()I", "GetGetResponseCodeHandler:Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		global::System.String ResponseMessage {
			[global::Android.Runtime.Register ("getResponseMessage", "()Ljava/lang/String;", "GetGetResponseMessageHandler:Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker, Adobe.ACPCore.Android")]
			get;
		}

		// The following are methods from: com.adobe.marketing.mobile.services.HttpConnecting
		/// <java-name>
		/// close ()V
		/// </java-name>
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler:Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker, Adobe.ACPCore.Android")]
		void Close ();

		/// <java-name>
		/// getResponsePropertyValue (Ljava/lang/String;)Ljava/lang/String;
		/// </java-name>
		[global::Android.Runtime.Register ("getResponsePropertyValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetResponsePropertyValue_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.IHttpConnectingInvoker, Adobe.ACPCore.Android")]
		global::System.String GetResponsePropertyValue (global::System.String p0);

	}
}
