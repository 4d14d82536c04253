/*
 * Chooses where the app goes after the splash. ValidateIfNeedCallRmFirebase either hands the view
 * to RemoteConfigurationService.FetchFirebaseValues or runs ValidateAppVersion itself.
 * ValidateAppVersion compares the installed version with the remote-config version, then shows the
 * update screen or calls ValidateSession. ValidateSession routes by the first stored UserSession
 * and an onboarding flag in preferences. All routing goes through view callbacks.
 */
using System;
using System.Linq;

using ZalraRa.Droid.Modules.Utils;
using Firebase.Messaging;
using Xamarin.Essentials;
using JallaRix.Droid.Modules.SplashScreen.IView;
using JallaRix.Droid.Modules.Core;
using Data.models.Session;
using JallaRix.Droid.Modules.Firebase.Update;
using JallaRix.Droid.Modules.Utils;
using Common.functions;
using Android.App;

namespace JallaRix.Droid.Modules.SplashScreen.Presenter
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

        /// <summary>
        /// Preferences key for onboarding; when it is missing, the default false sends a user
        /// without a session to onboarding.
        /// </summary>
        private readonly string key = "flagOnboarding";

        public SplashScreenPresenter(ISplashScreenView mainView)
        {
            view = mainView;
        }

        // Valida se o usuário já possui uma sessão.
        public void ValidateSession()
        {
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            flagOnboarding = Preferences.Get(key, false);
            if (userSession != null)
            {
                // A session expires one day after AutomaticLogoff; for example, a logoff time of
                // yesterday 10:00 expires today at 10:00.
                if (userSession.AutomaticLogoff.AddDays(1) < DateTimeOffset.Now)
                {
                    // An expired session whose IdCliente is longer than 11 characters is wiped
                    // before going to the public home: the push topic is unsubscribed, local data
                    // is cleared and the session is closed. A shorter or null id keeps the session
                    // and goes to the login route with the fingerprint extra.
                    if (userSession?.userData?.IdCliente?.Length > 11)
                    {
                        // The topic name is the stored username with each @ replaced by -.
                        string username = DataManager.RealmInstance.All<Data.models.Session.UserSession>().First().Username.Replace("@", "-");
                        FirebaseMessaging.Instance.UnsubscribeFromTopic(username);
                        DataUtils.Clear();
                        ValidationUtility.CloseSession();
                        view?.NavigateToPublicHome();
                    }
                    else
                    {
                        view?.NavigateToLoginPerson();
                    }

                }
                else
                {
                    
                    // A session that has not expired goes to silent login, and
                    // DataManager.LoginSilent is set right after the navigation call.
                    view.NavigateToValidateSession();
                    DataManager.LoginSilent = true;
                    
                }
                return;
            }

            if (!flagOnboarding)
            {
                view.NavigateToOnBoarding();
                return;
            }

            view.NavigateToPublicHome();
        }

        /// <summary>
        /// Compares the first three dot-separated numbers of both versions from left to right and
        /// stops at the first difference; missing parts count as 0 and parts past the third are
        /// ignored. For example, app 1.4.2 against remote 1.5 finds 5 &gt; 4 at the second part, so
        /// an update is needed. App 2.0 against remote 1.9.9 is greater at the first part, so no
        /// update is needed. A null remote version means no update. Each part must parse as an
        /// unsigned integer.
        /// </summary>
        private bool ValidateIfExistUpdate(string appVersion, string rmVersionApp)
        {
            var needToUpdate = false;
            var appIsGreater = false;
            string[] appVersionChunk;
            string[] splittedVersionRM;

            if(rmVersionApp == null)
            {
                return needToUpdate;
            }

            appVersionChunk = appVersion.Split('.');
            splittedVersionRM = rmVersionApp.Split('.');

            for (int i = 0; (needToUpdate == false) && (appIsGreater == false) && i < 3; i++)
            {
                var chunkA = i + 1 <= appVersionChunk.Length ? appVersionChunk[i] : "0";
                var chunkB = i + 1 <= splittedVersionRM.Length ? splittedVersionRM[i] : "0";

                if (Convert.ToUInt32(chunkB) > Convert.ToUInt32(chunkA))
                {
                    needToUpdate = true;
                }
                else if (Convert.ToUInt32(chunkA) > Convert.ToUInt32(chunkB))
                {
                    appIsGreater = true;
                }
            }
            return needToUpdate;
        }

        /// <summary>
        /// Shows the update screen and stops when the remote version is higher; otherwise it
        /// continues to session routing.
        /// </summary>
        internal void ValidateAppVersion()
        {
            var versionApp = FirebaseRemoteConfigValues.versionApp;



            var version = view.GetApplicationVersion();
            if (ValidateIfExistUpdate(version, versionApp))
            {
                view.ShowAppUpdateMessage();
                return;
            }

            ValidateSession();
        }
        /// <summary>
        /// With needCallFirebase true, the view is handed to the fetch. With false, the fetch is
        /// skipped this once, the flag is set back to true and the version check runs immediately.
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
