/*
 * Builds a result panel that starts hidden, is filled through chained builder calls and is then
 * revealed with Show. XML attributes name a content view and a CustomToolbar that the panel swaps
 * with. These are resolved from the root view only when Show or SetVisibleBackButton runs, because
 * the panel must be attached by then. Builder calls inflate small layouts and append them to the
 * text, button and extras containers in call order. The exit button navigates to one of two
 * destinations, chosen by the isPublic flag stored by Show.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Navigation;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils.Extensions;
using System;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Commons.FinishProcess
{
    public class FinishProcess : LinearLayout
    {
        ImageView finishProcessImageView;
        TextView finishProcessTitleTextView;
        AppCompatButton exitButton;

        /// <summary>
        /// These are read from the FinishProcess styleable. A value of 0 means the attribute was
        /// not given, and that view is then not looked up.
        /// </summary>
        int containerId;
        int customToolbarId;
        View containerView;
        CustomToolbar.CustomToolbar customtoolbar;
        bool isPublic;
        bool hasExitButton;
        bool exitButtonHandlerSet;
        NavController navController;

        LinearLayout finishProcessContainerLayout;
        LinearLayout textContainerLayout;
        LinearLayout buttonContainerLayout;
        LinearLayout extrasContainerLayout;

        public FinishProcess(Context context, IAttributeSet attrs) : base(context, attrs)
        {

            Init(context, attrs, 0);
        }

        public FinishProcess(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context, attrs, defStyleAttr);
        }

        void Init(Context context, IAttributeSet attrs, int defStyleAttr)
        {
            // The panel stays Gone until Show or SetVisibleBackButton makes it visible.
            Visibility = ViewStates.Gone;
            var array = context.ObtainStyledAttributes(attrs, Resource.Styleable.FinishProcess, defStyleAttr, 0);
            try
            {
                // Indexes 0 and 1 follow the order of the FinishProcess styleable. Recycle sits in
                // finally so the TypedArray is returned even if a read throws.
                containerId = array.GetResourceId(0, 0);
                customToolbarId = array.GetResourceId(1, 0);
            }
            finally
            {
                array.Recycle();
            }

            View view = Inflate(Context, Resource.Layout.finish_process_component_layout, this);
            FindViews(view);
        }
        /// <summary>
        /// RootView only finds views once the panel is attached. The nav controller is found from
        /// the inner layout, which must sit under a navigation host.
        /// </summary>
        void GetElements()
        {
            if (containerId != 0)
            {
                containerView = RootView.FindViewById(containerId);
            }
            if (customToolbarId != 0)
            {
                customtoolbar = RootView.FindViewById<CustomToolbar.CustomToolbar>(customToolbarId);
            }
            navController = Navigation.FindNavController(finishProcessContainerLayout);
        }



        void FindViews(View view)
        {
            finishProcessImageView = view.FindViewById<ImageView>(2131427868);
            finishProcessTitleTextView = view.FindViewById<TextView>(2131427870);

            finishProcessContainerLayout = view.FindViewById<LinearLayout>(2131427867);
            textContainerLayout = view.FindViewById<LinearLayout>(2131429093);
            buttonContainerLayout = view.FindViewById<LinearLayout>(2131427593);
            extrasContainerLayout = view.FindViewById<LinearLayout>(2131427850);
        }

        /// <summary>
        /// SetTitle also sets the INFO icon, so it must be called before SetFailIcon or
        /// SetSuccessIcon, or the icon reverts to INFO.
        /// </summary>
        public FinishProcess SetTitle(string title)
        {
            SetInitialConfiguration(Drawables.Icons.INFO, title);
            return this;
        }

        /// <summary>
        /// SetExitButton runs first because its label depends on the isPublic value just stored.
        /// The hosting fragment must be a BaseFragment, and it is registered before SetVisible
        /// swaps the views.
        /// </summary>
        public void Show(bool isPublic = false)
        {
            this.isPublic = isPublic;
            if (hasExitButton)
            {
                SetExitButton();
            }

            GetElements();
            var fragment = (BaseFragment)AndroidX.Fragment.App.FragmentManager.FindFragment(this);
            fragment.SetFinishProcess(this);
            SetVisible(true);
            Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The layout is inflated without a parent, and its first child is taken as the TextView.
        /// Texts stack in call order. isBlack applies an extra text appearance by its numeric style
        /// id.
        /// </summary>
        public FinishProcess AddText(string text, bool isBlack = false)
        {
            LinearLayout textLayout = (LinearLayout)Inflate(Context, Resource.Layout.finish_process_textview, null);
            TextView textView = (TextView)textLayout.GetChildAt(0);
            SetText(textView, text);
            if(isBlack)
            {
                textView.SetTextAppearance(2132017388);
            }

            textContainerLayout.AddView(textLayout);
            return this;
        }

        public FinishProcess AddPrimaryButton(string text, Action action)
        {
            LinearLayout primaryButtonLayout = (LinearLayout)Inflate(Context, Resource.Layout.finish_process_primary_button, null);
            AppCompatButton primaryButton = (AppCompatButton)primaryButtonLayout.GetChildAt(0);
            SetButton(primaryButton, text, action);

            buttonContainerLayout.AddView(primaryButtonLayout);
            return this;
        }
        public FinishProcess AddSecondaryButton(string text, Action action)
        {
            LinearLayout secondaryButtonLayout = (LinearLayout)Inflate(Context, Resource.Layout.finish_process_secondary_button, null);
            AppCompatButton secondaryButton = (AppCompatButton)secondaryButtonLayout.GetChildAt(0);
            SetButton(secondaryButton, text, action);

            buttonContainerLayout.AddView(secondaryButtonLayout);
            return this;
        }

        public FinishProcess AddTextButton(string text, Action action)
        {
            LinearLayout textButtonLayout = (LinearLayout)Inflate(Context, Resource.Layout.finish_process_text_button, null);
            AppCompatButton textButton = (AppCompatButton)textButtonLayout.GetChildAt(0);
            SetButton(textButton, text, action);

            buttonContainerLayout.AddView(textButtonLayout);
            return this;
        }

        /// <summary>
        /// Reuses the primary-button layout but leaves its label and handler unset; SetExitButton
        /// fills both during Show, when isPublic is known. Calling AddExitButton again replaces
        /// exitButton and clears the flag, so the new button gets its own handler.
        /// </summary>
        public FinishProcess AddExitButton()
        {
            hasExitButton = true;
            LinearLayout exitButtonLayout = (LinearLayout)Inflate(Context, Resource.Layout.finish_process_primary_button, null);
            exitButton = (AppCompatButton)exitButtonLayout.GetChildAt(0);
            exitButtonHandlerSet = false;

            buttonContainerLayout.AddView(exitButtonLayout);
            return this;
        }

        void SetExitButton()
        {
            // Each Show call goes through here. The click handler is added only once per exit button.
            var text = Context.GetString(isPublic ? Resource.String.finish_process_exit_button_public : Resource.String.finish_process_exit_button_private);

            if (exitButtonHandlerSet)
            {
                exitButton.Text = text;
                return;
            }
            exitButtonHandlerSet = true;
            SetButton(exitButton, text, OnKeyBackPressed);
        }

        /// <summary>
        /// The root of the given layout must be a LinearLayout, because the inflated view is cast
        /// to one.
        /// </summary>
        public FinishProcess AddExtras(int extraslayout)
        {
            LinearLayout layout = (LinearLayout)Inflate(Context, extraslayout, null);
            extrasContainerLayout.AddView(layout);
            return this;
        }



        public FinishProcess SetFailIcon()
        {
            SetImage(finishProcessImageView, Drawables.Icons.FAIL);
            return this;
        }

        public FinishProcess SetInfolIcon()
        {
            SetImage(finishProcessImageView, Drawables.Icons.INFO);
            return this;
        }

        public FinishProcess SetSuccessIcon()
        {
            SetImage(finishProcessImageView, Drawables.Icons.SUCCESS);
            return this;
        }

        void SetInitialConfiguration(Drawables.Icons icon, string title)
        {
            SetImage(finishProcessImageView, icon);
            SetText(finishProcessTitleTextView, title);
        }

        /// <summary>
        /// The string is parsed as HTML, so markup is rendered; for example
        /// "&lt;b&gt;Done&lt;/b&gt;" shows Done in bold. On major version 8 or later, the overload
        /// with legacy mode is used; otherwise the single-argument one is used.
        /// </summary>
        void SetText(TextView textView, string text)
        {
            textView.Text = text;
            textView.TextFormatted = DeviceInfo.Version.Major >= 8 ?
                           Android.Text.Html.FromHtml(
                               text, Android.Text.FromHtmlOptions.ModeLegacy) :
                           Android.Text.Html.FromHtml(text);
        }

        /// <summary>
        /// Each call adds a handler. A null action makes the click do nothing.
        /// </summary>
        void SetButton(AppCompatButton button, string text, Action action = null)
        {
            button.Text = text;

            button.Click += delegate
            {
                action?.Invoke();
            };
        }

        /// <summary>
        /// The enum's numeric value is passed to SetImageResource, so each Icons member must equal
        /// a drawable resource id.
        /// </summary>
        void SetImage(ImageView imageView, Drawables.Icons icon)
        {
            imageView.Visibility = ViewStates.Visible;
            imageView.SetImageResource((int)icon);
        }

        /// <summary>
        /// With show true, containerView is hidden, this panel fades in and the toolbar back button
        /// is hidden; show false reverses all three. The zero checks skip views whose attribute was
        /// not given.
        /// </summary>
        void SetVisible(bool show)
        {
            if (containerId != 0)
            {
                AnimateView(containerView, show);
            }

            AnimateView(this, !show);

            if (customToolbarId != 0)
            {
                customtoolbar.ShowBackButton(!show);
            }
        }

        /// <summary>
        /// show true means hide: alpha starts at 1 and fades toward 0, and the view becomes Gone.
        /// show false starts at 0, fades to 1 and makes the view Visible. Visibility changes at
        /// once, not after the fade.
        /// </summary>
        void AnimateView(View view, bool show)
        {
            view.Alpha = show ? 1f : 0f;
            view.Animate().Alpha(show ? 0f : 1f).Start();

            view.Visibility = show ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Uses the isPublic value stored by the last Show call; it is false if Show was never
        /// called.
        /// </summary>
        public void OnKeyBackPressed()
        {
            NavigateTo(isPublic ? 2131428679 : 2131428862);
        }

        void NavigateTo(int resource)
        {
            navController.Navigate(resource, null, new Utils.NavigationAnims().BuildNavOptions(Utils.NavigationAnims.AnimType.TO_LOAD_PAGE, resource, true));
        }

        /// <summary>
        /// Same setup as Show, but without SetVisible and without storing isPublic. containerView
        /// and customtoolbar are used without the zero checks, so both attributes must be given.
        /// With show true, the content is hidden, the panel is shown and the toolbar back button is
        /// shown.
        /// </summary>
        public void SetVisibleBackButton(bool show)
        {
            if (hasExitButton)
            {
                SetExitButton();
            }

            GetElements();
            var fragment = (BaseFragment)AndroidX.Fragment.App.FragmentManager.FindFragment(this);
            fragment.SetFinishProcess(this);
            Visibility = ViewStates.Visible;
            AnimateView(containerView, show);
            AnimateView(this, !show);
            customtoolbar.ShowBackButton(show);
        }
    }
}
