/*
 * Exposes a Java hit-queue service to .NET as an interface of six methods, each mapped by its
 * Register attribute onto the Java method of the same lower-camel name. Only Queue takes an
 * argument, a DataEntity, and it reports the outcome as a bool. Count returns the number of
 * entries as an int, and the other four take nothing and return nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// Binds this interface to the Java type com/adobe/marketing/mobile/services/HitQueuing, and
	/// the third argument names the invoker type that wraps a Java object implementing it when one
	/// reaches .NET. Because the interface is IDisposable, such a wrapper releases its Java peer on
	/// Dispose.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/HitQueuing", "", "Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker")]
	public interface IHitQueuing : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		// The following are methods from: com.adobe.marketing.mobile.services.HitQueuing
		/// <java-name>
		/// beginProcessing ()V
		/// </java-name>
		[global::Android.Runtime.Register ("beginProcessing", "()V", "GetBeginProcessingHandler:Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker, Adobe.ACPCore.Android")]
		void BeginProcessing ();

		/// <java-name>
		/// clear ()V
		/// </java-name>
		[global::Android.Runtime.Register ("clear", "()V", "GetClearHandler:Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker, Adobe.ACPCore.Android")]
		void Clear ();

		/// <java-name>
		/// close ()V
		/// </java-name>
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler:Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker, Adobe.ACPCore.Android")]
		void Close ();

		/// <java-name>
		/// count ()I
		/// </java-name>
		[global::Android.Runtime.Register ("count", "()I", "GetCountHandler:Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker, Adobe.ACPCore.Android")]
		int Count ();

		/// <summary>
		/// <para>Queues <c>dataEntity</c> to the persistent queue</para>
		/// </summary>
		/// <java-name>
		/// queue (Lcom/adobe/marketing/mobile/services/DataEntity;)Z
		/// </java-name>
		[global::Android.Runtime.Register ("queue", "(Lcom/adobe/marketing/mobile/services/DataEntity;)Z", "GetQueue_Lcom_adobe_marketing_mobile_services_DataEntity_Handler:Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker, Adobe.ACPCore.Android")]
		bool Queue (global::Com.Adobe.Marketing.Mobile.Services.DataEntity p0);

		/// <java-name>
		/// suspend ()V
		/// </java-name>
		[global::Android.Runtime.Register ("suspend", "()V", "GetSuspendHandler:Com.Adobe.Marketing.Mobile.Services.IHitQueuingInvoker, Adobe.ACPCore.Android")]
		void Suspend ();

	}
}
