/*
 * Exposes a Java key-value store to .NET in which every entry is addressed by a string key. Seven
 * typed getters and seven typed setters cover boolean, double, float, int, long, string and
 * string-to-string map values, and Contains, Remove for a single key and RemoveAll complete the
 * interface. Each getter except GetMap takes the key plus a second argument of the same type it
 * returns, while GetMap takes only the key. Each member is bound by a Register attribute to the
 * Java method of the same lower-camel name, so the JNI signature in that attribute must match the
 * Java declaration exactly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Adobe.Marketing.Mobile.Services {
	/// <summary>
	/// Binds to the Java type com/adobe/marketing/mobile/services/NamedCollection, and the named
	/// invoker wraps Java instances passed into .NET. The JNI signatures on the members fix the
	/// Java types. For example, getLong's (Ljava/lang/String;J)J reads as a String and a long in
	/// and a long out, where J is Java's 64-bit long and so C# long, while F and D stand for float
	/// and double. Map values cross as java.util.Map and appear here as IDictionary&lt;string,
	/// string&gt;, so both keys and values are strings.
	/// </summary>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/services/NamedCollection", "", "Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker")]
	public interface INamedCollection : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		// The following are methods from: com.adobe.marketing.mobile.services.NamedCollection
		/// <java-name>
		/// contains (Ljava/lang/String;)Z
		/// </java-name>
		[global::Android.Runtime.Register ("contains", "(Ljava/lang/String;)Z", "GetContains_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		bool Contains (global::System.String p0);

		/// <java-name>
		/// getBoolean (Ljava/lang/String;Z)Z
		/// </java-name>
		[global::Android.Runtime.Register ("getBoolean", "(Ljava/lang/String;Z)Z", "GetGetBoolean_Ljava_lang_String_ZHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		bool GetBoolean (global::System.String p0, bool p1);

		/// <java-name>
		/// getDouble (Ljava/lang/String;D)D
		/// </java-name>
		[global::Android.Runtime.Register ("getDouble", "(Ljava/lang/String;D)D", "GetGetDouble_Ljava_lang_String_DHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		double GetDouble (global::System.String p0, double p1);

		/// <java-name>
		/// getFloat (Ljava/lang/String;F)F
		/// </java-name>
		[global::Android.Runtime.Register ("getFloat", "(Ljava/lang/String;F)F", "GetGetFloat_Ljava_lang_String_FHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		float GetFloat (global::System.String p0, float p1);

		/// <java-name>
		/// getInt (Ljava/lang/String;I)I
		/// </java-name>
		[global::Android.Runtime.Register ("getInt", "(Ljava/lang/String;I)I", "GetGetInt_Ljava_lang_String_IHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		int GetInt (global::System.String p0, int p1);

		/// <java-name>
		/// getLong (Ljava/lang/String;J)J
		/// </java-name>
		[global::Android.Runtime.Register ("getLong", "(Ljava/lang/String;J)J", "GetGetLong_Ljava_lang_String_JHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		long GetLong (global::System.String p0, long p1);

		/// <java-name>
		/// getMap (Ljava/lang/String;)Ljava/util/Map;
		/// </java-name>
		[global::Android.Runtime.Register ("getMap", "(Ljava/lang/String;)Ljava/util/Map;", "GetGetMap_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		global::System.Collections.Generic.IDictionary<string, string> GetMap (global::System.String p0);

		/// <java-name>
		/// getString (Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;
		/// </java-name>
		[global::Android.Runtime.Register ("getString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		global::System.String GetString (global::System.String p0, global::System.String p1);

		/// <java-name>
		/// remove (Ljava/lang/String;)V
		/// </java-name>
		[global::Android.Runtime.Register ("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void Remove (global::System.String p0);

		/// <java-name>
		/// removeAll ()V
		/// </java-name>
		[global::Android.Runtime.Register ("removeAll", "()V", "GetRemoveAllHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void RemoveAll ();

		/// <java-name>
		/// setBoolean (Ljava/lang/String;Z)V
		/// </java-name>
		[global::Android.Runtime.Register ("setBoolean", "(Ljava/lang/String;Z)V", "GetSetBoolean_Ljava_lang_String_ZHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetBoolean (global::System.String p0, bool p1);

		/// <java-name>
		/// setDouble (Ljava/lang/String;D)V
		/// </java-name>
		[global::Android.Runtime.Register ("setDouble", "(Ljava/lang/String;D)V", "GetSetDouble_Ljava_lang_String_DHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetDouble (global::System.String p0, double p1);

		/// <java-name>
		/// setFloat (Ljava/lang/String;F)V
		/// </java-name>
		[global::Android.Runtime.Register ("setFloat", "(Ljava/lang/String;F)V", "GetSetFloat_Ljava_lang_String_FHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetFloat (global::System.String p0, float p1);

		/// <java-name>
		/// setInt (Ljava/lang/String;I)V
		/// </java-name>
		[global::Android.Runtime.Register ("setInt", "(Ljava/lang/String;I)V", "GetSetInt_Ljava_lang_String_IHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetInt (global::System.String p0, int p1);

		/// <java-name>
		/// setLong (Ljava/lang/String;J)V
		/// </java-name>
		[global::Android.Runtime.Register ("setLong", "(Ljava/lang/String;J)V", "GetSetLong_Ljava_lang_String_JHandler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetLong (global::System.String p0, long p1);

		/// <java-name>
		/// setMap (Ljava/lang/String;Ljava/util/Map;)V
		/// </java-name>
		[global::Android.Runtime.Register ("setMap", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSetMap_Ljava_lang_String_Ljava_util_Map_Handler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetMap (global::System.String p0, global::System.Collections.Generic.IDictionary<string, string> p1);

		/// <java-name>
		/// setString (Ljava/lang/String;Ljava/lang/String;)V
		/// </java-name>
		[global::Android.Runtime.Register ("setString", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetString_Ljava_lang_String_Ljava_lang_String_Handler:Com.Adobe.Marketing.Mobile.Services.INamedCollectionInvoker, Adobe.ACPCore.Android")]
		void SetString (global::System.String p0, global::System.String p1);

	}
}
