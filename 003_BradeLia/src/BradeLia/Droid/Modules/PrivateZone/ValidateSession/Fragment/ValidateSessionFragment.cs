/*
 * Runs the session check while the screen is open and then routes the user to the private or the
 * public home. OnViewCreated sets up navigation and the presenter, then hands
 * presenter.ValidateSession to the view state component, which runs it. The presenter reports back
 * through the public methods, and both navigation paths mark the view state as successful before
 * leaving. CloseSession clears the stored session before going to the public home.
 */
using Android.App;
using Android.Content.PM;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.ValidateSession.IView;
using BradeLia.Droid.Modules.PrivateZone.ValidateSession.Presenter;
using BradeLia.Droid.Modules.Utils;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace BradeLia.Droid.Modules.PrivateZone.ValidateSession.Fragment
{
    [Activity(Label = "ValidateSessionFragment", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class ValidateSessionFragment : BaseFragment, IValidateSessionView
    {
        ValidateSessionPresenter presenter;
        private LinearLayout notConnectionLinearLayout;
        private View currentView;
        private ViewStateComponent viewStateComponent;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.pvalidate_session;
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            // The presenter must exist before ExecViewState, because that call passes
            // presenter.ValidateSession to the component.
            presenter = new ValidateSessionPresenter(this);
            SetFieldEvents();
            ExecViewState();
        }

        public override void FindViews(View view)
        {
            // The component is found with ?., so a null view leaves it null and ExecViewState,
            // Success and Error would then throw.
            viewStateComponent = view?.FindViewById<ViewStateComponent>(Resource.Id.validate_session_view_state_component);
        }
        private void SetFieldEvents()
        {
        }

        public void NavigateToPrivateHome()
        {
            AdobeHelper.TrackLogin();
            Success();
            // Pops validateSessionFragment inclusively, so going back from the private home does
            // not return to this check.
            Navigate(Resource.Id.PrivateHomeFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetPopUpTo(Resource.Id.validateSessionFragment, true).Execute();
        }
        private void NavigateToPublicHome()
        {
            Success();
            Navigate(Resource.Id.publicHomeFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetPopUpTo(Resource.Id.validateSessionFragment, true).Execute();
        }

        public void CloseSession()
        {
            // The stored user session is deleted first, then the session is closed, and only then
            // does navigation to the public home happen.
            global::Common.functions.ValidationUtility.DeleteUserSession();
            global::Common.functions.ValidationUtility.CloseSession();

            NavigateToPublicHome();

        }

        public override void OnDestroy()
        {
            // The presenter is released before the base fragment is torn down.
            presenter.OnDestroy();
            base.OnDestroy();
        }
        public void ExecViewState()
        {
            viewStateComponent.ExecuteMethod(presenter.ValidateSession);

        }

        public void Success()
        {
            viewStateComponent.ShowSuccessState();
        }

        public void Error()
        {
            viewStateComponent.ShowFailState();
        }
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
