/*
 * Decides after a service call whether to show an SSL exception alert, and records that in a
 * static flag shared by all callers. RetrieveResponse stores the response and returns early on
 * success or when SecurityHelper.validateKeysAND returns true. Otherwise, for status -888456, it
 * shows the alert through the first non-null presenter, activity or fragment and sets the flag.
 * Callers read the flag from the return value or IsRunningProcess. defaultResponseCloseProcess
 * builds a failed response.
 */
using Android.App;
using Common.functions.Security;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Main;
using System;
using System.Threading.Tasks;

namespace BradeLia.Droid.Modules.SSLExceptionManager
{
    public class SSLExceptionManagerCore
    {
        private static Activity _activity;
        private static SSLExceptionManagerCore instance;

        /// <summary>
        /// Public and static, so any code can read or change it; this class only ever sets it to
        /// true.
        /// </summary>
        public static bool startProcess = false;
        private static ServiceResponse retrieveRespose;

        public static SSLExceptionManagerCore Instance
        {
            get
            {
                if (instance == null) instance = new SSLExceptionManagerCore();
                return instance;
            }
        }

        public static void SetActivity(Activity activity)
        {
            _activity = activity;
        }

        public static async Task<bool> RetrieveResponse(ServiceResponse response, BasePresenter presenter = null, MainActivity activity = null, BaseFragment fragment = null, bool modeModal = false)
        {
            // Stored even when no alert follows.
            retrieveRespose = response;
            if (response.Success)
            {
                // Returns the current flag, so a successful response still reports true if an
                // earlier call started the alert.
                return startProcess;
            }
            var keysValid = await SecurityHelper.validateKeysAND();
            if (keysValid == true)
            {
                return startProcess;
            }
                
            // Only this status code triggers the alert; any other failure returns the flag
            // unchanged.
            if (response.StatusCode == -888456)
            {
                ShowSslExceptionAlert(presenter, activity, fragment);
            }
            return startProcess;
        }

        public static bool IsRunningProcess()
        {
            return startProcess;
        }

        private static void ShowSslExceptionAlert(BasePresenter basePresenter, MainActivity mainActivity, BaseFragment baseFragment)
        {

            // Set before dispatch, so the flag stays true even if the chosen handler throws.
            startProcess = true;
            if (basePresenter != null)
            {
                basePresenter.ShowSslExceptionAlert();
                return;
            }

            if (mainActivity != null)
            {
                mainActivity.ShowSslExpcetionAlert();
                return;
            }

            // Reached only when presenter and activity are both null; a null fragment here throws
            // NullReferenceException.
            baseFragment.NavigateToSslException(-1);
        }

        public static ServiceResponse defaultResponseCloseProcess()
        {
            // Each call creates a new instance, so callers may modify the result freely.
            ServiceResponse curResponse = new ServiceResponse();

            curResponse.Success = false;
            curResponse.StatusCode = 526; //This response code allow us to identify that the error comes from this specific ExceptionSsl
            curResponse.Message = "ERR_CERT_AUTHORITY_INVALID";

            return curResponse;
        }

    }
}
