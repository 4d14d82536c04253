/*
 * Presenter for a verification-code step: it sends a code to the one contact the user picked and
 * checks the code the user types. ResendCode loads one pair of fields (plain and "Cript" value)
 * from the selected model into the eight contact fields and passes all eight to the facade's
 * SendCodeVerification. OnActionButton sends the client id and code to CheckCodeVerification and
 * routes the result to the view. Failed responses are reported to analytics with a fixed
 * registration stepKO payload. OnDestroy clears the view reference, so every call back into the
 * view uses a null-conditional call.
 */
using Bussines.Base;
using Bussines.Facade;
using Data.parameters.Request;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Common.SearchSupply;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using System;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.Presenter
{
    public class Step4_SearchSecurityCodePresenter : BasePresenter
    {
        private IStep4_SearchSecurityCodeView view;
        /// <summary>
        /// Contact values sent with a resend request. ProcessData sets at most one plain/encrypted
        /// pair, and the rest stay empty strings.
        /// </summary>
        private string email ;
        private  string emailCript;
        private string emailSecond;
        private string emailSecondCript;
        private string cell;
        private string cellCript;
        private string cellSecond;
        private string cellSecondCript;

        public Step4_SearchSecurityCodePresenter(IStep4_SearchSecurityCodeView view)
        {
            this.view = view;
            // Starts all eight contact fields as empty strings rather than null.
            ResetForm();
        }

        public void OnActionButton(string idClient,string code)
        {
            CallServicesCheckCode(idClient,code);
        }

        public void ResendCode(SearchSupplyModel userData,string idClient)
        {
            CallServicesSendCode(userData, idClient);
        }

        /// <summary>
        /// As an async void method, it returns to ResendCode at the first await, and the caller
        /// cannot await its outcome.
        /// </summary>
        private async void CallServicesSendCode(SearchSupplyModel elementSelected,string idClient)
        {
            // The reset inside ProcessData means an earlier selection does not leak into this
            // request. For example, a resend to "Email" followed by one to "TelefonoPrincipal"
            // sends only the cell pair the second time.
            ProcessData(elementSelected);
            ServiceResponse response = await BusinessBase<SearchSupplyBusinessFacade>.Instance.SendCodeVerification(idClient, email, emailSecond, cell, cellSecond, emailCript, emailSecondCript, cellCript, cellSecondCript);

            if (!response.Success)
            {
                AdobeTrackRegisterStepKO(response);
            }
            // The send path does not pass the response through SSLExceptionManagerCore. The
            // snackbar only reports whether the response succeeded.
            view?.ShowSnackbar(response.Success);
        }

        private async void CallServicesCheckCode(string idClient, string code)
        {
            ServiceResponse response = await BusinessBase<SearchSupplyBusinessFacade>.Instance.CheckCodeVerification(idClient, code);
            // The presenter passes itself in, and ShowSslExceptionAlert below is its override.
            // When the blocking .Result is true, none of the outcome branches run.
            if (!SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
            {
                // There are three outcomes. Success with status SUCCESS moves to the next step.
                // Success with any other status code counts as a wrong code. A failed response is
                // a service error.
                if (response.Success)
                {
                    if (response.StatusCode == ConstantsResponseStatusCode.SUCCESS)
                    {
                        // view is null-checked here, as in the send path; it becomes null
                        // after OnDestroy.
                        view?.NavigateToNextStep();
                    }
                    else
                    {
                        AdobeTrackRegisterStepKO(response);
                        view?.ShowValidationCodeError();
                    }
                }
                else
                {
                    AdobeTrackRegisterStepKO(response);
                    view?.ShowServiceError();
                }

            }
        }

        private void ProcessData(SearchSupplyModel elementSelected)
        {
            ResetForm();
            // keyValue is matched exactly, with case mattering. Any other value leaves all eight
            // fields empty, so the request carries no contact.
            switch (elementSelected.keyValue)
            {
                case "Email":
                    email = elementSelected.contact;
                    emailCript = elementSelected.contactCript;
                    break;

                case "EmailSecundario":
                    emailSecond = elementSelected.contact;
                    emailSecondCript = elementSelected.contactCript;
                    break;

                case "TelefonoPrincipal":
                    cell = elementSelected.contact;
                    cellCript = elementSelected.contactCript;
                    break;

                case "TelefonoSecundario":
                    cellSecond = elementSelected.contact;
                    cellSecondCript = elementSelected.contactCript;
                    break;
            }
        }

        /// <summary>
        /// When action is false the method does nothing. Every call in this class uses the default
        /// of true.
        /// </summary>
        private void ResetForm(bool action = true)
        {
            if (!action)
                return;

            email = emailSecond = cell = cellSecond = emailCript = emailSecondCript = cellCript = cellSecondCript = "";
        }

        /// <summary>
        /// Dropping the view reference turns later async callbacks into no-ops.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        private void AdobeTrackRegisterStepKO(ServiceResponse response)
        {
            // Every failure here is tagged as the registration stepKO screen. Exactly one
            // errorCode and one errorMessage entry are added below, because Add would throw on a
            // duplicate key.
            Dictionary<string, string> dataAnalytics = new Dictionary<string, string>()
             {
                 {"digitalProperty", "app"},
                 {"server", "app-prelogin area"},
                 {"language", "pt"},
                 {"level1", "prelogin-home"},
                 {"level2", "registration"},
                 {"level3", "stepKO" },
                 {"copyPageName", "app:br:prelogin-home:registration:stepKO"},
                 {"userStatus", "not logged"},
                 {"processType", "transactional"},
                 {"processName", "registration"},
                 {"userType", ""},
                 {"processSubType", ""},
                 {"processVersion", ""},
                 {"processStepName", "stepKO"},
                 {"processStepNumber", "KO"},
                 {"processEngagement", ""}
             };
            // errorCode falls back to "400" only when the status code renders as an empty string.
            if (!String.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                dataAnalytics.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                dataAnalytics.Add("errorCode", 400.ToString());
            }
            // errorMessage prefers Message, then the ResponseBody text, then the fixed
            // placeholder, so the key is always present.
            if (!String.IsNullOrEmpty(response.Message))
            {
                dataAnalytics.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !String.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                dataAnalytics.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                dataAnalytics.Add("errorMessage", "Sin Información");
            }

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", dataAnalytics);
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
