// Stand-in for Android.App: the activity and dialog host of the device. ActivityThread starts the
// launcher activity and records what the app shows outside its screens (dialogs, toasts, intents).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public class Application : ContextWrapper
    {
        public static Context Context { get; } = new Application();
    }

    /// <summary>The device side: starts activities, and keeps what the app showed or asked for.</summary>
    public static class ActivityThread
    {
        public static Assembly AppAssembly { get; private set; }
        public static string PackageName { get; private set; }
        public static List<Activity> Activities { get; } = new List<Activity>();
        public static List<Dialog> Dialogs { get; } = new List<Dialog>();
        public static List<string> Toasts { get; } = new List<string>();
        public static List<Intent> StartedIntents { get; } = new List<Intent>();

        public static Activity Current => Activities.LastOrDefault(a => !a.IsFinishing);

        /// <summary>Finds the launcher activity of the app assembly and starts it.</summary>
        public static Activity Launch(Assembly app)
        {
            AppAssembly = app;
            PackageName = "com." + app.GetName().Name.ToLowerInvariant();
            ResourceTable.Load(app);
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return Start(launcher, new Intent(Application.Context, launcher));
        }

        internal static void StartActivity(Context from, Intent intent)
        {
            StartedIntents.Add(intent);
            // Only an intent naming an activity type starts anything here; an action intent such
            // as view or dial is just recorded, where Android hands it to a matching activity or
            // throws ActivityNotFoundException.
            if (intent.Component != null && typeof(Activity).IsAssignableFrom(intent.Component))
                Looper.MainLooper.Post(() => Start(intent.Component, intent));
        }

        private static Activity Start(Type type, Intent intent)
        {
            var previous = Current;
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.ResultTarget = intent.ResultTarget;
            Activities.Add(activity);
            // The activity underneath is paused but never stopped in this stub, whereas Android
            // calls onStop on it once the new activity covers it.
            previous?.CallOnPause();
            activity.PerformCreate(null);
            activity.CallOnStart();
            activity.CallOnResume();
            return activity;
        }

        internal static void Finished(Activity activity)
        {
            activity.CallOnPause();
            activity.CallOnStop();
            activity.CallOnDestroy();
            foreach (var dialog in Dialogs.Where(d => d.Owner == activity).ToList()) Dialogs.Remove(dialog);
            Current?.CallOnResume();
            activity.ResultTarget?.Invoke(activity.ResultCode, activity.ResultData);
        }
    }

    public class Activity : ContextWrapper
    {
        private View content;

        public Intent Intent { get; set; }
        public Window Window { get; } = new Window();
        public bool IsFinishing { get; private set; }
        public Application Application => (Application)Android.App.Application.Context;
        public View CurrentFocus => View.FocusedView;
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        internal Action<Result, Intent> ResultTarget { get; set; }
        internal Result ResultCode { get; private set; } = Result.Canceled;
        internal Intent ResultData { get; private set; }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        /// <summary>What back does after the views passed on it (a nav host pops its stack here).</summary>
        internal Func<bool> BackPressedHandler { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal void PerformCreate(Bundle state) => OnCreate(state);

        public virtual void OnBackPressed()
        {
            if (BackPressedHandler?.Invoke() == true) return;
            Finish();
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            // Pause, stop, destroy, resuming the activity below and delivering the result all run
            // inside this call; on Android, finish only schedules them for later.
            ActivityThread.Finished(this);
        }

        /// <summary>
        /// The action is always queued on the main looper, even when already on it; Android's
        /// runOnUiThread runs it at once when called on the UI thread.
        /// </summary>
        public void RunOnUiThread(Action action) => Looper.MainLooper.Post(action);

        public void SetContentView(int layoutResId)
        {
            content = LayoutInflater.From(this).Inflate(layoutResId, null, false);
            content.AttachedActivity = this;
        }

        public void SetContentView(View view)
        {
            content = view;
            content.AttachedActivity = this;
        }

        /// <summary>The activity's view tree (the window's content).</summary>
        public View ContentView => content;

        /// <summary>android.R.id.content is the window's content, the activity's view tree.</summary>
        public View FindViewById(int id) => id == Android.Resource.Id.Content ? content : content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// The request code is dropped and this method sets no result target, unlike Android, which
        /// calls OnActivityResult with that code when the started activity finishes.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);

        internal void CallOnStart() => OnStart();
        internal void CallOnResume() => OnResume();
        internal void CallOnPause() => OnPause();
        internal void CallOnStop() => OnStop();
        internal void CallOnDestroy() => OnDestroy();
    }

    public class Dialog : Java.Lang.Object
    {
        private View content;

        public Dialog(Context context) : this(context, 0) { }

        public Dialog(Context context, int themeResId)
        {
            Context = context;
            Owner = context as Activity ?? ActivityThread.Current;
        }

        public Context Context { get; }
        internal Activity Owner { get; }
        public Window Window { get; } = new Window();
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public View ContentView => content;

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;

        internal Action Dismissed { get; set; }

        public void SetContentView(int layoutResID) => content = LayoutInflater.From(Context).Inflate(layoutResID, null, false);

        public void SetContentView(View view) => content = view;

        public void SetCancelable(bool flag) => Cancelable = flag;

        /// <summary>
        /// Ignored here; on Android it makes a touch outside the window cancel the dialog.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }

        /// <summary>
        /// Always reports success and changes nothing, whereas Android applies the requested window
        /// feature.
        /// </summary>
        public bool RequestWindowFeature(int featureId) => true;

        public View FindViewById(int id) => content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)content?.FindViewById(id);

        public void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            ActivityThread.Dialogs.Add(this);
            content?.FocusFirst();
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            ActivityThread.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
            Dismissed?.Invoke();
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>Back on a dialog: a cancelable one closes, the others keep it.</summary>
        public virtual void OnBackPressed()
        {
            if (Cancelable) Cancel();
        }
    }
}
