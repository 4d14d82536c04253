/*
 * Wraps an inflated toolbar layout in a LinearLayout and switches its look between a default mode,
 * two login variants and a delete color. Construction inflates the layout, caches its child views
 * and wires the plain back button. The login setters wire the primary-color back button instead
 * and swap which back button is visible. Both back handlers follow one sequence: recolor the
 * toolbar and status bar unless deleteMode is set, hide the keyboard through the hosting
 * BaseFragment, then dispatch the activity's back press.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using System;
using AndroidX.Core.Content;
using Android.Views;

namespace BradeLia.Droid.Modules.Commons.CustomToolbar
{
    public class CustomToolbar : LinearLayout
    {
        LinearLayout container;
        ImageView backButton;
        ImageView toolbarLogoEvvanix;
        ImageView backButtonPrimaryColor;
        TextView title;
        TextView deleteaccount;
        TextView helpButton;
        LinearLayout deleteacountlayout;
        LinearLayout deleteButton;
        LinearLayout helpLinearLayout;

        /// <summary>
        /// Both back handlers read this at click time. When true, they leave the toolbar and status
        /// bar colors unchanged.
        /// </summary>
        bool deleteMode;

        public CustomToolbar(Context context) : base(context)
        {
            Init(context);
        }

        public CustomToolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context);
        }

        public CustomToolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context);
        }

        /// <summary>
        /// All three constructors end here. Inflating with attachToRoot true adds the layout under
        /// this view, so the lookups below search this toolbar's own subtree.
        /// </summary>
        void Init(Context context)
        {
            LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.toolbar_custom_layout, this, true);

            container = view.FindViewById<LinearLayout>(2131427667);
            backButton = view.FindViewById<ImageView>(2131429279);
            backButtonPrimaryColor = view.FindViewById<ImageView>(2131429280);
            title = view.FindViewById<TextView>(2131429282);
            deleteButton = view.FindViewById<LinearLayout>(2131427762);
            deleteacountlayout = view.FindViewById<LinearLayout>(2131427449);
            deleteaccount = view.FindViewById<TextView>(Resource.Id.LinkAccountDelete);
            toolbarLogoEvvanix = view.FindViewById<ImageView>(2131429281);
            helpButton = view.FindViewById<TextView>(2131427952);
            helpLinearLayout = view.FindViewById<LinearLayout>(2131427953);

            // The cast means the toolbar must be created with an Activity context, or it throws
            // InvalidCastException. Only the plain back button is wired here.
            SetBackButtonAction((Android.App.Activity)context);
        }

        public void ShowBackButton(bool show = true)
        {
            backButton.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Identical to SetLoginCompanyLayout except that the help area is shown. Each call adds
        /// one more click handler to the primary-color back button.
        /// </summary>
        public void SetLoginLayout()
        {
            SetBackButtonActionPrimaryColor((Android.App.Activity)Context);
            backButton.Visibility = ViewStates.Gone;
            backButtonPrimaryColor.Visibility = ViewStates.Visible;
            toolbarLogoEvvanix.Visibility = ViewStates.Visible;
            helpLinearLayout.Visibility = ViewStates.Visible;
            container.SetBackgroundColor(Resources.GetColor(Resource.Color.colorLogin));
        }

        public void SetLoginCompanyLayout()
        {
            SetBackButtonActionPrimaryColor((Android.App.Activity)Context);
            backButton.Visibility = ViewStates.Gone;
            backButtonPrimaryColor.Visibility = ViewStates.Visible;
            toolbarLogoEvvanix.Visibility = ViewStates.Visible;
            helpLinearLayout.Visibility = ViewStates.Gone;
            container.SetBackgroundColor(Resources.GetColor(Resource.Color.colorLogin));
        }

        public void SetTitle(string setTitle)
        {
            title.Text = setTitle;
        }

        /// <summary>
        /// deleteMode is checked when the button is clicked, not when the handler is wired, so
        /// later changes to the flag affect existing handlers.
        /// </summary>
        void SetBackButtonAction(Android.App.Activity activity)
        {
            backButton.Click += delegate {
                if(!deleteMode)
                {
                    container.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorToolbarGrayLight)));
                    activity.Window?.SetStatusBarColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorToolbarGrayLight)));
                }
                HideKeyboard();
                activity.OnBackPressed();         
            };
        }


        void SetBackButtonActionPrimaryColor(Android.App.Activity activity)
        {
            backButtonPrimaryColor.Click += delegate {
                if (!deleteMode)
                {
                    container.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorToolbarGrayLight)));
                    activity.Window?.SetStatusBarColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorToolbarGrayLight)));
                }
                HideKeyboard();
                activity.OnBackPressed();
                
            };
        }

        /// <summary>
        /// Each call adds another handler; all of them run on a click, and a null action is
        /// skipped.
        /// </summary>
        public void DeleteAction(Action action)
        {
            deleteButton.Click += delegate
            {
                action?.Invoke();
            };
        }

        /// <summary>
        /// true paints colorPrimary and false restores colorToolbarGrayLight. Only the container
        /// changes, not the status bar.
        /// </summary>
        public void SetBackgroundDeleteMode(bool active = true)
        {
            container.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, active ? Resource.Color.colorPrimary : Resource.Color.colorToolbarGrayLight)));
        }

        public void ShowDeleteAction()
        {
            deleteButton.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Reveals the account-deletion row and makes its label clickable; no click handler is
        /// attached here.
        /// </summary>
        public void ShowDeleteAccount()
        {
            deleteacountlayout.Visibility = ViewStates.Visible;
            deleteaccount.Text = "Apagar";
            deleteaccount.Clickable = true;
        }

        /// <summary>
        /// The toolbar must sit inside a fragment that is a BaseFragment, or the cast throws
        /// InvalidCastException.
        /// </summary>
        void HideKeyboard()
        {
            var fragment = (BaseFragment)AndroidX.Fragment.App.FragmentManager.FindFragment(this);
            fragment.HideKeyboard();
        }

    }
}
