/*
 * Decides where the splash leads. ValidateIfNeedCallRmFirebase either asks the remote-config
 * service to fetch values or arms that fetch for next time and validates the version right away.
 * ValidateAppVersion compares the installed version with the remote one and shows the update
 * screen when the remote one is newer; otherwise it calls ValidateSession. ValidateSession reads
 * the first stored user session and the onboarding preference. It then routes to session
 * validation, login, public home or onboarding, and clears the session data when the session has
 * expired for a long client id.
 */
using Android.Content.PM;
using Common.functions;
using BradeLia.Droid.Modules.Utils;
using Firebase.Messaging;
using System;
using System.Linq;
using BradeLia.Droid.Modules.Core;
using Data.models.Session;
using BradeLia.Droid.Modules.SplashScreen.IView;
using Xamarin.Essentials;
using BradeLia.Droid.Modules.Firebase.Update;

namespace BradeLia.Droid.Modules.SplashScreen.Presenter
{
    public class SplashScreenPresenter : BasePresenter
    {
        private ISplashScreenView view;
        private bool flagOnboarding;

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }

        string key = "flagOnboarding";
        public SplashScreenPresenter(ISplashScreenView mainView)
        {
            view = mainView;
        }

        public void ValidateSession()
        {
            var data = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            // Defaults to false when the preference was never written, so a first run with no
            // session goes to onboarding.
            flagOnboarding = Preferences.Get(key, false);

            if (data != null)
            {
                // The session counts as expired once AutomaticLogoff plus one day is earlier than
                // now. For example, a logoff time of 08:00 is still valid at 07:59 the next day,
                // and expired at 08:01.
                if (data.AutomaticLogoff.AddDays(1) < DateTimeOffset.Now)
                {
                    // A null user data or null client id makes the lifted comparison false. Such a
                    // session takes the login branch, as does an id of 11 characters or fewer.
                    if (data.userData?.IdCliente?.Length > 11)
                    {
                        var userSession = DataManager.RealmInstance.All<UserSession>();
                        var topic = userSession.First().Username.Replace("@", "-");
                        FirebaseMessaging.Instance.UnsubscribeFromTopic(topic);
                        DataUtils.Clear();
                        ValidationUtility.CloseSession();
                        view?.NavigateToPublicHome();

                    }
                    else
                        view?.NavigateToLoginPerson();
                }
                else
                {
                    // Marks the login as silent before handing over to session validation, which
                    // runs only while the stored session is still within its one-day window.
                    DataManager.LoginSilent = true;
                    view.NavigateToValidateSession();
                }
            }
            else
            {
                if (!flagOnboarding)
                {
                    view.NavigateToOnBoarding();
                }
                else
                {
                    view.NavigateToPublicHome();
                }
            }
        }

        /// <summary>
        /// Compares up to three dot-separated parts numerically and stops at the first part that
        /// differs. A missing part counts as "0", and a fourth part is ignored. For example, local
        /// "1.2.4" against remote "1.17.4" is equal at part 0, then 17 &gt; 2 sets greater to true.
        /// Local "1.3" against remote "1.2.9" sets minor at part 1 and returns false. A null remote
        /// version means no update. A non-numeric part makes Convert.ToUInt32 throw
        /// FormatException.
        /// </summary>
        private bool ValidateIfExistUpdate(string appVersion, string rmVersionApp)
        {
            bool greater = false, minor = false;

            if (rmVersionApp == null) return false;

            var arrayAppVersion = appVersion.Split('.'); // 1.2.4
            var arrayRemoveVersion = rmVersionApp.Split('.'); // 1.17.4

            for (int i = 0; greater == false && minor == false && i < 3; i++)
            {
                var localNumber = i + 1 <= arrayAppVersion.Length ? arrayAppVersion[i] : "0";
                var remoteNumber = i + 1 <= arrayRemoveVersion.Length ? arrayRemoveVersion[i] : "0";

                greater = Convert.ToUInt32(remoteNumber) > Convert.ToUInt32(localNumber);
                minor = Convert.ToUInt32(localNumber) > Convert.ToUInt32(remoteNumber);
            }

            return greater;
        }

        internal void ValidateAppVersion()
        {
            var remoteAppVersion = FirebaseRemoteConfigValues.versionApp;

            var appVersion = view.GetApplicationVersion();

            var validUpdate = ValidateIfExistUpdate(appVersion, remoteAppVersion);
            if (validUpdate)
            {
                view.ShowAppUpdateMessage();
            }
            else
            {
                ValidateSession();
            }
        }

        /// <summary>
        /// When a fetch is needed, version validation is left to the remote-config flow. Otherwise
        /// the flag is set back to true so that the next splash fetches again, and validation runs
        /// immediately with the values already held.
        /// </summary>
        public void ValidateIfNeedCallRmFirebase(ISplashScreenView view)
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
    }
}
