// Stand-in for the Java.Lang binding types the app uses: a plain base object and exceptions.
using System;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        public IntPtr Handle { get; private set; }

        /// <summary>A string passed where a Java object is expected becomes a Java string.</summary>
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public void Dispose() => Dispose(true);
    }

    public partial class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }

    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    /// <summary>A class, known by its .NET type.</summary>
    public class Class : Object
    {
        private Class(Type type) => Type = type;

        public Type Type { get; }

        public static Class FromType(Type type) => new Class(type);
    }

    public interface ICharSequence
    {
        string ToString();
    }

    public class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value) => this.value = value;

        public override string ToString() => value;
    }
}

namespace Android.Runtime
{
    /// <summary>The app's Resource classes call this from their static constructors; ids are fixed here.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}
