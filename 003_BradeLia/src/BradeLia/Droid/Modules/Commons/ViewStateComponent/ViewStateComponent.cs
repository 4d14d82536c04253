/*
 * Overlay view that takes the place of a screen's content while an action runs or after it fails.
 * ExecuteMethod stores the action and hides the keyboard. If Xamarin.Essentials reports internet
 * access, it then shows the loading layout and runs the action. Without access it shows the
 * connection-error layout, whose button reruns the stored action. ShowSuccessState brings the
 * content back and ShowFailState shows a generic error. Each state change looks up the content
 * view and the optional custom toolbar again from the root view, using ids read from XML
 * attributes. It then swaps visibility between that content and this view, switching the toolbar's
 * back button along with it.
 */
using System;
using AndroidX.Fragment.App;
using Android.Content;
using Android.Content.Res;


using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using static BradeLia.Droid.Resource;
using Data.models.Session;
using Common.functions;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using System.Linq;

namespace BradeLia.Droid.Modules.Commons.ViewStateComponent
{
    public class ViewStateComponent : LinearLayout
    {
        private Button viewStateActionButton;

        /// <summary>
        /// Resource id of the content view this overlay replaces, read from the
        /// viewState_containerId attribute. It is 0 when the attribute is absent, in which case
        /// ShowViewState skips animating the content.
        /// </summary>
        private int containerId;

        /// <summary>
        /// 0 means no toolbar. Every access to customtoolbar is guarded by a non-zero test of this
        /// id.
        /// </summary>
        private int customToolbarId;

        /// <summary>
        /// Refreshed by GetElements before each state change. It can be null when no view has
        /// containerId, which is why most state methods test it before hiding it.
        /// </summary>
        private View containerView;

        private LinearLayout stateErrorLayout;

        private LinearLayout stateLoadingLayout;

        private TextView titleTextView;

        private TextView messageTextView;

        private ImageView imageImageView;

        /// <summary>
        /// Set only by ActivateBackButton and read only by IsActiveBackButton. Once it becomes
        /// true, nothing here sets it back.
        /// </summary>
        private bool backButtonState;

        private CustomToolbar.CustomToolbar customtoolbar;

        /// <summary>
        /// Kept so the error layout's button can rerun the same work through ExecuteAction.
        /// </summary>
        private Action lastAction;

        private TextView exitTextView;

        public ViewStateComponent(Context context) : base(context) { }

        public ViewStateComponent(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(context, attrs, 0);
        }

        public ViewStateComponent(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init(context, attrs, defStyleAttr);
        }

        /// <summary>
        /// The view starts hidden, inflates the overlay layout into itself, reads the two id
        /// attributes, then caches the child views and wires the clicks. FindViews must run before
        /// SetFieldEvents, which subscribes to the cached button and text view.
        /// </summary>
        void Init(Context context, IAttributeSet attrs, int defStyleAttr)
        {
            this.Visibility = Android.Views.ViewStates.Gone;

            View containerView = View.Inflate(Context, Resource.Layout.ViewStateComponent, this);

            TypedArray attributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.ViewStateComponent, defStyleAttr, 0);

            try
            {
                // The second argument, 0, is the value returned when the attribute is not set in
                // XML.
                this.containerId = attributes.GetResourceId(Resource.Styleable.ViewStateComponent_viewState_containerId, 0);
                this.customToolbarId = attributes.GetResourceId(Resource.Styleable.ViewStateComponent_viewState_customToolbar, 0);
            }
            finally
            {
                // TypedArray instances are pooled, so it is recycled in finally even when reading
                // an attribute throws.
                attributes.Recycle();
            }
            this.FindViews(containerView);
            SetFieldEvents();
        }

        private void SetFieldEvents()
        {
            // The action button goes through ExecuteAction, so a retry checks connectivity again
            // before rerunning the stored action.
            this.viewStateActionButton.Click += (s, e) => ExecuteAction();
            this.exitTextView.Click += (s, e) => NavigateToResume();
          
        }

        /// <summary>
        /// Picks the destination from the first UserSession stored in Realm: no session leads to
        /// loginFragment, otherwise to resumeFragment. The fragment hosting this view must be a
        /// BaseFragment, or the cast throws.
        /// </summary>
        private void NavigateToResume()
        {
            UserSession user = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            BaseFragment fragment = (BaseFragment)FragmentManager.FindFragment(this);
            fragment.Navigate(user == null ? Resource.Id.loginFragment : Resource.Id.resumeFragment).Execute();
        }

        private void FindViews(View view)
        {
            this.imageImageView = view.FindViewById<ImageView>(Resource.Id.imageImageView);
            this.titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            this.messageTextView = view.FindViewById<TextView>(Resource.Id.messageTextView);
            this.viewStateActionButton = view.FindViewById<Button>(Resource.Id.viewStateActionButton);
            this.stateLoadingLayout = view.FindViewById<LinearLayout>(Resource.Id.stateLoadingLayout); 
            this.stateErrorLayout = view.FindViewById<LinearLayout>(Resource.Id.stateErrorLayout);
            this.exitTextView = view.FindViewById<TextView>(Resource.Id.exitTextView);
        }

        /// <summary>
        /// The order matters. The action is stored first so ExecuteAction can run it, and
        /// GetElements refreshes the content view before ShowLoading hides it.
        /// </summary>
        public void ExecuteMethod( Action OnClickAction)
        {
            lastAction = OnClickAction;
            this.GetElements();
            this.HideKeyboard();
            this.ExecuteAction();
        }

        /// <summary>
        /// Connectivity is checked at call time, so the same call fails on one tap and succeeds on
        /// the next once the network returns. Without access, the action is not invoked at all.
        /// With no stored action, loading is still shown but nothing runs.
        /// </summary>
        private void ExecuteAction()
        {
            if (VerifyInternetConnection())
            {
                this.ShowLoading();
                lastAction?.Invoke();
            }
            else
            {
                this.ShowNetworkState();
            }
        }

        /// <summary>
        /// Only NetworkAccess.Internet passes. None, Local, ConstrainedInternet and Unknown all
        /// lead to the connection-error state.
        /// </summary>
        private bool VerifyInternetConnection() => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Hides the content and the error layout, shows the loading layout, then fades this view
        /// in through ShowViewState(true), which also hides the toolbar back button.
        /// </summary>
        private void ShowLoading()
        {
            if (this.containerView != null)
            {
                this.containerView.Visibility = ViewStates.Gone;
            }
            this.stateErrorLayout.Visibility = ViewStates.Gone;
            this.stateLoadingLayout.Visibility = ViewStates.Visible;            
            this.Visibility = ViewStates.Visible;
            this.ShowViewState(true);
        }

        /// <summary>
        /// Searches from RootView, so views outside this component's own subtree are found. The
        /// lookup repeats on every state change instead of being cached. It also hides the keyboard
        /// through the hosting BaseFragment.
        /// </summary>
        private void GetElements()
        {
            this.containerView = this.RootView.FindViewById(this.containerId);
            if (this.customToolbarId != 0)
            {
                this.customtoolbar = this.RootView.FindViewById<CustomToolbar.CustomToolbar>(this.customToolbarId);
            }
            var fragment = (BaseFragment)FragmentManager.FindFragment(this);
            fragment.HideKeyboard();
        }

        /// <summary>
        /// Fills the error layout with the generic image and texts. SetConnectionError below uses
        /// the wifi variants. Both leave layout visibility to the caller.
        /// </summary>
        private void SetDefaultError()
        {
            this.imageImageView.SetImageResource(Resource.Drawable.emptyStateImage);
            this.titleTextView.Text = this.Context.GetString(Resource.String.viewState_default_title);
            this.messageTextView.Text = this.Context.GetString(Resource.String.viewState_default_message);
            this.viewStateActionButton.Text = this.Context.GetString(Resource.String.viewState_default_button);
        }

        private void SetConnectionError()
        {
            this.imageImageView.SetImageResource(Resource.Drawable.iconWifi);
            this.titleTextView.Text = this.Context.GetString(Resource.String.viewState_connectionError_title);
            this.messageTextView.Text = this.Context.GetString(Resource.String.viewState_connectionError_message);
            this.viewStateActionButton.Text = this.Context.GetString(Resource.String.viewState_connectionError_button);
        }

        /// <summary>
        /// Unlike ShowFailState, this sets this view Visible directly without ShowViewState's fade,
        /// and it does not call the fragment's SetViewState.
        /// </summary>
        public void ShowNetworkState()
        {
            this.GetElements();
            this.SetConnectionError();
            if (this.containerView != null)
            {
                this.containerView.Visibility = ViewStates.Gone;
            }
            this.IsVisibleToolbarBackButton(false);
            this.stateLoadingLayout.Visibility = ViewStates.Gone;
            this.stateErrorLayout.Visibility = ViewStates.Visible;
            this.Visibility = ViewStates.Visible;            
        }

        public void ShowFailState()
        {
            this.GetElements();
            this.SetDefaultError();
            if (this.containerView != null)
            {
                this.containerView.Visibility = ViewStates.Gone;
            }
            this.stateLoadingLayout.Visibility = ViewStates.Gone;
            this.stateErrorLayout.Visibility = ViewStates.Visible;
            this.IsVisibleToolbarBackButton(false);
            BaseFragment fragment = (BaseFragment)FragmentManager.FindFragment(this);
            // Hands this component to the hosting fragment. Of the state methods, only the fail
            // path does this.
            fragment.SetViewState(this);
            this.ShowViewState(true);
        }

        /// <summary>
        /// Restores the content and the toolbar back button and fades this overlay out. The catch
        /// ignores every exception, so a null containerView, for example, leaves the overlay as it
        /// was instead of throwing.
        /// </summary>
        public void ShowSuccessState()
        {
            try
            {
                this.GetElements();
                this.containerView.Visibility = ViewStates.Visible;
                this.IsVisibleToolbarBackButton(true);
                this.ShowViewState(false);
            }
            catch (Exception)
            {
              
            }
        }

        /// <summary>
        /// Shows loading without storing or running any action and without checking connectivity,
        /// unlike ExecuteMethod.
        /// </summary>
        public void ShowLoadingState()
        {
            this.GetElements();
            this.ShowLoading();
        }

        private void HideKeyboard()
        {
            var fragment = (BaseFragment)FragmentManager.FindFragment(this);
            fragment.HideKeyboard();
        }

        /// <summary>
        /// Looks the toolbar up again before using it, so it works even if GetElements has not run
        /// yet. It does nothing when customToolbarId is 0.
        /// </summary>
        private void IsVisibleToolbarBackButton(bool state)
        {
            if (this.customToolbarId != 0)
            {
                this.customtoolbar = this.RootView.FindViewById<CustomToolbar.CustomToolbar>(this.customToolbarId);
                this.customtoolbar.ShowBackButton(state);
            }
        }

        /// <summary>
        /// Returns this for chaining. The flag is only reported back by IsActiveBackButton and
        /// changes no view here.
        /// </summary>
        public ViewStateComponent ActivateBackButton()
        {
            this.backButtonState = true;
            return this;
        }

        /// <summary>
        /// A back press returns to the success state, revealing the content whichever state was
        /// showing.
        /// </summary>
        public void OnKeyBackPressed()
        {
            this.ShowSuccessState();
        }

        /// <summary>
        /// show true means the overlay is shown. The content is faded out and set Gone, this view
        /// is set Visible and faded in, and the toolbar back button is hidden. ShowSuccessState
        /// passes false, so the content ends Visible at alpha 1 and this view ends Gone.
        /// </summary>
        private void ShowViewState(bool show)
        {
            this.GetElements();
            if (this.containerId != 0)
            {
                this.AnimateView(this.containerView, show);
            }
            this.AnimateView(this, !show);

            if (this.customToolbarId != 0)
            {
                this.customtoolbar.ShowBackButton(!show);
            }
        }

        /// <summary>
        /// show true hides the view: alpha is set to 1, a fade to 0 starts, and visibility becomes
        /// Gone at once. With false, alpha is set to 0, it fades to 1, and the view becomes
        /// Visible.
        /// </summary>
        private void AnimateView(View view, bool show)
        {
            view.Alpha = show ? 1 : 0;
            view.Animate().Alpha(show ? 0 : 1).Start();
            view.Visibility = show ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Reports whether ActivateBackButton has been called on this instance.
        /// </summary>
        public bool IsActiveBackButton()
        {
            return backButtonState;
        }
    }
}
