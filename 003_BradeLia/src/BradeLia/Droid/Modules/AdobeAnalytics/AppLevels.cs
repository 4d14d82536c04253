/*
 * Maps an origin, plus an action or event, to an ordered array of level names, and for some
 * origins builds the whole payload through DictionaryProcess.dataDictionary. In each array,
 * element i becomes key "level{i+1}", and the step-number type is appended to the last element.
 * Arrays ending in "step" or "" therefore keep the step separate, while the others glue it onto
 * the screen name. An unsupported action or event throws ArgumentOutOfRangeException from an inner
 * switch. An origin with no arm throws SwitchExpressionException, because the outer switches have
 * no discard arm. The arrays are shared static instances, so every caller reads the same elements.
 */
using System;
using System.Collections.Generic;
using Common.functions;
using static BradeLia.Droid.Modules.AdobeAnalytics.AdobeProperties;

namespace BradeLia.Droid.Modules.AdobeAnalytics
{
    public static class AppLevels
    {
        /// <summary>
        /// With type "1", this yields level1 and level2 both "bill download", level3 "step1", and
        /// copyPageName "app:br:bill download:bill download:step1".
        /// </summary>
        public static readonly string[] downloadBill = new[] { "bill download", "bill download", "step" };

        /// <summary>
        /// Returns only a level array, not a payload. action selects the array for every process
        /// except PRIVATE_PAYMENT, which switches on events. checkTheOrigin calls this with an
        /// empty events string and only for MY_EVVANIX, FROM_PRIVATE_HOME and the two FROM_SUMMARY
        /// origins.
        /// </summary>
        public static string[] levelAction(LevelAction action , string process ,string events)
        {
            // For PRIVATE_PAYMENT, only "downloadBillOK" and "clickPaymentButton" return an array;
            // any other events value, including an empty one, throws.
            return process switch
            {
                "MY_EVVANIX" => action switch
                {
                    LevelAction.action => AppLevels.ebilling.ebillingActivation,
                    LevelAction.Up => AppLevels.ebilling.ebillingUpdate,
                    LevelAction.del => AppLevels.ebilling.ebillingDeletion,
                    LevelAction.list => AppLevels.ebilling.listebilling,
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
                "FROM_PRIVATE_HOME" => action switch
                {
                    LevelAction.action => AppLevels.home.stepone,
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
                "FROM_SUMMARY_TO_CONSUMPTION_HISTORY" => action switch
                {
                    LevelAction.action => AppLevels.home.steptwo,
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
                "FROM_SUMMARY_TO_HISTORICAL_INVOICE" => action switch
                {
                    LevelAction.action => AppLevels.home.stepthree,
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
                "PRIVATE_PAYMENT" => events switch
                {
                    "downloadBillOK" => AppLevels.downloadBill,
                    "clickPaymentButton" => AppLevels.Navigation.paymentClick,
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
            };
        }

        /// <summary>
        /// The downloadBillOK arms fix level to "level2" and pass no extra entries. The
        /// downloadBillKO arms forward the caller's level and newdicionary, so any reasonKO/codeKO
        /// entries survive. The click arms forward level without extras. For example, a click with
        /// level "level2" gives processName "click payment button".
        /// </summary>
        public static Dictionary<string,string> levelActionDictionary (LevelAction action, string events, string origin, string type, string level, Dictionary<string, string> newdicionary = null)
        {
            // checkTheOrigin calls this only for these three origins; any other origin throws. The
            // home-banner arm passes a null eventName, so its payload has no actionName entry.
            return origin switch
            {
                "PRIVATE_PAYMENT" => events switch
                {
                    "downloadBillOK" => DictionaryProcess.dataDictionary(type,processEng: ProcessEngagement.FROM_PRIVATE_PAYMENT,eventName:events,Leves:downloadBill, processtype: ProcessTypes.INFO,level:"level2",null),
                    "downloadBillKO" => DictionaryProcess.dataDictionary(type,processEng: ProcessEngagement.FROM_PRIVATE_PAYMENT,eventName:events, Leves: downloadBill,processtype:ProcessTypes.INFO, level:level,newdicionary),
                    "clickPaymentButton" => DictionaryProcess.dataDictionary(type, ProcessEngagement.FROM_PAYMENT, events,AppLevels.Navigation.paymentClick, ProcessTypes.TRANSACTIONAL, level),
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
                "HISTORICAL_INVOICE" => events switch
                {
                    "clickPaymentButton" => DictionaryProcess.dataDictionary(type, processEng: ProcessEngagement.FROM_HISTORICAL_INVOICE,events,AppLevels.Navigation.paymentClick, ProcessTypes.TRANSACTIONAL, level),
                    "downloadBillOK" =>     DictionaryProcess.dataDictionary(type,processEng: ProcessEngagement.FROM_HISTORICAL_INVOICE,eventName:events, Leves: downloadBill, processtype:ProcessTypes.INFO, level: "level2",null),
                    "downloadBillKO" =>     DictionaryProcess.dataDictionary(type,processEng: ProcessEngagement.FROM_HISTORICAL_INVOICE,eventName:events, Leves: downloadBill, processtype:ProcessTypes.INFO, level:level,newdicionary),
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
                "FROM_PRIVATE_SUMMARY"=> events switch
                {
                    "downloadBillOK" => DictionaryProcess.dataDictionary(type, ProcessEngagement.FROM_EBILLING_ONE, events, downloadBill, ProcessTypes.INFO,"level2"),
                    "home-banner" => DictionaryProcess.dataDictionary(type, ProcessEngagement.FROM_EBILLING_ONE,eventName:null,AppLevels.ebilling.ebillingActivation,ProcessTypes.TRANSACTIONAL, level:level,newdicionary),
                    "clickPaymentButton" => DictionaryProcess.dataDictionary(type, ProcessEngagement.FROM_PRIVATE_PAYMENT, events , AppLevels.Navigation.paymentClick, ProcessTypes.TRANSACTIONAL, level),
                    _ => throw new ArgumentOutOfRangeException(nameof(action), $"Not expected direction value: {action}"),
                },
            };
        }

        /// <summary>
        /// These arrays have no trailing "step", so type attaches to the screen name: stepone with
        /// type "" gives level1 "resumo" and copyPageName "app:br:resumo". With the default
        /// "level2", stepone also has no level2 entry, so processName is null.
        /// </summary>
        public class home
        {
            public static readonly string[] stepone= new[] { "resumo" };

            public static readonly string[] steptwo = new[] { "resumo", "historico de consumo" };

            public static readonly string[] stepthree = new[] { "resumo", "segunda via de conta" };
        }

        /// <summary>
        /// Single-element arrays used by checkTheOrigin's menu origins. Like home, the step type is
        /// appended to their only element.
        /// </summary>
        public class Navigation{
            public static readonly string[] energy = new[] { "energia" };
            public static readonly string[] more_service = new[] { "mais servicos" };
            public static readonly string[] my_evvanix = new[] { "minha evvanix" };
            public static readonly string[] payment_history = new[] { "historico de pagamento" };
            public static readonly string[] payment = new[] { "pagamento" };
            /// <summary>
            /// The empty last element means type "1" makes level3 just "1", while GetCopyPageName
            /// skips the empty element, giving "app:br:payment:click payment button".
            /// </summary>
            public static readonly string[] paymentClick = new[] { "payment" , "click payment button", ""};
        }

        /// <summary>
        /// The first three end in "step", so level3 becomes "step"+type and level2 supplies
        /// processName. listebilling has two elements, so its type lands on "ebilling list".
        /// </summary>
        public class ebilling
        {

            public static readonly string[] ebillingActivation = new[] { "minha evvanix", "ebilling activation", "step" };
            public static readonly string[] ebillingUpdate= new[] { "minha evvanix", "ebilling update", "step" };
            public static readonly string[] ebillingDeletion = new[] { "minha evvanix", "ebilling deletion", "step" };
            public static readonly string[] listebilling = new[] { "minha evvanix", "ebilling list" };
        }
    }
}
