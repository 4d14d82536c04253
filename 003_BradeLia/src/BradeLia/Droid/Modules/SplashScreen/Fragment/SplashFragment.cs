/*
 * Splash screen that chooses the first destination of the app. On view creation it checks for
 * root. A rooted device gets a modal whose button closes the activity. Otherwise the fragment
 * creates the presenter and, unless remote config marks maintenance, asks it to fetch remote
 * values or validate the app version. The presenter then calls back through the ISplashScreenView
 * navigation methods to reach the update dialog, onboarding, public home, login or session
 * validation. The maintenance flag is checked last and sends the user to the maintenance screen.
 * That check runs on the rooted path too.
 */
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Com.Scottyab.Rootbeer;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.SplashScreen.Presenter;
using BradeLia.Droid.Modules.SplashScreen.IView;
using BradeLia.Droid.Modules.Firebase.Update;
using BradeLia.Droid.Modules.Utils.Dialogs;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using System;

namespace BradeLia.Droid.Modules.SplashScreen.Fragment
{
    public class SplashFragment : BaseFragment, ISplashScreenView
    {
        public SplashFragment()
        {
        }
        SplashScreenPresenter presenter;
        public override void FindViews(View view) { }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            SetBackButtonAction(Utils.Actions.EXIT);

            // RootBeer inspects the device through the application context. When it reports root,
            // no presenter is created.
            var security = new RootBeer(Activity.ApplicationContext);
            if (security.IsRooted)
            {
                //We found indications of root
                showAlertOfDeviceRooted();
            }
            else
            {
                presenter = new SplashScreenPresenter(this);
                RemoteConfigurationService remoteConfigurationService = RemoteConfigurationService.GetInstance();
                if (!FirebaseRemoteConfigValues.isOnMaintenance)
                {
                    // Passes this fragment as the view, so remote-config handling can call back
                    // into ValidateAppVersion on it.
                    presenter.ValidateIfNeedCallRmFirebase(this);
                }
            }
            // The presenter starts its own routing only when not on maintenance, so only one
            // navigation leaves the splash.
            if (FirebaseRemoteConfigValues.isOnMaintenance)
            {
                ShowAppUpdateMessageMaintenance();
                return;
            }
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_splash;
        }

        public void NavigateToValidateSession()
        {
            Navigate(Resource.Id.validateSessionFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        public void NavigateToPublicHome()
        {
            Navigate(Resource.Id.publicHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }
        /// <summary>
        /// Goes to the same destination as NavigateToPublicHome, but adds a FINGERPRINT extra set
        /// to "true" so that destination can tell it came from an expired-session path.
        /// </summary>
        public void NavigateToLoginPerson()
        {
            Bundle bundle = new Bundle();
            bundle.PutString("FINGERPRINT", "true");
            
            Navigate(Resource.Id.publicHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }
        /// <summary>
        /// Popping up to the splash fragment inclusively removes the splash from the back stack, so
        /// Back from onboarding does not return to it. The maintenance and update routes do the
        /// same, but public home and session validation do not.
        /// </summary>
        public void NavigateToOnBoarding()
        {
            Navigate(Resource.Id.onBoardingFragment)
               .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
               .SetPopUpTo(Resource.Id.splashFragment, true)
               .Execute();
        }

        public void ShowAppUpdateMessageMaintenance()
        {
            Navigate(Resource.Id.maintenanceFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.splashFragment, true)
                .Execute();
        }

        /// <summary>
        /// Accepting the alert finishes the host activity, so a rooted device cannot go past the
        /// splash.
        /// </summary>
        private void showAlertOfDeviceRooted()
        {
            string title = GetString(Resource.String.alert);
            string message = GetString(Resource.String.deviceIsRooted);

            GenericModalDialog alert = new GenericModalDialog(title, message, () =>
            {
                Activity.Finish();
            });
            alert.Show(Activity.SupportFragmentManager, "");
        }

        /// <summary>
        /// Reads the installed version name from the package manager. The presenter compares it
        /// against the remote version string.
        /// </summary>
        public string GetApplicationVersion()
        {
            PackageInfo packageInfo = Activity.ApplicationContext.PackageManager.GetPackageInfo(Activity.ApplicationContext.PackageName, 0);
            return packageInfo.VersionName;
        }

        public void ShowAppUpdateMessage()
        {
            Navigate(Resource.Id.dialogUpdateVersionFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.splashFragment, true)
                .Execute();
        }

        /// <summary>
        /// Relies on the presenter created in OnViewCreated, which exists only on the non-rooted
        /// path.
        /// </summary>
        public void ValidateAppVersion()
        {
            presenter.ValidateAppVersion();
        }
    }
}
