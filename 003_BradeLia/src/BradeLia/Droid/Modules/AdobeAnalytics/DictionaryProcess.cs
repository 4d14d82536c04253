/*
 * Builds the flat string-to-string dictionary sent with one analytics event. checkTheOrigin is the
 * entry point: by origin, it either picks a level array (directly or through
 * AppLevels.levelAction) and calls dataDictionary, or hands off to
 * AppLevels.levelActionDictionary, which calls dataDictionary in turn. dataDictionary merges the
 * caller's extra entries with fixed values, level keys, a copy page name, the account identifier
 * read from Realm, and a user type. The type string is the step number and is used in three
 * places: appended to the last level, stored under processStepNumber, and formatted as
 * "step{type}". Exceptions inside dataDictionary are written to the console, and the partly filled
 * dictionary is returned instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Common.functions;
using Data.models.Request;
using Data.models.Response;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.Utils.Extensions;
using Realms;
using static BradeLia.Droid.Modules.AdobeAnalytics.AdobeProperties;

namespace BradeLia.Droid.Modules.AdobeAnalytics
{
     public static class DictionaryProcess
    {
        /// <summary>
        /// Leves is the ordered level array, type the step number, and level the key whose value
        /// becomes processName. The result always contains at least the entries added before any
        /// failure.
        /// </summary>
        public static Dictionary<string,string> dataDictionary (string type, string processEng, string eventName, string[] Leves, string processtype, string level = "level2", Dictionary<string, string> newdicionary=null)
        {
            var data = new Dictionary<string,string>();

            try
            {
                // Extras are copied in first, which lets a supplied processName win over the
                // derived one below. If the extras already hold any other key that is added here
                // with Add, Add throws, and the catch returns the dictionary filled so far.
                if (newdicionary != null)
                    data.AddRange(newdicionary);

                data.Add(Properties.SERVER, AdobeProperties.ServerTypes.APP);
                data.Add(Properties.DIGITAL_PROPERTY, AdobeProperties.DigitalPropertyTypes.APP);
                data.Add(Properties.LANGUAGE, AdobeProperties.LanguageTypes.PT);
                // createLeves runs here and again for processName; both calls build the same
                // dictionary from the same arguments.
                data.AddRange(createLeves(Leves, type).AsEnumerable());
                data.Add(Properties.COPY_PAGE_NAME, GetCopyPageName(Leves,type));
                data.Add(Properties.USER_STATUS, "logged");
                data.Add(Properties.USER_CRM, "");
                data.Add(Properties.USER_UNIQUE_ID, GetEvvanixId());
                data.Add(Properties.USER_TYPE_V2, GetUserType());
                data.Add(Properties.PROCESS_TYPE, string.IsNullOrEmpty(processtype) ? "" : processtype);
                data.Add(Properties.PROCESS_SUB_TYPE,"");
                // Takes the value stored under the key named by level. When that key is absent,
                // FirstOrDefault yields a default pair with a null Value, so processName is null.
                // For example, a one-element array with "level2" gives null.
                if (!data.ContainsKey(Properties.PROCESS_NAME))
                    data.Add(Properties.PROCESS_NAME,
                        string.IsNullOrEmpty(level) ? "" : createLeves(Leves, type).AsEnumerable().Where(x => x.Key == level)
                            .FirstOrDefault().Value?.ToString());
                data.Add(Properties.PROCESS_VERSION, "");
                // Type "OK" gives processStepName "stepOK" and processStepNumber "OK"; an empty or
                // null type gives empty strings for both.
                data.Add(Properties.PROCESS_STEP_NAME, string.IsNullOrEmpty(type) ? "" : GetTypeStep(type));
                data.Add(Properties.PROCESS_STEP_NUMBER, string.IsNullOrEmpty(type) ? "" : type);
                data.Add(Properties.PROCESS_ENGAGEMENT, string.IsNullOrEmpty(processEng) ? "" : processEng);
                // actionName is only present when both level and eventName are non-empty, so a
                // null eventName, as in the home-banner path, leaves it out.
                if(!string.IsNullOrEmpty(level) && !string.IsNullOrEmpty(eventName))
                    data.Add("actionName", eventName);
            }
            catch (Exception ex)
            {
                // Logging replaces propagation, so a failure surfaces only on the console and as
                // missing keys in the returned dictionary.
                WriteEx(ex, MethodBase.GetCurrentMethod()?.Name);
            }

            return data;
        }

        /// <summary>
        /// Numbers the keys "level1", "level2" and so on in array order, so keys cannot collide. An
        /// empty array gives an empty dictionary; a null array throws, and dataDictionary's catch
        /// handles it.
        /// </summary>
        private static Dictionary<string, string> createLeves(string[] stepsnames,string type)
        {
            var dictCategory = new Dictionary<string, string>();
            var level = 0;
            try
            {
                foreach (var name in stepsnames)
                {
                    level++;
                    // Compares by value, not position, so an earlier element equal to the last one
                    // also gets type appended: {"a","a"} with type "1" gives "a1" twice.
                    if (stepsnames.Last().Equals(name))
                        dictCategory.Add(new StringBuilder(string.Format($"level{level}")).ToString(),
                            new StringBuilder(name + type).ToString());
                    else
                        dictCategory.Add(new StringBuilder(string.Format($"level{level}")).ToString(),
                            new StringBuilder(name).ToString());
                }
            }
            catch (Exception)
            {
                // Rethrows with the stack intact, leaving handling to dataDictionary's catch.
                throw;
            }

            return dictCategory;
        }

        /// <summary>
        /// Origins with no case return an empty dictionary. The three payment and summary origins
        /// forward level and newdicionary to AppLevels. In the remaining cases, the caller's level
        /// and newdicionary are ignored except where they are passed explicitly.
        /// </summary>
        public static Dictionary<string, string> checkTheOrigin (string origin, string type,string eventName, LevelAction action,string level = "level2", Dictionary<string, string> newdicionary = null)
        {
            var data = new Dictionary<string, string>();
            switch (origin)
            {
                case "PRIVATE_PAYMENT":
                    data = AppLevels.levelActionDictionary(action,eventName,origin,type, level,newdicionary);
                    break;
                case "HISTORICAL_INVOICE":
                    data = AppLevels.levelActionDictionary(action,eventName,origin,type, level,newdicionary);
                    break;
                case "FROM_PRIVATE_SUMMARY":
                    data = AppLevels.levelActionDictionary(action, eventName, origin, type, level,newdicionary);
                    break;
                // eventName is ignored here; FROM_EBILLING_TWO serves as both engagement and
                // actionName, and the ebilling array comes from action.
                case "MY_EVVANIX":
                    var steps = AppLevels.levelAction(action, origin, string.Empty);
                    data = DictionaryProcess.dataDictionary(type,ProcessEngagement.FROM_EBILLING_TWO,ProcessEngagement.FROM_EBILLING_TWO, steps, ProcessTypes.TRANSACTIONAL, level, newdicionary);
                    break; 
                // These three origins and the menu cases below use an empty engagement and process
                // type, dataDictionary's default "level2", and no extras.
                case "FROM_PRIVATE_HOME":
                    var steps1 = AppLevels.levelAction(action, origin, string.Empty);
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        steps1,string.Empty);
                    break;
                case "FROM_SUMMARY_TO_CONSUMPTION_HISTORY":
                    var steps2 = AppLevels.levelAction(action, origin, string.Empty);
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        steps2,string.Empty);
                    break;
                case "FROM_SUMMARY_TO_HISTORICAL_INVOICE":
                    var steps3 = AppLevels.levelAction(action, origin, string.Empty);
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        steps3,string.Empty);
                    break;
                case "FROM_TO_ENERGY":
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        AppLevels.Navigation.energy,string.Empty);
                    break;
                case "FROM_MENU_MORE_SERVICE":
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        AppLevels.Navigation.more_service,string.Empty);
                    break;
                case "FROM_MENU_MY_EVVANIX":
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        AppLevels.Navigation.my_evvanix,string.Empty);
                    break;
                case "FROM_HISTORICAL_PAYMENT":
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        AppLevels.Navigation.payment_history,string.Empty);
                    break;
                // The only menu case that forwards the caller's level; a single-element array
                // still yields a null processName for "level2".
                case "FROM_MENU_PAYMENT":
                    data = DictionaryProcess.dataDictionary(type,string.Empty,eventName,
                        AppLevels.Navigation.payment,string.Empty, level);
                    break;
            }

            return data;
        }

        /// <summary>
        /// Writes the method name, message and stack trace. It goes one level into InnerException
        /// only, so deeper causes are not printed.
        /// </summary>
        private static void WriteEx(Exception ex, string methodName)
        {
            Console.WriteLine("[ERROR IN " + methodName + "] " + ex.Message + " " + ex.StackTrace);

            if (ex.InnerException != null)
                Console.WriteLine("[ERROR IN " + methodName + "] " + ex.InnerException.Message + " " + ex.InnerException.StackTrace);
        }

        private static string GetTypeStep(string type)
        {
            return string.Format("step{0}", type);
        }

        /// <summary>
        /// Starts from "app:br" and appends ":"+name for each non-empty element, adding type after
        /// the last. Empty elements are skipped along with their type, so {"payment","click payment
        /// button",""} ignores type entirely.
        /// </summary>
        private static string GetCopyPageName(string[] stepsnames, string type)
        {
            var copyPageName = "app:br";
            foreach (var name in stepsnames)
            {
                if (stepsnames.Last().Equals(name))
                {
                    if (!string.IsNullOrEmpty(name))
                        copyPageName = string.Concat(copyPageName, ":" + name + type);
                }
                else
                {
                    if (!string.IsNullOrEmpty(name))
                        copyPageName = string.Concat(copyPageName, ":" + name);
                }
            }

            return copyPageName;
        }

        private static string GetEvvanixId()
        {

           // Reads the first stored AccountInfo; with none stored, or a null evvanixId, the result
           // is an empty string.
           var accountInfo  = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            return accountInfo?.evvanixId ?? string.Empty;
        }

        /// <summary>
        /// obj must be non-null, since GetType is called on it. The returned dictionary holds only
        /// reasonKO and codeKO, and is suited to be passed as newdicionary for the downloadBillKO
        /// paths.
        /// </summary>
        public static  Dictionary<string,string> newCollectionToDictionary (object obj,string reasonKO, string codeKO)
        {
            var objType = obj.GetType();
            
            var data = new Dictionary<string, string>();

            data.Add("reasonKO", reasonKO);
            data.Add("codeKO", codeKO);

            return data;
        }

        /**
        Caso tenha EvvanixId é private, se não tiver é business
        */
        private static string GetUserType()
        {
            // Only an exact empty string counts as business; a null result differs from
            // string.Empty and so yields private.
            var isPrivate = Bussines.Properties.BusinessConstants.EvvanixID() != string.Empty;

            if (!isPrivate) return AdobeProperties.UserTypes.BUSINESS;
            else return AdobeProperties.UserTypes.PRIVATE;
        }
     }
}
