/*
 * Base fragment that inflates a layout supplied by the subclass, wires a key listener to that view
 * and binds a navigation helper once the view exists. Every navigation first asks to hide the
 * keyboard. The back key goes first to a registered view state component, then to a finish
 * process, and each is cleared after one use before the key listener is reached. The startup
 * checks form a chain: ValidateIfNeedCallRmFirebase fetches remote config or calls
 * ValidateAppVersion. ValidateAppVersion checks the SSL certificate, then whether an update is
 * pending, then calls ValidateSession, which picks the validate-session, onboarding or public home
 * screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using Android.Views;
using AndroidX.Navigation;

using BradeLia.Droid.Modules.Utils;
using AndroidX.Core.Content;
using Android.Graphics;
using Android.OS;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using Data.models.Session;
using Realms;
using Common.functions;
using Firebase.Messaging;
using Bussines.Base;
using Bussines.Facade;
using Data.services.Result;
using Autofac.Core;
using BradeLia.Droid.Modules.AdobeAnalytics;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using BradeLia.Droid.Modules.SplashScreen.IView;
using BradeLia.Droid.Modules.Firebase.Update;
using BradeLia.Droid.Modules.Main;
using Android.Content.PM;
using Android.Content;
using System.Text.Json;
using Common.functions.Security;
using Microsoft.IdentityModel.Tokens;
using Android.Views.InputMethods;

namespace BradeLia.Droid.Modules.Core
{
    public abstract class BaseFragment : Fragment, View.IOnKeyListener
    {
        private NavigationClass navigation;
        private KeyListener keyListener;
        private ViewStateComponent viewStateComponent;
        FinishProcess finishProcess;
        /// <summary>
        /// Reread from preferences on each ValidateSession call; false until the "flagOnBoarding"
        /// preference is stored as true.
        /// </summary>
        private bool flagOnboarding;

        public abstract void FindViews(View view);

        /// <summary>
        /// The navigation helper and the key listener are created here because OnCreateView and the
        /// navigation methods use them.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetNavigationClass();
            SetKeyListener();
        }

        public override View OnCreateView (LayoutInflater inflater, 
                                            ViewGroup container, 
                                            Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var v = inflater.Inflate(ProvideLayoutId(), container, false);
            FindViews (v);
            // Runs after FindViews, on the inflated root view.
            keyListener.ConfigListener(v);

            return v;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            SetNavController(view);
        }

        public abstract int ProvideLayoutId();

        /// <summary>
        /// When the arguments carry a non-empty "ADOBE_TRANSACTION" string, an Adobe event is
        /// tracked with that value; with no arguments nothing happens.
        /// </summary>
        protected virtual void GetExtras()
        {
            if (Arguments == null) return;

            if (!string.IsNullOrEmpty(this.Arguments.GetString("ADOBE_TRANSACTION")))
                AdobeHelper.TrackEvent(true, this.Arguments.GetString("ADOBE_TRANSACTION"));
        }

        private void SetKeyListener()
        {
            keyListener = new KeyListener(this);
        }

        private void SetNavigationClass()
        {
            navigation = new NavigationClass();
        }

        protected void SetBackButtonAction(Actions action)
        {
            keyListener.SetBackButtonAction(action);
        }

        protected void SetNavController(View view)
        {
            navigation.SetNavController(view);
        }

        /// <summary>
        /// Looks up the bottom navigation in the host activity and does nothing if there is no
        /// activity or no such view; hiding uses Gone, so the bar gives up its layout space.
        /// </summary>
        protected void ShowBottomNav(bool on = true)
        {
            var bottomNavigationView = Activity?.FindViewById<Google.Android.Material.BottomNavigation.BottomNavigationView>(
                Resource.Id.bottomNavigationView);

            if (bottomNavigationView != null)
                bottomNavigationView.Visibility = on ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Returns a task that is already complete: true when a focused view had a window token and
        /// the hide was requested, false when nothing had focus. Context is cast to MainActivity;
        /// any exception is logged and faults the task.
        /// </summary>
        public Task<bool> HideKeyboard()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();

            try
            {
                var currentFocus = ((MainActivity)Context).CurrentFocus;
                var windowToken = currentFocus?.WindowToken;

                if (windowToken != null)
                {
                    var windowInputMethodManager = Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    windowInputMethodManager.HideSoftInputFromWindow(windowToken, 0);
                    taskCompletionSource.TrySetResult(true);
                    return taskCompletionSource.Task;
                }
                taskCompletionSource.TrySetResult(false);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("\nIn NativeHelper_Android.DismissKeyboardAsync() - Exception:\n{0}\n", e);
                taskCompletionSource.TrySetException(e);
                taskCompletionSource.TrySetResult(false);
            }

            return taskCompletionSource.Task;
        }

        public void NavigateUp()
        {
            // Not awaited, but the task completes synchronously, so the hide request is made
            // before the navigation.
            HideKeyboard();
            navigation.NavigateUp();
            // After navigating up, the status bar is set back to black.
            Activity.Window?.SetStatusBarColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.black)));
        }

        /// <summary>
        /// Returns the helper so callers can chain SetAnimation, SetPopUpTo and Execute, as the
        /// navigation methods below do.
        /// </summary>
        public NavigationClass Navigate(int destiny)
        {
            HideKeyboard();
            return navigation.Navigate(destiny);
        }

        /// <summary>
        /// The view state and finish process branches do not check keyCode or the key action, so
        /// they handle any key event routed here. A view state component takes the event only while
        /// its back button is not active. Returning true consumes the event.
        /// </summary>
        public virtual bool OnKey(View view, Keycode keyCode, KeyEvent keyEvent)
        {
            if (this.viewStateComponent != null && !this.viewStateComponent.IsActiveBackButton())
            {
                this.viewStateComponent.OnKeyBackPressed();
                this.ClearViewState();
                return true;
            }
            else if (this.finishProcess != null)
            {
                this.finishProcess.OnKeyBackPressed();
                this.ClearFinishProcess();
                return true;
            }
            else return keyListener.OnKey(keyCode, keyEvent);
        }

        public void SetViewState(ViewStateComponent viewStateComponent)
        {
            this.viewStateComponent = viewStateComponent;
        }

        public void ClearViewState()
        {
            this.viewStateComponent = null;
        }

        public void SetFinishProcess(FinishProcess finishProcess)
        {
            this.finishProcess = finishProcess;
        }

        public void ClearFinishProcess()
        {
            this.finishProcess = null;
        }

        /// <summary>
        /// Builds fade-in and fade-out transitions. With destination 0 nothing is popped; for
        /// example, ToLoadPage(id, true) pops the back stack up to and including id before the
        /// move.
        /// </summary>
        protected NavOptions ToLoadPage(int destination = 0, bool isInclusive = false)
        {
            var builder = new NavOptions.Builder();
            builder.SetEnterAnim(Resource.Animation.fade_in)
                    .SetExitAnim(Resource.Animation.fade_out)
                    .SetPopEnterAnim(Resource.Animation.nav_default_pop_enter_anim)
                    .SetPopExitAnim(Resource.Animation.nav_default_pop_exit_anim);
            if (destination != 0)
            {
                builder.SetPopUpTo(destination, isInclusive);
            }
            return builder.Build();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        #region Common Validation Methods

        /// <summary>
        /// When needCallFirebase is true, remote config is fetched with the given view. Otherwise
        /// the fetch is skipped once, the flag is set back to true for the next call, and the
        /// version check runs directly.
        /// </summary>
        protected void ValidateIfNeedCallRmFirebase (ISplashScreenView view)
        {
            if (FirebaseRemoteConfigValues.needCallFirebase)
            {
                RemoteConfigurationService.FetchFirebaseValues(view);
            }
            else
            {
                FirebaseRemoteConfigValues.needCallFirebase = true;
                ValidateAppVersion();
            }
        }

        /// <summary>
        /// The installed package's version name, which is compared against the remote version.
        /// </summary>
        public string GetApplicationVersion()
        {
            var context = Activity.ApplicationContext;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }

        /// <summary>
        /// Compares up to three dot-separated parts, and missing parts count as 0; the loop stops
        /// at the first part that differs. For app 1.4.2 against remote 1.5 the middle part 5 &gt;
        /// 4 gives true. For app 2.0 against remote 1.9.9 the first part is already higher, so the
        /// result is false. A null remote version gives false, and a part Convert.ToUInt32 cannot
        /// parse throws.
        /// </summary>
        private bool ValidateIfExistUpdate(string appVersion, string rmVersionApp)
        {
            var needAppUpdate = false;
            var isToBeUpdate = false;
            if (rmVersionApp == null)
            {
                return false;
            }
            var appVersionArrayNumbers = appVersion.Split('.');
            var rmVersionAppArrayNumbers = rmVersionApp.Split('.');

            for (int i = 0; !needAppUpdate && !isToBeUpdate && i < 3; i++)
            {
                string appVersionNumber = (i + 1) <= appVersionArrayNumbers.Length ? appVersionArrayNumbers[i] : "0";
                string rmVersionAppNumber = (i + 1) <= rmVersionAppArrayNumbers.Length ? rmVersionAppArrayNumbers[i] : "0";
                needAppUpdate = Convert.ToUInt32(rmVersionAppNumber) > Convert.ToUInt32(appVersionNumber);
                isToBeUpdate = Convert.ToUInt32(appVersionNumber) > Convert.ToUInt32(rmVersionAppNumber);
            }
            return needAppUpdate;
        }

        public void ShowAppUpdateMessage()
        {
            // Popping up to and including the splash screen keeps back from returning to it.
            Navigate(Resource.Id.updateAppFragment)
                        .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                        .SetPopUpTo(Resource.Id.splashScreenFragment, true)
                        .Execute();
        }

        public void ValidateSession()
        {
            // The first stored UserSession decides the route: if one exists, the session is
            // validated and the silent-login flag is set after navigating.
            var userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            flagOnboarding = Xamarin.Essentials.Preferences.Get("flagOnBoarding", false);
            if (userSession != null)
            {
                NavigateToValidateSession();
                DataManager.LoginSilent = true;
            }
            else
            {
                if (!flagOnboarding)
                {
                    NavigateToOnBoarding();
                }
                else
                {
                    NavigateToPublicHome();
                }
            }
        }

        public void NavigateToValidateSession()
        {
            Navigate(Resource.Id.validateSessionFragment)
                            .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                            .Execute();
        }

        public void NavigateToPublicHome()
        {
            ShowBottomNav(false);
            // Hides the bottom bar and pops up to and including mainFragment before showing the
            // public home.
            Navigate(Resource.Id.publicHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.mainFragment, true)
                .Execute();
        }

        public void NavigateToOnBoarding()
        {
            Navigate(Resource.Id.onBoardingFragment)
                        .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                        .SetPopUpTo(Resource.Id.splashScreenFragment, true)
                        .Execute();
        }

        public void NavigateToSslException (int destinyRelativeSslException = -1)
        {
            // The default -1 selects the certificate exception screen; any value of 0 or more is
            // used as the destination.
            var destination = destinyRelativeSslException > -1 ? destinyRelativeSslException : Resource.Id.exceptionCertificateFragment;
            Navigate(destination)
                        .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                        .SetPopUpTo(Resource.Id.splashFragment, true)
                        .Execute();
        }

        internal async Task ValidateAppVersion()
        {
            string rmVersionApp = FirebaseRemoteConfigValues.versionApp;
            string appVersion = GetApplicationVersion();
            // The update check runs before the certificate check is awaited, but it only takes
            // effect when the certificate check passes.
            bool needAppUpdate = ValidateIfExistUpdate(appVersion, rmVersionApp);

            // Awaits the certificate check, so it runs before the update and
            // session branches. A failed check routes to the exception screen even when an update
            // is pending.
            var result = await CheckSslCertificate();
            if (!result)
            {
                NavigateToSslException();
            }
            else if(needAppUpdate)
            {
                ShowAppUpdateMessage();
            }
            else
            {
                ValidateSession();
            }
        }

        private async Task<bool> CheckSslCertificate()
        {
            // A false result sends ValidateAppVersion to the SSL exception screen.
            var check = await SecurityHelper.validateKeysAND();
            return check;
        }

        /// <summary>
        /// Logs in again with the stored credentials. If the login fails, it resets the resume
        /// flags, sets the automatic logoff to DateTimeOffset.MinValue, leaves the Firebase topic,
        /// closes the session, clears data and shows the public home. Any exception is caught and
        /// ignored, so the screen then stays as it is.
        /// </summary>
        private async void ValidateUser()
        {
            try
            {
                var user = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();
                if (user != null && user.IsValid && !user.UsernameLogin.IsNullOrEmpty() && !user.PasswordLogin.IsNullOrEmpty())
                {
                    var response = await Bussines.Base.BusinessBase<Bussines.Facade.UserBusinessFacade>.Instance.LoginUser(user.UsernameLogin, user.PasswordLogin, "RIO");
                    if (!response.Success)
                    {
                        var realm = global::Common.functions.DataManager.RealmInstance.All<Data.models.Session.UserSession>();
                        global::Common.functions.DataManager.FirstTimeResume = true;
                        global::Common.functions.DataManager.ShowModalDebtsFeeResume = true;
                        global::Common.functions.ValidationUtility.UpdateAutomaticLogoff(DateTimeOffset.MinValue);
                        // The topic name is the username with '@' replaced by '-', so "user@host"
                        // becomes "user-host".
                        string username = realm?.First().Username?.Replace("@", "-");
                        FirebaseMessaging.Instance.UnsubscribeFromTopic(username);
                        global::Common.functions.ValidationUtility.CloseSession();
                        DataUtils.Clear();
                        NavigateToPublicHome();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
