// Stand-in for the JNI side of the Java.Lang peer types (Object, Throwable, Exception, Enum) and the
// Java.Util/Java.IO types the generated binding code (Com.Adobe.Marketing.Mobile) names. There is no JVM: handles stay 0,
// and looking up the managed peer of a handle gives null.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object() { }

        public Object(IntPtr handle, JniHandleOwnership transfer) => SetHandle(handle, transfer);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => Handle = value;

        protected virtual void Dispose(bool disposing) { }

        /// <summary>The managed peer of a Java object; no Java object exists here, so always null.</summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class => null;

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => null;
    }

    public partial class Throwable : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

        protected Throwable(IntPtr javaReference, JniHandleOwnership transfer) => SetHandle(javaReference, transfer);

        public IntPtr Handle { get; private set; }

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => Handle = value;

        public void Dispose() { }
    }

    public partial class Exception
    {
        protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.Util
{
    public class Date : Java.Lang.Object { }

    public class Locale : Java.Lang.Object { }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File() { }

        public File(string path) => AbsolutePath = path;

        public string AbsolutePath { get; }
    }
}
