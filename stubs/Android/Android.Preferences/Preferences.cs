// Stand-in for Android's shared preferences, the lock screen and the fingerprint reader of the
// device: preferences are kept for the life of the process; this device has no secure lock screen
// and no fingerprint reader.
using System.Collections.Generic;
using Android.Content;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
        void Apply();
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        private static readonly Store defaults = new Store();

        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => defaults;

        private sealed class Store : Java.Lang.Object, ISharedPreferences
        {
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();

            /// <summary>
            /// A key that holds a value of another type gives the default here, where Android's
            /// SharedPreferences throws ClassCastException.
            /// </summary>
            public bool GetBoolean(string key, bool defValue) => values.TryGetValue(key, out var v) && v is bool b ? b : defValue;

            public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) && v is string s ? s : defValue;

            public ISharedPreferencesEditor Edit() => new Editor(values);
        }

        /// <summary>Changes are written on Commit or Apply.</summary>
        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly Dictionary<string, object> values;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(Dictionary<string, object> values) => this.values = values;

            public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor Remove(string key) { changes[key] = null; return this; }

            public bool Commit()
            {
                foreach (var change in changes)
                    if (change.Value == null) values.Remove(change.Key); else values[change.Key] = change.Value;
                changes.Clear();
                return true;
            }

            public void Apply() => Commit();
        }
    }
}

namespace Android.App
{
    public class KeyguardManager : Java.Lang.Object
    {
        public bool IsKeyguardSecure => false;
    }
}

namespace AndroidX.Core.Hardware.Fingerprint
{
    public class FingerprintManagerCompat : Java.Lang.Object
    {
        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();

        public bool IsHardwareDetected => false;
        public bool HasEnrolledFingerprints => false;

        /// <summary>With no reader the check ends at once with the hardware-unavailable error.</summary>
        public void Authenticate(CryptoObject crypto, int flags, Java.Lang.Object cancel, AuthenticationCallback callback, Android.OS.Handler handler) =>
            callback.OnAuthenticationError(1, new Java.Lang.String("Leitor de digital indisponível"));

        public class CryptoObject : Java.Lang.Object { }

        public class AuthenticationResult : Java.Lang.Object { }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
            public virtual void OnAuthenticationFailed() { }
        }
    }
}
