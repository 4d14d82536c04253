/*
 * Wraps a Java identity record made of an origin, a type, an id string and an authentication
 * state, together with that class's two static serializer objects and its nested
 * authentication-state enum. The constructor creates the Java object from four arguments and binds
 * this wrapper to it. The three string getters call the Java getters nonvirtually.
 * GetAuthenticationState is virtual and is registered with a callback, so a managed subclass can
 * override it and Java calls reach that override through n_GetAuthenticationState. The nested enum
 * offers static constants, ValueOf, Values and a protected integer value read from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile {

	/// <summary>
	///  A class to represent the first-class Experience Cloud identity.
	/// </summary>
	/// <remarks>
	///  <para> A class to represent the first-class Experience Cloud identity.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/adobe/marketing/mobile/VisitorID", DoNotGenerateAcw=true)]
	public partial class VisitorID : global::Java.Lang.Object {
		/// <summary>
		/// Reads the Java static serializer field on each access. It is typed nullable because,
		/// unlike the enum constants below, the result is not asserted non-null.
		/// </summary>
		[Register ("LIST_VARIANT_SERIALIZER")]
		public static global::Com.Adobe.Marketing.Mobile.IVariantSerializer? ListVariantSerializer {
			get {
				global::Com.Adobe.Marketing.Mobile.IVariantSerializer? __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IVariantSerializer> (_members.StaticFields.GetObjectValue ("LIST_VARIANT_SERIALIZER.Lcom/adobe/marketing/mobile/VariantSerializer;").Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			}
		}

		/// <summary>
		/// Same as ListVariantSerializer, applied to the other serializer field.
		/// </summary>
		[Register ("VARIANT_SERIALIZER")]
		public static global::Com.Adobe.Marketing.Mobile.IVariantSerializer? VariantSerializer {
			get {
				global::Com.Adobe.Marketing.Mobile.IVariantSerializer? __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.IVariantSerializer> (_members.StaticFields.GetObjectValue ("VARIANT_SERIALIZER.Lcom/adobe/marketing/mobile/VariantSerializer;").Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			}
		}

		/// <summary>
		/// JNI handle of the Java class, resolved through _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class this class's member lookup, so calls resolve against the VisitorID
		/// Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, tells the base class the Java class and managed type this binding
		/// covers, as distinct from a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so subclasses can also wrap an existing Java reference; transfer decides who
		/// owns that reference.
		/// </summary>
		protected VisitorID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Cached delegate for the Java-to-managed callback; it is filled on the first
		/// GetGetAuthenticationStateHandler call and then reused.
		/// </summary>
		static Delegate? cb_getAuthenticationState;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID']/constructor[@name='VisitorID' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.adobe.marketing.mobile.VisitorID.AuthenticationState']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;)V", "")]
		public unsafe VisitorID (string? idOrigin, string? idType, string? id, global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState? authenticationState) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a handle is already bound, so one managed object never
			// gets two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			// Three local string references, released together in finally; a null string becomes a
			// null Java argument.
			IntPtr native_idOrigin = JNIEnv.NewString (idOrigin);
			IntPtr native_idType = JNIEnv.NewString (idType);
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_idOrigin);
				__args [1] = new JniArgumentValue (native_idType);
				__args [2] = new JniArgumentValue (native_id);
				// A null state passes a zero handle, so Java receives null.
				__args [3] = new JniArgumentValue ((authenticationState == null) ? IntPtr.Zero : ((global::Java.Lang.Object) authenticationState).Handle);
				// GetType() lets StartCreateInstance create the Java class that matches a managed
				// subclass rather than always creating VisitorID itself.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;)V", GetType (), __args);
				// Binding the handle before FinishCreateInstance means that, if the Java
				// constructor calls an overridden getAuthenticationState, the callback can already
				// find this managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_idOrigin);
				JNIEnv.DeleteLocalRef (native_idType);
				JNIEnv.DeleteLocalRef (native_id);
				// Keeps the state wrapper alive until the Java call has finished using its raw
				// handle.
				GC.KeepAlive (authenticationState);
			}
		}

		public unsafe string? Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "")]
			get {
				try {
					// A nonvirtual call, so the getter declared on the Java VisitorID class runs
					// even for a subclass instance; these string properties are not virtual in C#
					// either.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getId.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? IdOrigin {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID']/method[@name='getIdOrigin' and count(parameter)=0]"
			[Register ("getIdOrigin", "()Ljava/lang/String;", "")]
			get {
				try {
					// Same nonvirtual pattern as Id, for the origin string.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getIdOrigin.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? IdType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID']/method[@name='getIdType' and count(parameter)=0]"
			[Register ("getIdType", "()Ljava/lang/String;", "")]
			get {
				try {
					// Same nonvirtual pattern as Id, for the type string.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getIdType.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Named in the Register attribute on GetAuthenticationState, so the runtime can ask for
		/// this delegate when it binds the Java method to managed code. Keeping the delegate in the
		/// static field holds it alive for later calls.
		/// </summary>
		static Delegate GetGetAuthenticationStateHandler ()
		{
			if (cb_getAuthenticationState == null)
				cb_getAuthenticationState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAuthenticationState);
			return cb_getAuthenticationState;
		}

		/// <summary>
		/// Entry point Java uses for getAuthenticationState. It finds the managed object for the
		/// Java this without taking ownership of that reference, runs the possibly overridden C#
		/// method, and returns the result as a new local reference, which is zero for a null state.
		/// </summary>
		static IntPtr n_GetAuthenticationState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Adobe.Marketing.Mobile.VisitorID __this = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.VisitorID> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetAuthenticationState ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID']/method[@name='getAuthenticationState' and count(parameter)=0]"
		[Register ("getAuthenticationState", "()Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;", "GetGetAuthenticationStateHandler")]
		public virtual unsafe global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState? GetAuthenticationState () {
			try {
				// A virtual invocation, so an override on the Java side is reached; GetObject then
				// wraps the returned constant and takes over its local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAuthenticationState.()Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Lookup for the outer Java class; the nested enum below keeps its own.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/VisitorID", typeof (VisitorID));

		[global::Android.Runtime.Register ("com/adobe/marketing/mobile/VisitorID$AuthenticationState", DoNotGenerateAcw=true)]
		public sealed partial class AuthenticationState : global::Java.Lang.Enum {
			/// <summary>
			/// Each of the three constants is read from its Java static field on every access and
			/// asserted non-null.
			/// </summary>
			[Register ("AUTHENTICATED")]
			public static global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState Authenticated {
				get {
					global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState> (_members.StaticFields.GetObjectValue ("AUTHENTICATED.Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;").Handle, JniHandleOwnership.TransferLocalRef)!;
					return __ret;
				}
			}

			/// <summary>
			/// Same pattern as Authenticated, for the LOGGED_OUT field.
			/// </summary>
			[Register ("LOGGED_OUT")]
			public static global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState LoggedOut {
				get {
					global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState> (_members.StaticFields.GetObjectValue ("LOGGED_OUT.Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;").Handle, JniHandleOwnership.TransferLocalRef)!;
					return __ret;
				}
			}

			/// <summary>
			/// Same pattern, for the UNKNOWN field.
			/// </summary>
			[Register ("UNKNOWN")]
			public static global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState Unknown {
				get {
					global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState __ret = global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;").Handle, JniHandleOwnership.TransferLocalRef)!;
					return __ret;
				}
			}

			/// <summary>
			/// new hides the inherited class_ref; this one resolves to the nested Java class, whose
			/// name uses a dollar sign.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the base class the nested enum's lookup rather than the outer class's.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the nested Java class handle to the base class; ThresholdType below reports
			/// the managed type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when the runtime wraps a constant returned from Java, for example by
			/// GetAuthenticationState.
			/// </summary>
			internal AuthenticationState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			/// <summary>
			/// Protected integer read from the Java getValue method; the number for each constant
			/// is defined on the Java side and is not fixed here.
			/// </summary>
			protected unsafe int Value {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID.AuthenticationState']/method[@name='getValue' and count(parameter)=0]"
				[Register ("getValue", "()I", "")]
				get {
					try {
						var __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("getValue.()I", this, null);
						return __rm;
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID.AuthenticationState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;", "")]
			public static unsafe global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState? ValueOf (string? name)
			{
				// Takes the Java constant name, such as "LOGGED_OUT", not the C# property name
				// LoggedOut. An unknown name surfaces the Java valueOf exception. The string's
				// local reference is freed in finally.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.adobe.marketing.mobile']/class[@name='VisitorID.AuthenticationState']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;", "")]
			public static unsafe global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState?[]? Values ()
			{
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/adobe/marketing/mobile/VisitorID$AuthenticationState;", null);
					// Builds a new managed array each call, holding the Java constants in
					// declaration order.
					return (global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Adobe.Marketing.Mobile.VisitorID.AuthenticationState));
				} finally {
				}
			}

			/// <summary>
			/// Separate lookup for the nested Java class, because the outer _members cannot resolve
			/// these members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/adobe/marketing/mobile/VisitorID$AuthenticationState", typeof (AuthenticationState));
		}
	}
}
