/*
 * Overlays a loading, error or no-network panel on a content view and toggles a CustomToolbar's
 * back button to match. Both targets are given as resource ids through XML attributes and are
 * looked up from the root view on each state change, so they can live outside this component.
 * ExecuteMethod stores an action and, when the device is online, shows the loading panel and runs
 * it. Nothing here leaves the loading state by itself, so the action or its caller must end with
 * ShowSuccessState, ShowFailState or ShowNetworkState. The retry button reruns the stored action,
 * and the exit link navigates to login or to the resume screen depending on whether a UserSession
 * is stored.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Common.functions;
using Data.models.Session;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Core;
using System;
using System.Linq;
using Application = Android.App.Application;

namespace JallaRix.Droid.Modules.Commons.ViewStateComponent
{
    public class ViewStateComponent : LinearLayout
    {
        private Button viewStateActionButton;
        private int containerId;
        private int customToolbarId;

        private View containerView;
        private LinearLayout stateErrorLayout;
        private LinearLayout stateLoadingLayout;
        private TextView titleTextView;
        private TextView messageTextView;
        private ImageView imageImageView;
        private bool backButtonState;
        private CustomToolbar.CustomToolbar customtoolbar;
        /// <summary>
        /// Kept after it runs so the retry button can rerun the same work; each ExecuteMethod call
        /// replaces it.
        /// </summary>
        private Action lastAction;
        private TextView exitTextView;

        /// <summary>
        /// Unlike the other constructors this one skips Init and leaves every view null, so the
        /// component only works when inflated from XML.
        /// </summary>
        public ViewStateComponent(Android.Content.Context context) : base(context) { }

        public ViewStateComponent(Android.Content.Context context, IAttributeSet attrs) : base(context, attrs) => Init(context, attrs);

        public ViewStateComponent(Android.Content.Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Init(context, attrs, defStyleAttr);

        private void Init(Android.Content.Context context, IAttributeSet attrs = null, int defStyleAttr = 0)
        {
            // Starts hidden and appears only once a loading or error state is shown.
            this.Visibility = ViewStates.Gone;
            View view = View.Inflate(Context, Resource.Layout.view_state_component, this);

            // Reads containerId and customToolbarId from the ViewStateComponent styleable. Indices
            // 0 and 1 follow the attribute order in that declaration, and 0 means the attribute
            // was not set.
            TypedArray style = context.ObtainStyledAttributes(attrs, Resource.Styleable.ViewStateComponent, defStyleAttr, 0);
            try
            {
                containerId = style.GetResourceId(0, 0);
                customToolbarId = style.GetResourceId(1, 0);
            }
            finally
            {
                // Recycle runs in finally, so the TypedArray is returned even when reading throws.
                style.Recycle();
            }

            FindViews(view);
            SetFieldEvents();

        }

        private void SetFieldEvents()
        {
            viewStateActionButton.Click += (sender, e) =>
            {
                ExecuteAction();
            };

            exitTextView.Click += (sender, e) =>
            {
                NavigateToResume();
            };
        }

        private void NavigateToResume()
        {
            // Any stored UserSession sends the user to the resume screen; with none, the user goes
            // to the login screen.
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            ((BaseFragment)FragmentManager.FindFragment(this)).Navigate(userSession == null ? Resource.Id.loginFragment :
                                                        Resource.Id.globalAction_resumeFragment).Execute();
        }

        private void FindViews(View view)
        {
            imageImageView = view.FindViewById<ImageView>(Resource.Id.imageImageView);
            titleTextView = view.FindViewById<TextView>(Resource.Id.ctx_Title_TextView);
            messageTextView = view.FindViewById<TextView>(Resource.Id.messageTextView);
            viewStateActionButton = view.FindViewById<Button>(Resource.Id.viewStateActionButton);
            stateLoadingLayout = view.FindViewById<LinearLayout>(Resource.Id.stateLoadingLayout);
            stateErrorLayout = view.FindViewById<LinearLayout>(Resource.Id.stateErrorLayout);
            exitTextView = view.FindViewById<TextView>(Resource.Id.exitTextView);
        }

        public void ExecuteMethod(Action OnClickAction)
        {

            // The steps run in order: remember the action, resolve the target views, hide the
            // keyboard, then run the action. Because the action is kept, a later retry finds the
            // same one.
            lastAction = OnClickAction;
            GetElements();
            HideKeyboard();
            ExecuteAction();
        }

        private void ExecuteAction()
        {
            // Offline, the action is not run but stays stored, so the retry button on the
            // no-network panel can run it once connectivity returns.
            if (VerifyInternetConnection())
            {
                ShowLoading();
                lastAction?.Invoke();
            }
            else
            {
                ShowNetworkState();
            }


        }

        private bool VerifyInternetConnection()
        {
            // Only full Internet access counts; NetworkAccess values such as Local or
            // ConstrainedInternet are treated as offline.
            return Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet;
        }

        private void ShowLoading()
        {
            if (containerView != null)
            {
                containerView.Visibility = Android.Views.ViewStates.Gone;
            }
            stateErrorLayout.Visibility = Android.Views.ViewStates.Gone;
            stateLoadingLayout.Visibility = Android.Views.ViewStates.Visible;

            this.Visibility = Android.Views.ViewStates.Visible;
            // After the direct visibility changes, ShowViewState(true) also fades the container
            // out, brings this component in and hides the toolbar back button.
            ShowViewState(true);
        }

        private void GetElements()
        {
            {
                // The search starts from RootView, so the ids may belong to views anywhere in the
                // window hierarchy. The lookups repeat on every call and pick up views recreated
                // since the last one.
                this.containerView = this.RootView.FindViewById(containerId);
                // With no toolbar id, customtoolbar keeps its previous value, which may be null.
                if (this.customToolbarId != 0) this.customtoolbar = this.RootView.FindViewById<CustomToolbar.CustomToolbar>(this.customToolbarId);
                ((BaseFragment)FragmentManager.FindFragment(this)).HideKeyboard();
            }
        }

        private void SetDefaultError()
        {
            this.imageImageView.SetImageResource(Resource.Drawable.icon_alert_support);
            this.titleTextView.Text = Context.GetString(Resource.String.empty_title);
            this.messageTextView.Text = Context.GetString(Resource.String.empty_subtitle);
            this.viewStateActionButton.Text = Context.GetString(Resource.String.empty_button); ;

        }

        private void SetConnectionError()
        {
            this.imageImageView.SetImageResource(Resource.Drawable.icon_no_connection);
            this.titleTextView.Text = Context.GetString(Resource.String.no_signal_startingup_error_title);
            this.messageTextView.Text = Context.GetString(Resource.String.no_signal_startingup_error_subtitle);
            this.viewStateActionButton.Text = Context.GetString(Resource.String.no_signal_startingup_error_action_button);
        }

        public void ShowNetworkState()
        {
            GetElements();

            SetConnectionError();
            // Unlike ShowFailState, this sets visibility directly without ShowViewState, so
            // nothing is animated and the fragment is not given this component.
            if (this.containerView != null)
            {
                this.containerView.Visibility = Android.Views.ViewStates.Gone;
            }
            this.IsVisibleToolbarBackButton(false);
            this.stateLoadingLayout.Visibility = ViewStates.Gone;
            this.stateErrorLayout.Visibility = Android.Views.ViewStates.Visible;
            this.Visibility = Android.Views.ViewStates.Visible;

        }

        public void ShowFailState()
        {
            GetElements();
            SetDefaultError();

            if (this.containerView != null)
            {
                this.containerView.Visibility = Android.Views.ViewStates.Gone;
            }
            this.stateErrorLayout.Visibility = Android.Views.ViewStates.Visible;
            this.stateLoadingLayout.Visibility = Android.Views.ViewStates.Gone;
            IsVisibleToolbarBackButton(false);
            ((BaseFragment)FragmentManager.FindFragment(this)).SetViewState(this);

            ShowViewState(true);
        }

        public void ShowSuccessState()
        {
            try
            {
                GetElements();
                this.containerView.Visibility = Android.Views.ViewStates.Visible;
                IsVisibleToolbarBackButton(true);
                ShowViewState(false);
            }
            catch (System.Exception)
            {

            }
        }

        public void ShowLoadingState()
        {
            GetElements();
            ShowLoading();
        }

        private void HideKeyboard()
        {
            ((BaseFragment)FragmentManager.FindFragment(this)).HideKeyboard();
        }

        private void IsVisibleToolbarBackButton(bool state)
        {
            if (this.customToolbarId != 0)
            {
                this.customtoolbar = RootView.FindViewById<CustomToolbar.CustomToolbar>(customToolbarId);

                // The toolbar is fetched again before use, so this works even when GetElements has
                // not run.
                this.customtoolbar.ShowBackButton(state);
            }
            
        }

        /// <summary>
        /// Only sets a flag that IsActiveBackButton reports; nothing in this class behaves
        /// differently because of it.
        /// </summary>
        public ViewStateComponent ActivateBackButton()
        {

            this.backButtonState = true;
            return this;
        }
        /// <summary>
        /// Back handling leaves any state panel and returns to the content.
        /// </summary>
        public void OnKeyBackPressed()
        {
            ShowSuccessState();
        }

        /// <summary>
        /// With show true the state panel is shown: the container is hidden, this component is
        /// revealed and the toolbar back button is hidden. False reverses all three.
        /// </summary>
        private void ShowViewState(bool show)
        {
            GetElements();

            if (this.containerId != 0)
            {
                AnimateView(containerView, show);
            }

            AnimateView(this, !show);

            if (this.customToolbarId != 0)
            {
                this.customtoolbar.ShowBackButton(!show);
            }
        }

        /// <summary>
        /// Here show true hides the view: alpha starts at 1 and animates to 0, while visibility
        /// becomes Gone at once. False sets alpha to 0, animates it to 1 and makes the view
        /// Visible.
        /// </summary>
        private void AnimateView(View view, bool show)
        {
            view.Alpha = show ? 1 : 0;
            view.Animate().Alpha(show ? 0 : 1)
                .Start();
            view.Visibility = show ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;

        }

        public bool IsActiveBackButton() { return this.backButtonState; }

    }
}
