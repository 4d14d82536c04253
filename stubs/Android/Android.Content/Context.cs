// Stand-in for Android.Content: contexts, intents and the package manager of the Android host.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content.Res;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string DownloadService = "download";
        public const string KeyguardService = "keyguard";

        private static readonly Resources resources = new Resources();

        public virtual Resources Resources => resources;

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => Android.App.ActivityThread.PackageName;

        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params object[] formatArgs) => Resources.GetString(resId, formatArgs);

        /// <summary>
        /// The clipboard, connectivity and download names give null here, although their constants
        /// are declared above; Android returns the matching service object for each.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) =>
            name == InputMethodService ? new Android.Views.InputMethods.InputMethodManager()
            : name == LayoutInflaterService ? Android.Views.LayoutInflater.From(this)
            : name == KeyguardService ? new Android.App.KeyguardManager() : (Java.Lang.Object)null;

        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(this, intent);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => ObtainStyledAttributes(set, attrs, 0, 0);

        /// <summary>The values the layout element gave to the styleable's attributes, in its order.</summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            // Only values written on the element itself are read, as raw strings; defStyleAttr,
            // defStyleRes and the theme are ignored, where Android falls back to them for
            // attributes the element leaves out.
            var values = new string[attrs.Length];
            for (int i = 0; i < attrs.Length; i++)
                values[i] = set?.GetAttributeValue(ResourceTable.NameOf("Attribute", attrs[i]) ?? "");
            return new TypedArray(values);
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }

        public ContextWrapper(Context baseContext) => BaseContext = baseContext;

        public Context BaseContext { get; protected set; }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x4000000, ClearTask = 0x8000, NoHistory = 0x40000000, GrantReadUriPermission = 1, ForwardResult = 0x2000000, PreviousIsTop = 0x1000000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSend = "android.intent.action.SEND";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(string action) => Action = action;

        public Intent(string action, Android.Net.Uri uri) : this(action) => Data = uri;

        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public Type Component { get; }
        public ActivityFlags Flags { get; set; }

        /// <summary>Who gets the result of the activity this intent starts (StartActivityForResult).</summary>
        internal Action<Android.App.Result, Intent> ResultTarget { get; set; }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public override string ToString() =>
            "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") + (Component != null ? "cmp=" + Component.Name + " " : "") + "}";
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400, Keyboard = 0x10, KeyboardHidden = 0x20, UiMode = 0x200, ScreenLayout = 0x100, SmallestScreenSize = 0x800 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { Activities = 1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public long LongVersionCode { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        /// <summary>This device has only the app installed (no bank apps).</summary>
        public IList<PackageInfo> GetInstalledPackages(PackageInfoFlags flags) =>
            new List<PackageInfo> { new PackageInfo { PackageName = Android.App.ActivityThread.PackageName } };

        /// <summary>Null for a package not installed, as on Android.</summary>
        public Intent GetLaunchIntentForPackage(string packageName) => null;

        /// <summary>The app's version name is its assembly's version (the manifest's versionName on a device).</summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != Android.App.ActivityThread.PackageName) throw new NameNotFoundException(packageName);
            var app = Android.App.ActivityThread.AppAssembly;
            var version = app.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+')[0]
                          ?? app.GetName().Version.ToString(3);
            // The flags are ignored and LongVersionCode stays 0, whereas Android fills in the
            // manifest's versionCode.
            return new PackageInfo { PackageName = packageName, VersionName = version };
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;

        private System.Collections.Specialized.NameValueCollection Query =>
            System.Web.HttpUtility.ParseQueryString(text.Contains('?') ? text.Substring(text.IndexOf('?') + 1) : "");

        public ICollection<string> QueryParameterNames => new List<string>(Query.AllKeys);

        public string GetQueryParameter(string key) => Query[key];

        public override string ToString() => text;
    }
}
