/*
 * Splash screen that stops on a rooted device with an alert that finishes the activity. Otherwise
 * it creates the splash presenter and, unless remote config reports maintenance, lets the
 * presenter choose between fetching remote values and checking the app version. The navigation
 * methods are the callbacks the presenter uses to leave the splash, each firing a navigation
 * action with the load-page animation. The onboarding route and both update routes also set a
 * pop-up-to on the splash.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Scottyab.Rootbeer;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Firebase.Update;
using JallaRix.Droid.Modules.SplashScreen.IView;
using JallaRix.Droid.Modules.SplashScreen.Presenter;
using JallaRix.Droid.Modules.Utils;

namespace JallaRix.Droid.Modules.SplashScreen.Fragment
{
    public class SplashFragment : BaseFragment, ISplashScreenView
    {
        /// <summary>
        /// Created only on a non-rooted device. ValidateAppVersion dereferences it, so that method
        /// may be called only after that branch has run.
        /// </summary>
        private SplashScreenPresenter presenter;
        public SplashFragment()
        {

        }

        public override void FindViews(View view)
        { }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            SetBackButtonAction(Actions.EXIT);

            // A rooted device gets only the alert: no presenter is created and no version check
            // starts.
            if (new RootBeer(Activity.ApplicationContext).IsRooted)
            {
                showAlertOfDeviceRooted();
            }
            else
            {
                presenter = new SplashScreenPresenter(this);
                RemoteConfigurationService.GetInstance();
                if (!FirebaseRemoteConfigValues.isOnMaintenance)
                {
                    presenter.ValidateIfNeedCallRmFirebase(this);
                }
            }

            // Checked outside the root branch, so a maintenance flag leads to the maintenance
            // screen on a rooted device too, after its alert is shown.
            if (FirebaseRemoteConfigValues.isOnMaintenance)
            {
                ShowAppUpdateMessageMaintenance();
                return;
            }


        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.splash_screen;
        }

        public void NavigateToValidateSession()
        {
            Navigate(Resource.Id.action_splashFragment_to_loginSilentFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        public void NavigateToPublicHome()
        {
            Navigate(Resource.Id.action_splashFragment_to_publicHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        /// <summary>
        /// Uses the same action as NavigateToPublicHome; the only difference is the FINGERPRINT
        /// extra set to "true".
        /// </summary>
        public void NavigateToLoginPerson()
        {
            var bundle = new Bundle();
            bundle.PutString("FINGERPRINT", "true");
            Navigate(Resource.Id.action_splashFragment_to_publicHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToOnBoarding()
        {
            Navigate(Resource.Id.action_splashFragment_to_onBoardingFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.splashFragment, true)
                .Execute();
        }

        public void ShowAppUpdateMessageMaintenance()
        {
            Navigate(Resource.Id.action_splashFragment_to_updateAppFragmentMaintenance)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.splashFragment, true)
                .Execute();
        }

        /// <summary>
        /// Dismissing the dialog finishes the hosting activity.
        /// </summary>
        private void showAlertOfDeviceRooted()
        {
            var message = GetString(Resource.String.device_rooted_message);
            var title = GetString(Resource.String.device_rooted_title);

            var dialog = new GenericModalDialog(title, message, onDismissClicked: delegate {
                this.Activity.Finish();
            });

            dialog.Show(this.Activity.SupportFragmentManager, "");
        }
        /// <summary>
        /// Returns the installed versionName that the presenter compares with the remote-config
        /// version.
        /// </summary>
        public string GetApplicationVersion()
        {
            return Activity.ApplicationContext.PackageManager.GetPackageInfo(Activity.ApplicationContext.PackageName, 0).VersionName;
        }

        public void ShowAppUpdateMessage()
        {
            Navigate(Resource.Id.action_splashFragment_to_updateAppFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.splashFragment, true)
                .Execute();
        }

        /// <summary>
        /// Delegates to the presenter built in OnViewCreated.
        /// </summary>
        public void ValidateAppVersion()
        {
            presenter.ValidateAppVersion();
        }
    }
}
