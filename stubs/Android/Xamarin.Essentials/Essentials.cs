// Stand-in for the Xamarin.Essentials members the app uses (the served package throws off-device):
// preferences kept for the life of the process, the current activity, this machine's network, the
// browser (a view intent), the clipboard, and permissions (granted).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool ContainsKey(string key) => values.ContainsKey(key);
        public static void Remove(string key) => values.Remove(key);
        public static void Clear() => values.Clear();

        public static string Get(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool Get(string key, bool defaultValue) => values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public static int Get(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static long Get(string key, long defaultValue) => values.TryGetValue(key, out var v) && v is long l ? l : defaultValue;
        public static double Get(string key, double defaultValue) => values.TryGetValue(key, out var v) && v is double d ? d : defaultValue;

        public static void Set(string key, string value) => values[key] = value;
        public static void Set(string key, bool value) => values[key] = value;
        public static void Set(string key, int value) => values[key] = value;
        public static void Set(string key, long value) => values[key] = value;
        public static void Set(string key, double value) => values[key] = value;
    }

    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) { }

        public static Android.App.Activity CurrentActivity => Android.App.ActivityThread.Current;

        public static Android.Content.Context AppContext => Android.App.Application.Context;
    }

    public static class VersionTracking
    {
        public static string CurrentVersion =>
            Android.App.ActivityThread.AppAssembly == null ? null
                : new Android.Content.PM.PackageManager().GetPackageInfo(Android.App.ActivityThread.PackageName, 0).VersionName;
    }

    public static class Browser
    {
        /// <summary>Opens the page as Android does: a view intent for the address.</summary>
        public static System.Threading.Tasks.Task OpenAsync(Uri uri)
        {
            Android.App.Application.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(uri.ToString())));
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    /// <summary>The device's clipboard: the text last copied.</summary>
    public static class Clipboard
    {
        private static string text;

        public static System.Threading.Tasks.Task SetTextAsync(string value)
        {
            text = value;
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public static System.Threading.Tasks.Task<string> GetTextAsync() => System.Threading.Tasks.Task.FromResult(text);
    }

    public enum NetworkAccess { Unknown = 0, None = 1, Local = 2, ConstrainedInternet = 3, Internet = 4 }

    public static class Connectivity
    {
        /// <summary>Internet when an interface of this machine is up (the backend runs on loopback).</summary>
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up) ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public enum PermissionStatus { Unknown = 0, Denied = 1, Disabled = 2, Granted = 3, Restricted = 4 }

    /// <summary>The user of this device grants what the app asks for.</summary>
    public static class Permissions
    {
        public abstract class BasePermission { }

        public class LocationWhenInUse : BasePermission { }

        public static System.Threading.Tasks.Task<PermissionStatus> RequestAsync<T>() where T : BasePermission, new() =>
            System.Threading.Tasks.Task.FromResult(PermissionStatus.Granted);
    }
}
