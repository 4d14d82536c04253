/*
 * Lets .NET code read the display settings of a Java MessageSettings object (size, insets,
 * alignment, animations, gestures, backdrop, parent, takeover flag) and lets Java read them back
 * from a managed implementation. IMessageSettings is the managed contract, and
 * IMessageSettingsInvoker wraps a Java object handle to fulfil it. Each invoker getter looks up
 * its JNI method ID on first use, caches it per instance, and calls the Java method through
 * class_ref. For the reverse direction, each static n_ callback finds the managed object behind a
 * Java reference, reads the property and converts the result to a JNI value; its cb_ delegate is
 * created once and then reused. The constructor must validate the handle and take the class
 * reference before any getter runs, and Dispose releases that reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{
    //
    // Summary:
    //      Interface defines the parameters UI messages.
    public partial interface IMessageSettings : IJavaObject
    {
        //
        // Summary:
        //      Returns the corner radius.
        float CornerRadius
        {
            get;
        }

        //
        // Summary:
        //      Returns the dismiss animation.
        MessageSettingsMessageAnimation DismissAnimation
        {
            get;
        }

        //
        // Summary:
        //      Returns the display animation.
        MessageSettingsMessageAnimation DisplayAnimation
        {
            get;
        }

        //
        // Summary:
        //      Returns the mapping of gestures and URLs.
        //
        // Returns:
        // The list of Gestures associated with this UI message.
        System.Collections.Generic.IDictionary<MessageSettingsMessageGesture, string> Gestures
        {
            // Keys are MessageSettingsMessageGesture values and values are strings; in the invoker
            // this dictionary is built from a java.util.Map returned by getGestures.
            get;
        }

        //
        // Summary:
        //      Returns the height.
        //
        // Returns:
        // The height of this UI message.
        int Height
        {
            get;
        }

        //
        // Summary:
        //      Returns the horizontal alignment.
        MessageSettingsMessageAlignment HorizontalAlign
        {
            get;
        }

        //
        // Summary:
        //      Returns the horizontal inset.
        int HorizontalInset
        {
            get;
        }

        //
        // Summary:
        //      Returns the parent object.
        //
        // Returns:
        // The parent, which can be the message view object or null.
        Java.Lang.Object Parent
        {
            // Typed as the base Java.Lang.Object, so any Java object can come back here, and
            // callers must cast it themselves.
            get;
        }

        //
        // Summary:
        //      Returns whether the UI takeover is true or false.
        //
        // Returns:
        // The boolean signifying if this message is a UI takeover.
        bool UITakeover
        {
            // On the Java side this is a JNI boolean, read through getUITakeover with the "()Z"
            // signature.
            get;
        }

        //
        // Summary:
        //      Returns the vertical alignment.
        //
        // Returns:
        // The vertical alignment of this UI message.
        MessageSettingsMessageAlignment VerticalAlign
        {
            // Vertical and horizontal alignment share the MessageSettingsMessageAlignment type and
            // are read through separate Java getters.
            get;
        }

        //
        // Summary:
        //      Returns the vertical inset.
        int VerticalInset
        {
            get;
        }

        //
        // Summary:
        //      Returns the width.
        //
        // Returns:
        // The width of this UI message.
        int Width
        {
            get;
        }

        //
        // Summary:
        //      Returns the backdrop opacity for this message property.
        //
        // Returns:
        // The backdrop value.
        float BackdropOpacity { get; }

        //
        // Summary:
        //      Returns the backdrop color for the 
        //      fullscreen messages.
        //
        // Returns:
        // The color (i.e. transparent, #000000, etc).
        string BackdropColor { get; }

    }


    // Metadata.xml XPath interface reference: path="/api/package[@name='com.adobe.marketing.mobile.services.ui']/interface[@name='MessageSettings']"
    [Register("com/adobe/marketing/mobile/services/ui/MessageSettings", DoNotGenerateAcw = true)]
    internal class IMessageSettingsInvoker : Java.Lang.Object, IMessageSettings, IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Type metadata shared by every invoker instance, binding the Java type name to this
        /// managed type; it also supplies the interface class handle that Validate checks against.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/adobe/marketing/mobile/services/ui/MessageSettings", typeof(IMessageSettingsInvoker));

        /// <summary>
        /// Class handle of the Java interface itself, used only by Validate's instanceof test,
        /// unlike class_ref, which is the concrete class of one wrapped object.
        /// </summary>
        static IntPtr java_class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

        /// <summary>
        /// Hands the shared _members to the Java.Lang.Object base, hidden from the debugger and
        /// from editor completion.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers { get { return _members; } }

        /// <summary>
        /// Global reference to the runtime class of the wrapped object, set in the constructor;
        /// every GetMethodID call in the getters resolves against it, and this instance owns it
        /// until Dispose deletes it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns class_ref, so the base type's threshold checks use the wrapped object's concrete
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass { get { return class_ref; } }

        /// <summary>
        /// Threshold type comes from _members, so it is the invoker type registered with the Java
        /// type name.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }

        /// <summary>
        /// Returns the managed IMessageSettings for a JNI handle; transfer says whether the
        /// caller's reference is handed over to the returned wrapper or left with the caller.
        /// </summary>
        public static IMessageSettings GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<IMessageSettings>(handle, transfer);
        }

        /// <summary>
        /// Runs as the base constructor argument, so a handle whose object does not implement the
        /// Java interface throws InvalidCastException, naming the real class, before any wrapper
        /// exists; a matching handle is returned unchanged.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}'" +
            $" to type 'com.adobe.marketing.mobile.services.ui.MessageSettings'."); return handle;
        }

        /// <summary>
        /// Deletes the global class reference once; zeroing it afterwards keeps a second Dispose
        /// from deleting the same reference again, and base.Dispose then releases the object handle
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// GetObjectClass yields a local reference that lives only for the current JNI frame, so it
        /// is promoted to a global one for later getter calls and the local one is freed straight
        /// away so local references do not pile up.
        /// </summary>
        public IMessageSettingsInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            this.class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Cached callback delegate; null until GetGetBackdropColorHandler first runs, then reused
        /// for every later request.
        /// </summary>
        static Delegate cb_getBackdropColor;
        /// <summary>
        /// Supplies the delegate that routes a Java getBackdropColor call into n_GetBackdropColor;
        /// the ?? creates it only on the first request.
        /// </summary>
        static Delegate GetGetBackdropColorHandler()
        {
            return cb_getBackdropColor ?? (cb_getBackdropColor = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetBackdropColor));
        }

        /// <summary>
        /// Looks up the managed object for Java's this without taking ownership of that reference,
        /// reads BackdropColor, and returns it to Java as a new Java string reference.
        /// </summary>
        static IntPtr n_GetBackdropColor(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.BackdropColor);
        }

        /// <summary>
        /// Per-instance cache of the getBackdropColor method ID; zero means it has not been looked
        /// up yet, so only the first read pays for GetMethodID.
        /// </summary>
        IntPtr id_getBackdropColor;
        public unsafe string BackdropColor
        {
            get
            {
                if (id_getBackdropColor == IntPtr.Zero)
                    id_getBackdropColor = JNIEnv.GetMethodID(class_ref, "getBackdropColor", "()Ljava/lang/String;");
                // TransferLocalRef lets GetString convert the returned Java string to a .NET
                // string and release the local reference it came in.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBackdropColor), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getBackdropOpacity;
        static Delegate GetGetBackdropOpacityHandler()
        {
            return cb_getBackdropOpacity ?? (cb_getBackdropOpacity = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_F)n_GetBackdropOpacity));
        }

        /// <summary>
        /// Same pattern as the color callback, but a float needs no conversion and goes back to
        /// Java as is.
        /// </summary>
        static float n_GetBackdropOpacity(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.BackdropOpacity;
        }

        IntPtr id_getBackdropOpacity;
        public unsafe float BackdropOpacity
        {
            get
            {
                // "()F" names a Java method with no arguments that returns float, which is why the
                // call below is CallFloatMethod.
                if (id_getBackdropOpacity == IntPtr.Zero)
                    id_getBackdropOpacity = JNIEnv.GetMethodID(class_ref, "getBackdropOpacity", "()F");
                return JNIEnv.CallFloatMethod (Handle, id_getBackdropOpacity);
            }
        }

        static Delegate cb_getCornerRadius;
        static Delegate GetGetCornerRadiusHandler()
        {
            return cb_getCornerRadius ?? (cb_getCornerRadius = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_F)n_GetCornerRadius));
        }

        /// <summary>
        /// Forwards a Java getCornerRadius call to the managed implementation's CornerRadius value.
        /// </summary>
        static float n_GetCornerRadius(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.CornerRadius;
        }

        IntPtr id_getCornerRadius;
        public unsafe float CornerRadius
        {
            get
            {
                // The signature must match the Java method exactly; a different return code would
                // make GetMethodID find no method.
                if (id_getCornerRadius == IntPtr.Zero)
                    id_getCornerRadius = JNIEnv.GetMethodID(class_ref, "getCornerRadius", "()F");
                return JNIEnv.CallFloatMethod (Handle, id_getCornerRadius);
            }
        }

        static Delegate cb_getDismissAnimation;
        static Delegate GetGetDismissAnimationHandler()
        {
            return cb_getDismissAnimation ?? (cb_getDismissAnimation = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetDismissAnimation));
        }

        /// <summary>
        /// ToLocalJniHandle turns the managed animation wrapper back into a local Java reference
        /// that Java receives as the return value.
        /// </summary>
        static IntPtr n_GetDismissAnimation(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.DismissAnimation);
        }

        IntPtr id_getDismissAnimation;
        public unsafe MessageSettingsMessageAnimation DismissAnimation
        {
            get
            {
                // In "MessageSettings$MessageAnimation" the $ marks MessageAnimation as a class
                // nested inside MessageSettings, so the lookup finds the getter that returns that
                // nested type.
                if (id_getDismissAnimation == IntPtr.Zero)
                    id_getDismissAnimation = JNIEnv.GetMethodID(class_ref, "getDismissAnimation", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;");
                // The returned local reference is given to GetObject with TransferLocalRef, so the
                // MessageSettingsMessageAnimation wrapper takes it over and no separate delete is
                // needed.
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation>(JNIEnv.CallObjectMethod(Handle, id_getDismissAnimation), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getDisplayAnimation;
        static Delegate GetGetDisplayAnimationHandler()
        {
            return cb_getDisplayAnimation ?? (cb_getDisplayAnimation = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetDisplayAnimation));
        }

        static IntPtr n_GetDisplayAnimation(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Display and dismiss animations use the same nested animation type and the same
            // conversion; they differ only in which Java getter is called.
            return JNIEnv.ToLocalJniHandle(__this.DisplayAnimation);
        }

        IntPtr id_getDisplayAnimation;
        public unsafe MessageSettingsMessageAnimation DisplayAnimation
        {
            get
            {
                if (id_getDisplayAnimation == IntPtr.Zero)
                    id_getDisplayAnimation = JNIEnv.GetMethodID(class_ref, "getDisplayAnimation", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAnimation;");
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAnimation>(JNIEnv.CallObjectMethod(Handle, id_getDisplayAnimation), JniHandleOwnership.TransferLocalRef);
            }
        }


        static Delegate cb_getGestures;
        static Delegate GetGetGesturesHandler()
        {
            return cb_getGestures ?? (cb_getGestures = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetGestures));
        }

        /// <summary>
        /// JavaDictionary converts the managed IDictionary into a Java map handle for the caller on
        /// the Java side.
        /// </summary>
        static IntPtr n_GetGestures(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.ToLocalJniHandle(__this.Gestures);
        }

        IntPtr id_getGestures;
        public unsafe global::System.Collections.Generic.IDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string> Gestures
        {
            get
            {
                // The Java signature uses the raw java.util.Map, so the gesture and string type
                // arguments exist only on the managed side.
                if (id_getGestures == IntPtr.Zero)
                    id_getGestures = JNIEnv.GetMethodID(class_ref, "getGestures", "()Ljava/util/Map;");
                // The map handle from getGestures is wrapped as a JavaDictionary typed with
                // gesture keys and string values, and the local reference passes to that wrapper.
                return JavaDictionary<global::Com.Adobe.Marketing.Mobile.Services.UI.MessageSettingsMessageGesture, string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_getGestures), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getHeight;
        static Delegate GetGetHeightHandler()
        {
            // The cast picks the delegate type whose shape matches n_GetHeight, two pointers in
            // and an int out; a mismatch would break the callback's marshaling.
            return cb_getHeight ?? (cb_getHeight = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetHeight));
        }

        static int n_GetHeight(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Height;
        }

        IntPtr id_getHeight;
        public unsafe int Height
        {
            get
            {
                // "()I" is the JNI code for a no-argument method returning int, matching
                // CallIntMethod below.
                if (id_getHeight == IntPtr.Zero)
                    id_getHeight = JNIEnv.GetMethodID(class_ref, "getHeight", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getHeight);
            }
        }

        static Delegate cb_getHorizontalAlign;
        static Delegate GetGetHorizontalAlignHandler()
        {
            return cb_getHorizontalAlign ?? (cb_getHorizontalAlign = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetHorizontalAlign));
        }

        /// <summary>
        /// Alignment values are Java objects, so they cross back to Java as local references, not
        /// as numbers.
        /// </summary>
        static IntPtr n_GetHorizontalAlign(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.HorizontalAlign);
        }

        IntPtr id_getHorizontalAlign;
        public unsafe MessageSettingsMessageAlignment HorizontalAlign
        {
            get
            {
                // Horizontal and vertical alignment look up different getters, but both return the
                // nested MessageAlignment type.
                if (id_getHorizontalAlign == IntPtr.Zero)
                    id_getHorizontalAlign = JNIEnv.GetMethodID(class_ref, "getHorizontalAlign", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;");
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAlignment>(JNIEnv.CallObjectMethod(Handle, id_getHorizontalAlign), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getHorizontalInset;
        static Delegate GetGetHorizontalInsetHandler()
        {
            return cb_getHorizontalInset ?? (cb_getHorizontalInset = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetHorizontalInset));
        }

        static int n_GetHorizontalInset(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.HorizontalInset;
        }

        IntPtr id_getHorizontalInset;
        public unsafe int HorizontalInset
        {
            get
            {
                // Insets are plain ints and need no conversion either way, so this getter is a
                // lookup followed by CallIntMethod.
                if (id_getHorizontalInset == IntPtr.Zero)
                    id_getHorizontalInset = JNIEnv.GetMethodID(class_ref, "getHorizontalInset", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getHorizontalInset);
            }
        }

        static Delegate cb_getParent;
        static Delegate GetGetParentHandler()
        {
            return cb_getParent ?? (cb_getParent = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetParent));
        }

        /// <summary>
        /// Parent may be any Java object, so ToLocalJniHandle receives it only as the base
        /// Java.Lang.Object type.
        /// </summary>
        static IntPtr n_GetParent(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Parent);
        }

        IntPtr id_getParent;
        public unsafe global::Java.Lang.Object Parent
        {
            get
            {
                // "()Ljava/lang/Object;" allows any Java object as the result, so GetObject wraps
                // it as the base Java.Lang.Object.
                if (id_getParent == IntPtr.Zero)
                    id_getParent = JNIEnv.GetMethodID(class_ref, "getParent", "()Ljava/lang/Object;");
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(JNIEnv.CallObjectMethod(Handle, id_getParent), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getUITakeover;
        static Delegate GetGetUITakeoverHandler()
        {
            return cb_getUITakeover ?? (cb_getUITakeover = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_GetUITakeover));
        }

        /// <summary>
        /// Returns the managed UITakeover value to Java; the _JniMarshal_PP_Z delegate chosen in
        /// GetGetUITakeoverHandler carries it as a bool.
        /// </summary>
        static bool n_GetUITakeover(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.UITakeover;
        }

        IntPtr id_getUITakeover;
        public unsafe bool UITakeover
        {
            get
            {
                // "()Z" is the JNI code for a boolean return, matching CallBooleanMethod below.
                if (id_getUITakeover == IntPtr.Zero)
                    id_getUITakeover = JNIEnv.GetMethodID(class_ref, "getUITakeover", "()Z");
                return JNIEnv.CallBooleanMethod (Handle, id_getUITakeover);
            }
        }

        static Delegate cb_getVerticalAlign;
        static Delegate GetGetVerticalAlignHandler()
        {
            return cb_getVerticalAlign ?? (cb_getVerticalAlign = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetVerticalAlign));
        }

        static IntPtr n_GetVerticalAlign(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.VerticalAlign);
        }

        IntPtr id_getVerticalAlign;
        public unsafe MessageSettingsMessageAlignment VerticalAlign
        {
            get
            {
                // Like the other object getters, the method ID is cached in its own field, so
                // vertical and horizontal alignment lookups never share an ID.
                if (id_getVerticalAlign == IntPtr.Zero)
                    id_getVerticalAlign = JNIEnv.GetMethodID(class_ref, "getVerticalAlign", "()Lcom/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment;");
                return global::Java.Lang.Object.GetObject<MessageSettingsMessageAlignment>(JNIEnv.CallObjectMethod(Handle, id_getVerticalAlign), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getVerticalInset;
        static Delegate GetGetVerticalInsetHandler()
        {
            return cb_getVerticalInset ?? (cb_getVerticalInset = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetVerticalInset));
        }

        /// <summary>
        /// Forwards a Java getVerticalInset call to the managed VerticalInset value, with no
        /// conversion since it is an int.
        /// </summary>
        static int n_GetVerticalInset(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.VerticalInset;
        }

        IntPtr id_getVerticalInset;
        public unsafe int VerticalInset
        {
            get
            {
                // Cached after the first lookup; because class_ref is cleared in Dispose, these
                // getters depend on the invoker not having been disposed.
                if (id_getVerticalInset == IntPtr.Zero)
                    id_getVerticalInset = JNIEnv.GetMethodID(class_ref, "getVerticalInset", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getVerticalInset);
            }
        }

        static Delegate cb_getWidth;
        static Delegate GetGetWidthHandler()
        {
            return cb_getWidth ?? (cb_getWidth = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetWidth));
        }

        /// <summary>
        /// Last of the callbacks; like the others it does not take ownership of Java's this
        /// reference.
        /// </summary>
        static int n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IMessageSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.Width;
        }

        IntPtr id_getWidth;
        public unsafe int Width
        {
            get
            {
                // Width follows the same lazy lookup as Height, so the first read resolves
                // getWidth against class_ref and later reads reuse id_getWidth.
                if (id_getWidth == IntPtr.Zero)
                    id_getWidth = JNIEnv.GetMethodID(class_ref, "getWidth", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getWidth);
            }
        }

    }
}
