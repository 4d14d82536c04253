/*
 * Drives the virtual-invoice screen's logic. It validates the email and gates the action button,
 * then runs one of three service flows: subscribe, change email, or register automatic debit
 * followed by subscribe. User session and principal supply are read from Realm by LoadGeneralData,
 * which must run before any flow uses them. Successful calls write subscription state and the
 * email back to Realm inside write transactions, then send analytics and show the result through
 * the view. Each service response first passes through SSLExceptionManagerCore, and the flow stops
 * when that manager takes over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response.Case.Create;
using Data.models.Response.User.Update;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons.InAppReview.Fragment;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using ModuleComunes = Common.functions.DataManager;

namespace JallaRix.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.Presenter
{
    public class VirtualInvoiceSubscribePresenter : BasePresenter
    {
        private IVirtualInvoiceSubscribeView view;
        private UserSession userSession;
        private SupplyPrincipal supplyPrincipal;
        /// <summary>
        /// Screen origin passed in by the fragment; it is only used as the analytics origin.
        /// </summary>
        private string origin { get; set; }
        /// <summary>
        /// Sent as text on the email-modify call.
        /// </summary>
        private string consent = "true";
        private int StatusCodeUpdate = 2;



        public VirtualInvoiceSubscribePresenter(IVirtualInvoiceSubscribeView view, string origin)
        {
            this.view = view;
            this.origin = origin;
        }

        /// <summary>
        /// The whitespace check runs first, so a null or blank email never reaches the view's
        /// length and pattern check.
        /// </summary>
        private bool IsEmailValid(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && view.IsEmailValidEbilling(email);
        }

        /// <summary>
        /// The two async void wrappers let OnAction start a flow without awaiting it.
        /// </summary>
        private async void OnEditActionButton(string email)
        {
            await EditActionButton(email);
        }

        private async void OnRegisterActionButton(string email)
        {
            await RegisterActionButton(email);
        }

        private async Task RegisterActionButton(string email)
        {
            // Null when LoadGeneralData found no SupplyPrincipal. The service call below tolerates
            // null.
            var supply = supplyPrincipal?.CodigoSuministro;

            // Stops without showing anything when the SSL manager has started its own process for
            // this response.
            ServiceResponse serviceResponse = await CallServiceVirtualInvoiceSubscribeAsync(email);

            if (SSLExceptionManagerCore.IsRunningProcess())
                return;

            if (!serviceResponse.Success)
            {
                view?.ShowServiceError();

                Dictionary<string, string> analytics = DictionaryProcess.newCollectionToDictionary(serviceResponse, serviceResponse.ResponseBody.ToString(), serviceResponse.StatusCode.ToString());

                AdobeHelper.TrackScreen(true, origin, "KO", LevelAction.action, "home-banner", "level2", analytics);
                return;
            }
            // Success path: Realm is updated before the success state is shown. ActionSuccess gets
            // an empty case number because this call yields no protocol.
            ReloadDigitalTicketStatusDB(email, serviceResponse.StatusCode);
            view?.ShowSuccess();

            AdobeHelper.TrackScreen(true, origin, "OK", LevelAction.action, "home-banner", "level2");

            var inAppReview = new InAppReviewFragment();
            inAppReview.LaunchReview();
            view?.ActionSuccess(string.Empty);
        }

        private async Task EditActionButton(string email)
        {

            ServiceResponse serviceResponse = await
                    BusinessBase<UserBusinessFacade>.Instance.VirtualInvoiceModifyMail(supplyPrincipal.CodigoSuministro, email, "S", consent);
            // Waits synchronously on the SSL manager's answer; true means it has taken over and
            // this flow ends.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                return;

            if (!serviceResponse.Success)
            {
                view.ShowServiceError();

                Dictionary<string, string> analytics = DictionaryProcess.newCollectionToDictionary(serviceResponse, serviceResponse.ResponseBody.ToString(), serviceResponse.StatusCode.ToString());
                analytics.Add("processName", "ebilling update");

                AdobeHelper.TrackScreen(true, origin, "KO", LevelAction.Up,null, null, analytics);
            }
            else
            {
                AdobeHelper.TrackScreen(true, origin, "OK", LevelAction.Up, null, "level2");
                // Only the cached ticket status for the principal supply is marked subscribed; the
                // email change is then written to the session user.
                var digitalTicket = ModuleComunes.RealmInstance.All<DigitalTicketStatus>()
                                                .Where(x => x.NumeroSuministro == supplyPrincipal.CodigoSuministro)
                                                .FirstOrDefault();
                if (digitalTicket != null)
                {
                    ModuleComunes.RealmInstance.Write(() =>
                    {
                        digitalTicket.EstadoSuscripcion = true;
                    });
                }

                if(userSession != null && userSession.userData != null)
                {
                    ModuleComunes.RealmInstance.Write(() =>
                    {
                        userSession.userData.Email = email;
                    });
                }

                // The protocol from the response body becomes the case number, or "- -" when the
                // service sent none.
                string caseNumber = ((VirtualInvoiceModifyEmailResponse)serviceResponse.ResponseBody).Body.Retorno?.Protocolo ?? "- -";
                view.ShowSuccess();
                view.ActionSuccess(caseNumber);
            }
        }

        public string UserSessionEmail()
        {
            // Trimmed session email, or an empty string when there is no session, user data or
            // email.
            return userSession?.userData?.Email?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// Takes the first UserSession and SupplyPrincipal in Realm; either is null when that table
        /// is empty.
        /// </summary>
        public void LoadGeneralData()
        {
            userSession = ModuleComunes.RealmInstance.All<UserSession>().FirstOrDefault();
            supplyPrincipal = ModuleComunes.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
        }

        public void OnEmailChanged()
        {
            // An empty field clears the error, so a field that has not been typed in yet is not
            // marked red. Only a non-empty invalid value shows the error.
            if (IsEmailValid(view?.GetInputEmail()) || string.IsNullOrEmpty(view?.GetInputEmail()))
                view?.ShowEmailError(false);
            else
                view?.ShowEmailError(true);
        }

        public void ValuesHaveChanged()
        {
            if (view.isRegister)
            {
                if (IsEmailValid(view?.GetInputEmail()) && view.CheckboxState())
                    view?.EnableButton(true);
                else
                    view?.EnableButton(false);
            }
            else
            {
                if (IsEmailValid(view?.GetInputEmail()))
                    view?.EnableButton(true);
                else
                    view?.EnableButton(false);
            }
        }

        public void OnAction(string emailEditText)
        {
            if (view.isRegister)
                OnRegisterActionButton(emailEditText);
            else
                OnEditActionButton(emailEditText);
        }

        /// <summary>
        /// Drops the view; callbacks that use view?. do nothing after this.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        #region SSlException

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        #endregion

        /// <summary>
        /// Starts the async flow and returns at once without awaiting it.
        /// </summary>
        internal void SubmitAutomaticDebitRegistration(string email)
        {
            SubmitAutomaticDebitRegistrationAsync(email).ConfigureAwait(true);
        }

        private async Task SubmitAutomaticDebitRegistrationAsync(string email)
        {
            var automaticDebitRegistrationResponse = await CallServiceSubmitAutomaticDebitRegistrationAsync();

            if (SSLExceptionManagerCore.IsRunningProcess())
                return;

            // Response text "OPI075" means debit is already active: the info screen is shown and
            // the flow ends. For other failures the error state is shown and execution goes on to
            // the invoice subscription.
            if (!automaticDebitRegistrationResponse.Success)
            {
                if (automaticDebitRegistrationResponse.Message.Contains("OPI075"))
                {
                    view.ShowAutomaticDebitIsEnabled();
                    return;
                }
                view.ShowServiceError();
            }

            var virtualInvoiceResponse = await CallServiceVirtualInvoiceSubscribeAsync(email);

            // Realm is updated only when the subscription call succeeded, whatever the debit
            // result.
            if (virtualInvoiceResponse.Success)
            {
                ReloadDigitalTicketStatusDB(email, virtualInvoiceResponse.StatusCode);
            }

            NewRequestBody automaticDebitRegistrationBody = (automaticDebitRegistrationResponse.ResponseBody as NewRequestResponse)?.Body;

            var virtualInvoiceBody = (virtualInvoiceResponse.ResponseBody as VirtualInvoiceSendConfirmationEmailResponse)?.Body;

            // The final screen depends only on the debit result code "0". Its result description
            // is shown in place of a case number.
            if (automaticDebitRegistrationBody?.CodigoResultado == "0")
            {
                view.ShowSuccess();
                view.ActionSuccess(automaticDebitRegistrationBody?.DescripcionResultado ?? string.Empty);

                var inAppReview = new InAppReviewFragment();
                inAppReview.LaunchReview();
            }
            else
            {
                view.ShowServiceError();
            }
        }

        private async Task<ServiceResponse> CallServiceSubmitAutomaticDebitRegistrationAsync()
        {
            // The request body comes from the shared view model that the debit-registration
            // screens filled in.
            NewRequestAutomaticDebitRegistrationBody param = view.GetViewModel().NewRequestAutomaticDebitRegistrationBody;

            ServiceResponse serviceResponse = await BusinessBase<CaseBusinessFacade>.Instance.NewRequestAutomaticDebitRegistration(param);

            // When the SSL manager takes over, a default close response is returned in place of
            // the real one; callers still check IsRunningProcess afterwards.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                return SSLExceptionManagerCore.defaultResponseCloseProcess();

            return serviceResponse;
        }

        private async Task<ServiceResponse> CallServiceVirtualInvoiceSubscribeAsync(string email)
        {
            // An empty supply code is sent when no SupplyPrincipal was loaded.
            string supply = supplyPrincipal?.CodigoSuministro ?? "";

            ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.VirtualInvoiceSendConfirmationMail(supply, email);

            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                return SSLExceptionManagerCore.defaultResponseCloseProcess();

            return serviceResponse;
        }

        private void ReloadDigitalTicketStatusDB(string email, int statusCode)
        {
            // Status code 0 drops every cached DigitalTicketStatus and stores the new email on the
            // session user. Any other successful code only marks the supply subscribed, as the
            // last write always does.
            if (statusCode == 0)
            {
                ModuleComunes.RealmInstance.Write(() =>
                {
                    ModuleComunes.RealmInstance.RemoveAll<DigitalTicketStatus>();
                });

                //Add email to realm.
                if (userSession != null && userSession.userData != null)
                {
                    ModuleComunes.RealmInstance.Write(() =>
                    {
                        userSession.userData.Email = email;
                    });
                }
            }

            ModuleComunes.RealmInstance.Write(() =>
            {
                supplyPrincipal.suscriptionStatus = true;
            });

        }
    }
}
