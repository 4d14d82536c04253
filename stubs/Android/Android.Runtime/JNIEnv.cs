// Stand-in for the Android.Runtime JNI part the generated binding code (Com.Adobe.Marketing.Mobile) calls: JNIEnv, JValue,
// the Register attribute, XAPeerMembers and the collection/stream marshalers. There is no JVM: no
// reference exists but handle 0, lookups of a Java object give null, and each call into Java is
// recorded in JNIEnv.Invocations.
using System;
using System.Collections.Generic;
using System.IO;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>A managed object with a Java peer.</summary>
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }

    /// <summary>Ties a type or member to its Java name and signature (and connector method).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
                    | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    /// <summary>The peer members of a bound Java type.</summary>
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    /// <summary>One argument of a JNIEnv call.</summary>
    public struct JValue
    {
        private readonly long value;

        public JValue(IntPtr value) => this.value = (long)value;
        public JValue(int value) => this.value = value;
        public JValue(float value) => this.value = BitConverter.SingleToInt32Bits(value);
        public JValue(bool value) => this.value = value ? 1 : 0;
        public JValue(IJavaObject value) : this(value?.Handle ?? IntPtr.Zero) { }
    }

    public static unsafe class JNIEnv
    {
        /// <summary>The calls made into Java, in order ("getMethodID getAppContext()Landroid/content/Context;", ...).</summary>
        public static List<string> Invocations { get; } = new List<string>();

        internal static void Record(string invocation) => Invocations.Add(invocation);

        public static IntPtr NewString(string text) => IntPtr.Zero;
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => null;
        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType) => null;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        public static string GetClassNameFromInstance(IntPtr jobject) => null;

        /// <summary>As in JNI, a null reference is an instance of any class; no other reference exists here.</summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr clazz) => jobject == IntPtr.Zero;

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            Record("getMethodID " + name + signature);
            return IntPtr.Zero;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => CallObjectMethod(jobject, jmethod, null);
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record("callObjectMethod");
            return IntPtr.Zero;
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => CallVoidMethod(jobject, jmethod, null);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Record("callVoidMethod");

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => CallBooleanMethod(jobject, jmethod, null);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record("callBooleanMethod");
            return false;
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => CallIntMethod(jobject, jmethod, null);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record("callIntMethod");
            return 0;
        }

        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) => CallFloatMethod(jobject, jmethod, null);
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record("callFloatMethod");
            return 0;
        }
    }

    /// <summary>Wraps the connector delegates Java calls managed overrides through.</summary>
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>Marshals a java.util.List.</summary>
    public class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IList<T> items) => IntPtr.Zero;
    }

    /// <summary>Marshals a java.util.Map.</summary>
    public class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => IntPtr.Zero;
    }

    /// <summary>Hands a .NET stream to Java as a java.io.InputStream.</summary>
    public class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream value) => IntPtr.Zero;
    }

    /// <summary>Wraps a java.io.InputStream as a .NET stream.</summary>
    public class InputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
    }
}
