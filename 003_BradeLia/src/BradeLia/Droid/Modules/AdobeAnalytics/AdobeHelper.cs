/*
 * Sends analytics hits to the Adobe Mobile SDK on Android. InitAdobeAnalytic registers the SDK
 * extensions and starts the core, and a nested callback then sets the app ID for the current
 * environment. Every tracking method starts from a new dictionary built by GetBaseAdobeData. It
 * adds login fields through FillAdobeData, merges caller or DictionaryProcess data, and ends in
 * ACPCore.TrackState or TrackAction. Login state comes from the first AccountInfo record in the
 * Realm store, and most failures are caught and printed through WriteEx instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Com.Adobe.Marketing.Mobile;
using DataManager = Common.functions.DataManager;

namespace BradeLia.Droid.Modules.AdobeAnalytics
{
    public static class AdobeHelper
    {
        #region Start

        /// <summary>
        /// Registers the Identity, Signal, UserProfile, Lifecycle and Analytics extensions after
        /// ACPCore.Application is set and before ACPCore.Start. Any exception is only logged, so
        /// the app keeps running without analytics.
        /// </summary>
        public static void InitAdobeAnalytic(Application app)
        {
            try
            {
                // Verbose SDK logging is turned on only outside production.
                if (!BusinessBase<UserBusinessFacade>.IsProductionEnvironment())
                    ACPCore.LogLevel = LoggingMode.Verbose;

                ACPCore.SetWrapperType(WrapperType.Xamarin);

                ACPCore.Application = app;
                ACPIdentity.RegisterExtension();
                ACPSignal.RegisterExtension();
                ACPUserProfile.RegisterExtension();
                ACPLifecycle.RegisterExtension();
                ACPAnalytics.RegisterExtension();

                // One callback instance serves both the tracking-identifier request and Start.
                var coreStartCompletionCallback = new CoreStartCompletionCallback();

                //Get TrackingIdentifier
                ACPAnalytics.GetTrackingIdentifier(coreStartCompletionCallback);
                
                // Privacy is set to opt-in before Start, so hits are sent without a separate
                // consent step in this code.
                ACPCore.SetPrivacyStatus(MobilePrivacyStatus.OptIn);
                ACPCore.Start(coreStartCompletionCallback);

                System.Console.WriteLine("ACPAnalytics version is " + ACPAnalytics.ExtensionVersion());   
                System.Console.WriteLine(@"ACPCore start begin");
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }

        /// <summary>
        /// Callback for both GetTrackingIdentifier and ACPCore.Start; Call runs once for each and
        /// configures the app ID each time.
        /// </summary>
        private class CoreStartCompletionCallback : Java.Lang.Object, IAdobeCallback
        {
            public void Call(Java.Lang.Object callback)
            {
                // The app ID is chosen from the production flag each time Call runs, so each run
                // configures the same environment unless that flag changes.
                ACPCore.ConfigureWithAppID(AdobeProperties.getEnviromentID(BusinessBase<UserBusinessFacade>.IsProductionEnvironment()));


                ACPIdentity.GetIdentifiers(new IdentifiersCallback());

                System.Console.WriteLine(@"ACPCore Configured OK, Environment: " + (BusinessBase<UserBusinessFacade>.IsProductionEnvironment()? "PROD" : "DEV"));
            }
        }

        /// <summary>
        /// Receives the result of ACPIdentity.GetIdentifiers and only prints it to the console.
        /// </summary>
        private class IdentifiersCallback : Java.Lang.Object, IAdobeCallback
        {
            public void Call(Java.Lang.Object callback)
            {
                System.Console.WriteLine(@"ACPIdentity identifiers: " + callback);
            }
        }

        #endregion

        #region Screen
        /// <summary>
        /// Sends a state with an empty name, so the page shows up only through the page_name and
        /// page_section entries.
        /// </summary>
        public static void TrackScreen( string pageData, string sectionData, bool isPrivateUser  )
        {
            try
            {
                var adobeData = GetBaseAdobeData();
                FillAdobeData(ref adobeData);

                // Dictionary.Add throws if the key already exists. The catch below then drops the
                // whole hit.
                adobeData.Add("page_name", pageData);
                adobeData.Add("page_section", sectionData);
                ACPCore.TrackState("", adobeData);
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }

        public static void TrackScreen(bool isPrivateUser, string origin, string type, LevelAction action, string eventName = "", string level = "level2", Dictionary<string, string> newdicionary = null)
        {
            try
            {
                var adobeData = GetBaseAdobeData();

                // DictionaryProcess builds the flow entries from origin, type, eventName, action
                // and level. The state name is read from its "copyPageName" entry.
                Dictionary<string, string> dataProcess = DictionaryProcess.checkTheOrigin(origin, type, eventName, action, level, newdicionary);
                FillAdobeData(ref adobeData);
                FillDataProcessApp(ref adobeData, dataProcess);

                // If "copyPageName" is missing, the indexer throws KeyNotFoundException and no
                // state is sent.
                ACPCore.TrackState(dataProcess["copyPageName"], adobeData);
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }
        #endregion

        public static void TrackScreen(string state, Dictionary<string, string> aditionalData)
        {
            try
            {
                var adobeData = GetBaseAdobeData();
                FillAdobeData(ref adobeData);
                // Caller keys that clash with base or login keys make Add throw, so no state is
                // sent. The same happens if the caller already supplies "userUniqueID" or
                // "userCRM".
                aditionalData.ToList().ForEach(x =>
                {
                    adobeData.Add(x.Key, x.Value);
                });

                adobeData.Add("userUniqueID", GetEvvanixId());
                adobeData.Add("userCRM", "");

                ACPCore.TrackState(state, adobeData);
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }


        #region Events
        public static void TrackEvent(bool isPrivateUser, string eventName)
        {
            try
            {
                var adobeData = GetBaseAdobeData();
                FillAdobeData(ref adobeData);

                ACPCore.TrackAction(eventName, adobeData);
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }

        /// <summary>
        /// An event of a flow (origin) with its result type, as an action.
        /// </summary>
        public static void TrackEvent(bool isPrivateUser, string eventName, string origin, string type = "", Dictionary<string, string> dictionary = null)
        {
            // Defaults the level action to LevelAction.action and the level to "level2".
            TrackEvent(isPrivateUser, eventName, origin, type, LevelAction.action, "level2", dictionary);
        }

        public static void TrackEvent(bool isPrivateUser, string eventName, string origin, string type, LevelAction action, string level = "level2", Dictionary<string, string> newdicionary = null)
        {
            try
            {
                var adobeData = GetBaseAdobeData();

                Dictionary<string, string> dataProcess = DictionaryProcess.checkTheOrigin(origin, type, eventName, action, level, newdicionary);
                FillAdobeData(ref adobeData);
                FillDataProcessApp(ref adobeData, dataProcess);
                ACPCore.TrackAction(eventName, adobeData);
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }
        #endregion
        #region Login
        public static void TrackLogin(  )
        {
            try
            {
                var adobeData = GetBaseAdobeData();
                FillAdobeData(ref adobeData);
                // Adds an empty login_type when neither a social provider nor a username or email
                // is stored.
                adobeData.Add("login_type", GetLogintype());

                ACPCore.TrackAction("login", adobeData);
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }
        #endregion

        /// <summary>
        /// Adds user_login_status in all cases, and adds user_id and user_type only when the status
        /// is exactly "logged in". Its own catch means a failure can leave the caller's dictionary
        /// partly filled while tracking continues.
        /// </summary>
        public static void FillAdobeData(ref Dictionary<string, string> adobeData)
        {
            try
            {
                //USER LOGIN STATUS
                var userLoginStatus = GetLogginStatus();
                adobeData.Add("user_login_status", userLoginStatus);

                if(userLoginStatus != "logged in")
                {
                    return;
                }

                adobeData.Add("user_id", GetEvvanixId());
                adobeData.Add("user_type", GetUserType());

            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }

        /// <summary>
        /// Copies each DataProcess entry into adobeData. On a duplicate key, the entries before it
        /// stay added, the rest are skipped, and the caller still sends the hit.
        /// </summary>
        public static void FillDataProcessApp(ref Dictionary<string, string> adobeData, Dictionary<string, string> dataProcess)
        {
            try
            {
                foreach (KeyValuePair<string, string> process in dataProcess)
                {
                    adobeData.Add(process.Key, process.Value);
                }
               
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }

        #region GetBaseAdobeData
        /// <summary>
        /// On an exception, it returns whatever entries were added before the failure, not an empty
        /// dictionary.
        /// </summary>
        private static Dictionary<string, string> GetBaseAdobeData()
        {
            var adobeData = new Dictionary<string, string>();

            try
            {
                //VARIABLES
                adobeData.Add("page_lang", "pt");
                adobeData.Add("layout", "mobile");
                adobeData.Add("country_state", "rio de janeiro");
                adobeData.Add("app_enviroment", AdobeProperties.EnviromentsTypes.getEnviromentType(BusinessBase<UserBusinessFacade>.IsProductionEnvironment()));
                adobeData.Add("app_version", GetAppVersion());
            }
            catch (System.Exception e)
            {
                WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }

            return adobeData;
        }

        /// <summary>
        /// A non-blank social provider takes precedence over the username. Any provider other than
        /// Google, Facebook or Apple throws ArgumentOutOfRangeException, which the tracking callers
        /// catch, so that hit is lost.
        /// </summary>
        public static string GetLogintype()
        {
            var socialNetwork = DataManager.socialProvider;
            var username = GetUsername();
            // Falls back to the stored email when the session has no username.
            if (String.IsNullOrEmpty(username))
                username = !String.IsNullOrEmpty(DataManager.Email) ? DataManager.Email : "";

            if (!string.IsNullOrWhiteSpace(socialNetwork))
            {
                return socialNetwork switch
                {
                    global::Common.functions.Constants.SocialLogin.GOOGLE => "google",
                    global::Common.functions.Constants.SocialLogin.FACEBOOK => "facebook",
                    global::Common.functions.Constants.SocialLogin.APPLE => "apple",
                    _ => throw new ArgumentOutOfRangeException()
                };
            }
            else
            {
                if (!string.IsNullOrEmpty(username))
                {
                    return username.Contains("@") ? "email" : "cell";
                }
                else
                {
                    return string.Empty; 
                }
            }
        }

        private static string GetAppVersion()
        {
            return Xamarin.Essentials.VersionTracking.CurrentVersion;
        }

        private static string GetUsername()
        {
            // Reads only the first UserSession in the Realm store, and gives an empty string when
            // there is none.
            var data = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();
            return data?.Username ?? string.Empty;
        }

        private static string GetEvvanixId()
        {
            // The evvanixId of the first stored AccountInfo serves as the user identifier and
            // decides the login status.
            var data = DataManager.RealmInstance.All<Data.models.Response.User.Retrieve.AccountInfo>().FirstOrDefault();
            return data?.evvanixId ?? string.Empty;
        }

        private static string GetLogginStatus()
        {
            // An empty or whitespace-only id counts as "not logged".
            if (string.IsNullOrWhiteSpace(GetEvvanixId())) return "not logged";
            return "logged in";
        }

        private static string GetUserType()
        {
            // A null result also differs from string.Empty, so it too gives "private". Only an
            // exact empty string gives "business".
            var isPrivateUser = BusinessConstants.EvvanixID() != string.Empty;

            if (!isPrivateUser)
                return "business";

            return "private";
        }

        #endregion

        /// <summary>
        /// Prints the message and stack trace, plus one level of inner exception. Deeper inner
        /// exceptions are not shown.
        /// </summary>
        private static void WriteEx(System.Exception ex, string methodName)
        {
            System.Console.WriteLine($"[ERROR IN {methodName}] {ex.Message} {ex.StackTrace}");
            if (ex.InnerException != null)
                System.Console.WriteLine($"[ERROR IN {methodName}] {ex.InnerException.Message} {ex.InnerException.StackTrace}");
        }

        /// <summary>
        /// true starts a lifecycle session with no extra context data, and false pauses it. When
        /// app is passed, it replaces ACPCore.Application first.
        /// </summary>
        public static void LifeCycleOnInit(bool status, Application app = null)
        {
            if (app != null)
                ACPCore.Application = app;

            if (status)
            {
                ACPCore.LifecycleStart(null);
            }
            else
            {
                ACPCore.LifecyclePause();
            }
        }

        public static void TrackEventLogin(string action, Dictionary<string, string> adobeDataAditional)
        {
            try
            {
                // The caller's entries go in first, so later fixed keys such as "digitalProperty"
                // or "server" throw on clash and cancel the action.
                var adobeData = GetBaseAdobeData();
                
                adobeDataAditional.ToList().ForEach(x =>
                {
                    adobeData.Add(x.Key, x.Value);
                });

                adobeData.Add("digitalProperty", "app");
                adobeData.Add("server", "app");
                adobeData.Add("processName", "login");
                adobeData.Add("processType", "transactional");
                adobeData.Add("userUniqueID", GetEvvanixId());
                // loginType and userType are added only when absent, so values supplied by the
                // caller take precedence over the derived ones.
                if (!adobeData.ContainsKey("loginType"))
                    adobeData.Add("loginType", GetLogintype());
                if (!adobeData.ContainsKey("userType"))
                    adobeData.Add("userType", GetUserType());
               
                ACPCore.TrackAction(action, adobeData);
            }
            catch (System.Exception e)
            {
               WriteEx(e, System.Reflection.MethodBase.GetCurrentMethod()?.Name);
            }
        }
    }
}
