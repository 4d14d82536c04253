// Stand-in for Java.Interop, the JNI layer the generated binding code (Com.Adobe.Marketing.Mobile) calls through: there
// is no JVM, so every reference it hands out is handle 0 and every invocation is recorded in
// JNIEnv.Invocations ("<jni type>.<name.signature>").
using System;
using Android.Runtime;

namespace Java.Interop
{
    /// <summary>A managed peer of a Java object.</summary>
    public interface IJavaPeerable { }

    /// <summary>A JNI reference; always handle 0 here.</summary>
    public struct JniObjectReference
    {
        public IntPtr Handle { get; }
    }

    /// <summary>One argument of a JNI call.</summary>
    public struct JniArgumentValue
    {
        private readonly long value;

        public JniArgumentValue(IntPtr value) => this.value = (long)value;
        public JniArgumentValue(int value) => this.value = value;
        public JniArgumentValue(float value) => this.value = BitConverter.SingleToInt32Bits(value);
        public JniArgumentValue(bool value) => this.value = value ? 1 : 0;
        public JniArgumentValue(IJavaPeerable value) : this((value as IJavaObject)?.Handle ?? IntPtr.Zero) { }
    }

    /// <summary>The Java class a peer type stands for.</summary>
    public sealed class JniType
    {
        public JniType(string name) => Name = name;

        public string Name { get; }

        public JniObjectReference PeerReference => default;
    }

    /// <summary>The members of one bound Java type, looked up by "name.signature".</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        private JniObjectReference Record(string id)
        {
            JNIEnv.Record(JniPeerType.Name + "." + id);
            return default;
        }

        public sealed unsafe class JniInstanceMethods
        {
            private readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members) => this.members = members;

            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => members.Record("<init>" + constructorSignature);
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Record(encodedMember);
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Record(encodedMember);
            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Record(encodedMember);
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Record(encodedMember);
            /// <summary>
            /// The primitive invokes only record the call and give false or 0, whatever the bound
            /// Java method would return.
            /// </summary>
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Record(encodedMember); return false; }
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Record(encodedMember); return 0; }
            public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Record(encodedMember); return 0; }
            public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Record(encodedMember); return 0; }
        }

        public sealed unsafe class JniStaticMethods
        {
            private readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members) => this.members = members;

            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => members.Record(encodedMember);
            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) { members.Record(encodedMember); return false; }
        }

        public sealed class JniStaticFields
        {
            private readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members) => this.members = members;

            public JniObjectReference GetObjectValue(string encodedMember) => members.Record(encodedMember);
        }
    }

    /// <summary>The Java type parameters of a generic Java type the binding erased.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) => TypeParameters = typeParameters;

        public string[] TypeParameters { get; }
    }

    public static class JavaObjectExtensions
    {
        /// <summary>Without a JVM there is no Java-side check: the peer is cast as it is.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => (TResult)instance;
    }
}
