/*
 * Drives the step that sends a verification code to one chosen contact of a client and then checks
 * the code the user types. ResendCode copies the selected contact into one of four plain/encrypted
 * field pairs and passes all eight values to the facade, so the pairs that were not chosen are
 * sent as empty strings. OnActionButton sends the typed code for checking. Both service calls
 * first let SSLExceptionManagerCore inspect the response and return without any UI when it reports
 * an SSL exception; otherwise failures are reported to analytics and the view is told what to show
 * or where to go. The view reference is cleared in OnDestroy, which is why every view call uses a
 * null-conditional.
 */
using System.Collections.Generic;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Settings;
using Data.services.Result;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Common.SearchSupply;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Main.Fragment;
using JallaRix.Droid.Modules.PrivateZone.MyServices.IncidentReports;
using JallaRix.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;

namespace JallaRix.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.Presenter
{
    public class Step4_SearchSecurityCodePresenter : BasePresenter
    {
        /// <summary>
        /// Set in the constructor and cleared in OnDestroy, so a response that arrives after
        /// destruction finds it null and skips the UI update.
        /// </summary>
        private IStep4_SearchSecurityCodeView view;

        /// <summary>
        /// Plain and encrypted forms of the four possible contacts; ProcessData fills at most one
        /// pair per send and leaves the rest empty.
        /// </summary>
        private string email, emailCript, emailSecond, emailSecondCript, cell, cellCript, cellSecond, cellSecondCript;

        public Step4_SearchSecurityCodePresenter(IStep4_SearchSecurityCodeView view)
        {
            this.view = view;
            // Starts every field as an empty string rather than null, so the facade receives
            // strings even before any contact is chosen.
            ResetForm();
        }

        #region Initial methods

        public void OnActionButton(string idClient, string code)
        {
            CallServicesCheckCode(idClient, code);
        }

        public void ResendCode(SearchSupplyModel userData, string idClient)
        {
            CallServicesSendCode(userData, idClient);
        }

        #endregion

        #region Call Services

        private async void CallServicesSendCode(SearchSupplyModel elementSelected, string idClient)
        {
            // Must run before the service call, because it rewrites the eight fields that are sent
            // just below.
            ProcessData(elementSelected);

            // Argument order is the four plain values followed by the four encrypted values, each
            // group in the order email, second email, cell, second cell.
            ServiceResponse result = await SearchSupplyBusinessFacade.Instance.SendCodeVerification(idClient, email,
                emailSecond,
                cell, cellSecond, emailCript, emailSecondCript, cellCript, cellSecondCript);

            // RetrieveResponse is given this presenter, whose ShowSslExceptionAlert override sends
            // the view to the SSL alert; when it reports an SSL exception nothing is tracked and
            // no snackbar is shown.
            var sslException =
                SSLExceptionManagerCore.RetrieveResponse(result, this).Result;
            if (sslException)
            {
                return;
            }

            if (!result.Success)
            {
                AdobeTrackRegisterStepKO(result);
            }

            // Runs for both success and failure; the flag tells the view which snackbar to show.
            view?.ShowSnackbar(result.Success);
        }

        private async void CallServicesCheckCode(string idClient, string code)
        {
            ServiceResponse result = await SearchSupplyBusinessFacade.Instance.CheckCodeVerification(idClient, code);

            var sslException =
                SSLExceptionManagerCore.RetrieveResponse(result, this).Result;
            if (sslException)
            {
                return;
            }

            // Three outcomes: a successful call with ALL_SUCCESS advances the flow, a successful
            // call with any other status code means the code was rejected, and an unsuccessful
            // call is a service error. Both failure paths are tracked before the view reacts.
            if (result.Success)
            {
                if (result.StatusCode == (int)ServiceResponse.API_RESPONSE_SYSTEM.ALL_SUCCESS)
                {
                    view?.NavigateToNextStep();
                }
                else
                {
                    AdobeTrackRegisterStepKO(result);
                    view?.ShowValidationCodeError();
                }
            }
            else
            {
                AdobeTrackRegisterStepKO(result);
                view?.ShowServiceError();
            }
        }

        #endregion

        #region utils

        /// <summary>
        /// Copies one contact into the pair chosen by keyValue. Example: keyValue
        /// "TelefonoPrincipal" sets cell and cellCript and leaves the other six empty; a key
        /// matching none of the four cases leaves all eight empty, so the send goes out with no
        /// contact.
        /// </summary>
        private void ProcessData(SearchSupplyModel elementSelected)
        {
            ResetForm();

            switch (elementSelected.keyValue)
            {
                case string key when key == "Email":
                    email = elementSelected.contact;
                    emailCript = elementSelected.contactCript;
                    break;
                case string key when key == "EmailSecundario":
                    emailSecond = elementSelected.contact;
                    emailSecondCript = elementSelected.contactCript;
                    break;
                case string key when key == "TelefonoPrincipal":
                    cell = elementSelected.contact;
                    cellCript = elementSelected.contactCript;
                    break;
                case string key when key == "TelefonoSecundario":
                    cellSecond = elementSelected.contact;
                    cellSecondCript = elementSelected.contactCript;
                    break;
            }
        }

        /// <summary>
        /// Clears only when action is true, which is the default used by both callers here.
        /// </summary>
        private void ResetForm(bool action = true)
        {
            if (!action) return;
            email = emailSecond = cell = cellSecond = emailCript =
                emailSecondCript = cellCript = cellSecondCript = "";
        }

        #endregion

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Reports a failed step to analytics as a screen view with a fixed set of flow fields,
        /// plus errorCode and errorMessage taken from the response.
        /// </summary>
        private void AdobeTrackRegisterStepKO(ServiceResponse response)
        {
            Dictionary<string, string> adobeFlowData = new Dictionary<string, string>
            {
                {"digitalProperty", "app"},
                {"server", "app-prelogin area"},
                {"language", "pt"},
                {"level1", "prelogin-home"},
                {"level2", "registration"},
                {"level3", "stepKO"},
                {"copyPageName", "app:br:prelogin-home:registration:stepKO"},
                {"userStatus", "not logged"},
                {"processType", "transactional"},
                {"processName", "registration"},
                {"userType", ""},
                {"processSubType", ""},
                {"processVersion", ""},
                {"processStepName", "stepKO"},
                {"processStepNumber", "KO"},
                {"processEngagement", ""},
            };

            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                adobeFlowData.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                adobeFlowData.Add("errorCode", 400.ToString());
            }

            // Message is preferred, then the text of ResponseBody, then a fixed placeholder, so
            // errorMessage is always present in the tracked data.
            if (!string.IsNullOrEmpty(response.Message))
            {
                adobeFlowData.Add("errorMessage", response.Message);
            }
            else
            {
                if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
                {
                    adobeFlowData.Add("errorMessage", response.ResponseBody.ToString());
                }
                else
                {
                    adobeFlowData.Add("errorMessage", "Sin Información");
                }
            }

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", adobeFlowData);
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
