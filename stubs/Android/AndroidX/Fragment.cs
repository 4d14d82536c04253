// Stand-in for AndroidX Fragment and AppCompat: fragments hosted by an activity, with their
// lifecycle calls run in Android's order; dialog fragments show their dialog.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity { }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        private FragmentManager fragmentManager;

        public FragmentManager SupportFragmentManager => fragmentManager ??= new FragmentManager(this, null);
    }

    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childFragmentManager;

        public Bundle Arguments { get; set; }
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ParentFragmentManager => FragmentManager;
        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager(Activity, this);
        public Fragment ParentFragment => FragmentManager?.Parent;
        /// <summary>
        /// Activity is never cleared on removal, so this stays true after Remove, whereas AndroidX
        /// reports false once the fragment is removed.
        /// </summary>
        public bool IsAdded => Activity != null;
        /// <summary>
        /// Only checks for a view; AndroidX also requires the fragment to be added and not hidden,
        /// and its view attached to a window and visible.
        /// </summary>
        public bool IsVisible => View != null;
        public bool IsResumed { get; internal set; }
        public string Tag { get; internal set; }
        internal bool Created { get; set; }

        public Resources Resources => RequireContext().Resources;
        public LayoutInflater LayoutInflater => LayoutInflater.From(RequireContext());

        public FragmentActivity RequireActivity() => Activity ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to an activity.");
        public Context RequireContext() => RequireActivity();
        public View RequireView() => View ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " did not return a View from onCreateView()");

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public void StartActivity(Intent intent) => RequireContext().StartActivity(intent);
        /// <summary>The started activity's result comes back to OnActivityResult when it finishes.</summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            intent.ResultTarget = (code, data) => OnActivityResult(requestCode, (int)code, data);
            RequireContext().StartActivity(intent);
        }

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        internal FragmentManager ChildManagerIfAny => childFragmentManager;
    }

    /// <summary>Keeps a host's fragments and runs their lifecycle; it has no back stack of its own here.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            Host = activity;
            Parent = parent;
        }

        internal FragmentActivity Host { get; }
        internal Fragment Parent { get; }

        public IList<Fragment> Fragments => fragments.ToList();
        /// <summary>
        /// Always 0: AddToBackStack records nothing, unlike AndroidX, which counts the transactions
        /// added to the back stack.
        /// </summary>
        public int BackStackEntryCount => 0;

        /// <summary>
        /// Always false and pops nothing; AndroidX pops the top back stack entry and returns true
        /// when there was one.
        /// </summary>
        public bool PopBackStackImmediate() => false;
        public void PopBackStack() { }
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.View?.Parent is View p && p.Id == id);
        /// <summary>
        /// Does nothing, so committed transactions still wait for the main looper; AndroidX runs
        /// pending transactions right away.
        /// </summary>
        public void ExecutePendingTransactions() { }

        /// <summary>The fragment whose view holds this view.</summary>
        public static Fragment FindFragment(View view)
        {
            for (var v = view; v != null; v = v.Parent as View)
                if (v.OwnerFragment is Fragment f) return f;
            throw new Java.Lang.IllegalStateException("View " + view + " does not have a Fragment set");
        }

        internal void Attach(Fragment fragment, string tag = null)
        {
            if (fragments.Contains(fragment)) return;
            fragment.Activity = Host ?? Parent?.Activity;
            fragment.FragmentManager = this;
            fragment.Tag = tag;
            fragments.Add(fragment);
            if (!fragment.Created)
            {
                fragment.Created = true;
                fragment.OnAttach(fragment.Activity);
                fragment.OnCreate(null);
            }
        }

        /// <summary>Brings a fragment up to resumed with its view in the container.</summary>
        internal void Show(Fragment fragment, ViewGroup container)
        {
            Attach(fragment);
            var view = fragment.OnCreateView(LayoutInflater.From(fragment.Activity), container, null);
            fragment.View = view;
            if (view != null)
            {
                view.OwnerFragment = fragment;
                container?.AddView(view);
                fragment.OnViewCreated(view, null);
            }
            fragment.OnStart();
            fragment.IsResumed = true;
            fragment.OnResume();
        }

        /// <summary>Takes the fragment's view down (its child fragments go with it).</summary>
        internal void HideView(Fragment fragment)
        {
            if (fragment.ChildManagerIfAny is FragmentManager children)
                foreach (var child in children.fragments.ToList()) children.Remove(child);
            if (fragment.IsResumed)
            {
                fragment.IsResumed = false;
                fragment.OnPause();
                fragment.OnStop();
            }
            if (fragment.View == null) return;
            (fragment.View.Parent as ViewGroup)?.RemoveView(fragment.View);
            fragment.OnDestroyView();
            fragment.View = null;
        }

        internal void Remove(Fragment fragment)
        {
            HideView(fragment);
            if (!fragments.Remove(fragment)) return;
            fragment.OnDestroy();
            fragment.OnDetach();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> actions = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) => this.manager = manager;

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            actions.Add(() => manager.Attach(fragment, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            actions.Add(() => manager.Remove(fragment));
            return this;
        }

        /// <summary>
        /// The name is ignored and nothing is kept, so a back press never reverses this transaction
        /// as it would in AndroidX.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) => this;

        public int Commit()
        {
            Looper.MainLooper.Post(() => actions.ForEach(a => a()));
            // Always 0; AndroidX returns the back stack entry id when AddToBackStack was called
            // and a negative number otherwise.
            return 0;
        }

        public void CommitAllowingStateLoss() => Commit();

        internal FragmentManager Manager => manager;
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }
        /// <summary>
        /// Read only when ShowNow builds the dialog; AndroidX's setCancelable also applies to a
        /// dialog that already exists.
        /// </summary>
        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext());

        public void Show(FragmentManager manager, string tag) => Looper.MainLooper.Post(() => ShowNow(manager, tag));

        public int Show(FragmentTransaction transaction, string tag)
        {
            Looper.MainLooper.Post(() => ShowNow(transaction.Manager, tag));
            return 0;
        }

        /// <summary>Creates the dialog, gives it the fragment's view if there is one, and shows it.</summary>
        public void ShowNow(FragmentManager manager, string tag)
        {
            manager.Attach(this, tag);
            Dialog = OnCreateDialog(null);
            if (!Cancelable) Dialog.SetCancelable(false);
            Dialog.Dismissed = () => FragmentManager?.Remove(this);
            var view = OnCreateView(LayoutInflater.From(RequireContext()), null, null);
            if (view != null)
            {
                View = view;
                view.OwnerFragment = this;
                Dialog.SetContentView(view);
                OnViewCreated(view, null);
            }
            OnStart();
            Dialog.Show();
            IsResumed = true;
            OnResume();
        }

        public void Dismiss()
        {
            if (Dialog != null && Dialog.IsShowing) Dialog.Dismiss();
            else FragmentManager?.Remove(this);
        }

        public void DismissAllowingStateLoss() => Dismiss();

        /// <summary>
        /// Both arguments are ignored; AndroidX applies the style and theme to the dialog it
        /// creates.
        /// </summary>
        public void SetStyle(int style, int theme) { }
    }

    /// <summary>The view that holds a nav host (androidx FragmentContainerView / fragment tag).</summary>
    public class FragmentContainerView : Android.Widget.FrameLayout
    {
        public FragmentContainerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal void Inflated(Context context, IAttributeSet attrs)
        {
            var graph = ResourceTable.Reference(attrs.GetAttributeValue("navGraph"));
            if (graph != 0 && context is FragmentActivity activity)
                AndroidX.Navigation.Fragment.NavHostFragment.Create(activity, this, graph, attrs.GetAttributeValue("defaultNavHost") == "true");
        }
    }

    public abstract class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        private readonly FragmentManager manager;

        protected FragmentPagerAdapter(FragmentManager fm) => manager = fm;

        public abstract Fragment GetItem(int position);

        internal override View InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            manager.Show(fragment, container);
            return fragment.View;
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity { }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The context is ignored and the builder has no setters or Create, unlike AppCompat's
            /// AlertDialog.Builder.
            /// </summary>
            public Builder(Context context) { }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatButton : Android.Widget.Button
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatTextView : Android.Widget.TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatCheckBox : Android.Widget.CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatSpinner : Android.Widget.Spinner
    {
        public AppCompatSpinner(Context context) : base(context) { }
        public AppCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatImageView : Android.Widget.ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
        public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context) { }
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public abstract class Behavior : Java.Lang.Object { }
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : Android.Widget.FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// The context and its theme are ignored and the color comes straight from the resource
        /// table, whereas AndroidX resolves it through the context.
        /// </summary>
        public static int GetColor(Context context, int id) => ResourceTable.Color(id);

        public static ColorStateList GetColorStateList(Context context, int id) => new ColorStateList(ResourceTable.Color(id));

        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => new Android.Graphics.Drawables.Drawable(id);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static Android.Graphics.Typeface GetFont(Context context, int id) => new Android.Graphics.Typeface(id);
    }
}
