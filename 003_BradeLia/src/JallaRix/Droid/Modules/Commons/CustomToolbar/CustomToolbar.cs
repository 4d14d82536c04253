/*
 * Builds a toolbar view by inflating custom_toolbar into itself and offers methods that switch
 * which parts are visible and how they are colored. Every constructor runs Init, which caches the
 * child views and wires the gray back button; the login variants also wire the primary-colored
 * back button. Both back handlers follow the same path: they repaint the toolbar gray unless
 * deleteMode is set, hide the keyboard through the owning BaseFragment, then call OnBackPressed on
 * the activity. The view must be created with an Activity context and placed inside a
 * BaseFragment's view, because both are reached through casts.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using JallaRix.Droid.Modules.Core;

namespace JallaRix.Droid.Modules.Commons.CustomToolbar
{
    public class CustomToolbar : LinearLayout
    {
        private LinearLayout container;
        private ImageView backButton;
        private ImageView toolbarLogoEvvanix;
        private ImageView backButtonPrimaryColor;
        private TextView title;
        private TextView deleteaccount;
        private TextView helpButton;
        private LinearLayout deleteacountlayout;
        private LinearLayout deleteButton;
        private LinearLayout helpLinearLayout;
        /// <summary>
        /// Read by both back handlers; while it is true they skip the gray repaint of the toolbar
        /// and the status bar.
        /// </summary>
        private bool deleteMode;

        public CustomToolbar(Context context) : base(context) => Init(context);
        public CustomToolbar(Context context, IAttributeSet attrs) : base(context, attrs) => Init(context);
        public CustomToolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Init(context);

        private void Init(Context context)
        {
            // With attachToRoot true, Inflate returns this view itself, so root.FindViewById
            // searches the freshly inflated children under it.
            View root = ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.custom_toolbar, this, true);

            this.container = root.FindViewById<LinearLayout>(Resource.Id.ctr_Custom_Toolbar_Layout);
            this.backButton = root.FindViewById<ImageView>(Resource.Id.backButtonImageView);
            this.title = root.FindViewById<TextView>(Resource.Id.title_TextView);
            this.deleteButton = root.FindViewById<LinearLayout>(Resource.Id.deleteButton);
            this.deleteacountlayout = root.FindViewById<LinearLayout>(Resource.Id.deleteacountlayout);
            this.deleteaccount = root.FindViewById<TextView>(Resource.Id.deleteaccount);
            this.backButtonPrimaryColor = root.FindViewById<ImageView>(Resource.Id.backButtonPrimaryColor);
            this.toolbarLogoEvvanix = root.FindViewById<ImageView>(Resource.Id.toolbarLogoEvvanix);
            this.helpButton = root.FindViewById<TextView>(Resource.Id.helpButton);
            this.helpLinearLayout = root.FindViewById<LinearLayout>(Resource.Id.helpLinearLayout);
            // The cast throws InvalidCastException if the view was built with a non-Activity
            // context, such as an application context.
            SetBackButtonAction((Activity)context);
        }

        public void ShowBackButton(bool show = true)
        {
            // Gone, unlike Invisible, also frees the button's space in the layout.
            backButton.Visibility = (show) ? ViewStates.Visible : ViewStates.Gone;
        }

        public void SetTitle(String setTitle)
        {
            this.title.Text = setTitle;
        }

        private void SetBackButtonAction(Activity activity)
        {
            backButton.Click += (sender, e) =>
            {
                if (!deleteMode)
                {
                    // The toolbar and the status bar both get colorToolbarGrayLight; Window may be
                    // null, hence the conditional call on it.
                    container.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorToolbarGrayLight)));
                    activity.Window?.SetStatusBarColor(new Color(ContextCompat.GetColor(Context, Resource.Color.colorToolbarGrayLight)));
                }
                // The keyboard is hidden before navigating back, so it does not stay open over the
                // previous screen.
                HideKeyboard();
                activity.OnBackPressed();
            };
        }

        /// <summary>
        /// Login look: swaps the gray back button for the primary-colored one, shows the logo and
        /// the help area, and paints the login background. It differs from SetLoginCompanyLayout
        /// only in showing helpLinearLayout.
        /// </summary>
        public void SetLoginLayout()
        {
            // The primary-colored button gets its click handler here, not in Init, so it only
            // navigates back once a login layout has been applied.
            SetBackButtonActionPrimaryColor((Activity)Context);
            this.backButton.Visibility = ViewStates.Gone;
            this.backButtonPrimaryColor.Visibility = ViewStates.Visible;
            this.toolbarLogoEvvanix.Visibility = ViewStates.Visible;
            this.helpLinearLayout.Visibility = ViewStates.Visible;
            container.SetBackgroundColor(Resources.GetColor(Resource.Color.colorLogin));
        }

        public void SetLoginCompanyLayout()
        {
            SetBackButtonActionPrimaryColor((Activity)Context);
            this.backButton.Visibility = ViewStates.Gone;
            this.backButtonPrimaryColor.Visibility = ViewStates.Visible;
            this.toolbarLogoEvvanix.Visibility = ViewStates.Visible;
            this.helpLinearLayout.Visibility = ViewStates.Gone;
            container.SetBackgroundColor(Resources.GetColor(Resource.Color.colorLogin));
        }

        private void SetBackButtonActionPrimaryColor(Activity activity)
        {
            backButtonPrimaryColor.Click += (sender, e) =>
            {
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
        /// Each call adds one more handler rather than replacing the earlier one; a null action is
        /// tolerated at click time by the null-conditional invoke.
        /// </summary>
        public void DeleteAction(System.Action action)
        {
            deleteButton.Click += (sender, e) =>
            {
                action?.Invoke();
            };
        }

        public void SetBackgroundDeleteMode(bool active = true)
        {
            // Example: active true paints colorPrimary and false restores colorToolbarGrayLight;
            // the deleteMode field is not changed here.
            container.SetBackgroundColor(new Color(ContextCompat.GetColor(Context, active ? Resource.Color.colorPrimary : Resource.Color.colorToolbarGrayLight)));
        }

        public void ShowDeleteAction()
        {
            deleteButton.Visibility = ViewStates.Visible;
        }

        public void ShowDeleteAccount()
        {
            deleteacountlayout.Visibility = ViewStates.Visible;
            // Shows the account-deletion area with fixed text and makes the label clickable; no
            // click handler is attached here.
            deleteaccount.Text = "Apagar";
            deleteaccount.Clickable = true;
        }

        /// <summary>
        /// FindFragment locates the fragment that owns this view, and the cast requires that
        /// fragment to be a BaseFragment.
        /// </summary>
        private void HideKeyboard()
        {
            ((BaseFragment)AndroidX.Fragment.App.FragmentManager.FindFragment(this)).HideKeyboard();
        }
    }
}
