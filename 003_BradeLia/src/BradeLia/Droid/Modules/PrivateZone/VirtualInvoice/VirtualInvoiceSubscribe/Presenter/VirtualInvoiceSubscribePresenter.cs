/*
 * Holds the logic behind the e-mail screen: validating the e-mail, gating the action button and
 * sending one of three requests. LoadGeneralData must run first, because it caches the first
 * UserSession and SupplyPrincipal from the Realm store that the request methods and
 * UserSessionEmail read. OnAction picks the subscribe call or the e-mail change call from
 * view.isRegister. SubmitAutomaticDebitRegistration sends the debit request and then the
 * subscription. After a call succeeds, the cached Realm rows are updated and the view is told to
 * show the result; responses are first handed to SSLExceptionManagerCore together with this
 * presenter.
 */
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Response.Case.Create;
using Data.models.Response.User.Update;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.InAppReview.Fragment;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.Presenter
{
    public class VirtualInvoiceSubscribePresenter : BasePresenter
    {
        /// <summary>
        /// Set to null by OnDestroy, after which the null-conditional callbacks do nothing.
        /// </summary>
        private IVirtualInvoiceSubscribeView view;

        private UserSession userSession;

        private SupplyPrincipal supplyPrincipal;

        private string origin { get; set; }

        /// <summary>
        /// Sent as the consent value with every e-mail change request.
        /// </summary>
        private string consent = "true";

        private int StatusCodeUpdate = 2;

        public VirtualInvoiceSubscribePresenter(IVirtualInvoiceSubscribeView view, string origin)
        {
            this.view = view;
            this.origin = origin;
        }

        private bool IsEmailValid(string email)
        {
            // Empty or blank input fails here without calling the view, so no error is shown for
            // it. Any other input goes through the view's check, which shows the error when the
            // check fails.
            return !string.IsNullOrWhiteSpace(email) && view.IsEmailValidEbilling(email);
        }

        /// <summary>
        /// An async void wrapper, so OnAction starts the request and returns without waiting for
        /// it.
        /// </summary>
        private async void OnEditActionButton(string email)
        {
            await EditActionButton(email);
        }

        private async void OnRegisterActionButton(string email)
        {
            await RegisterActionButton(email);
        }

        /// <summary>
        /// Expects LoadGeneralData to have run; a missing SupplyPrincipal gives a null supply code
        /// here, which the service call tolerates.
        /// </summary>
        private async Task RegisterActionButton(string email)
        {
            var CodigoSuministro = supplyPrincipal?.CodigoSuministro;

            ServiceResponse virtualInvoiceResponse = await CallServiceVirtualInvoiceSubscribeAsync(email);

            // A failed call shows the error state and sends a KO event carrying the response body
            // and status code.
            if (!virtualInvoiceResponse.Success)
            {
                view.ShowServiceError();

                var dictionaryData = DictionaryProcess.newCollectionToDictionary(virtualInvoiceResponse, virtualInvoiceResponse.ResponseBody.ToString(), virtualInvoiceResponse.StatusCode.ToString());
                AdobeHelper.TrackScreen(true, origin, "KO", LevelAction.action, "home-banner", "level2", dictionaryData);

                return;
            }

            // The status code decides whether cached tickets are cleared; the principal supply is
            // marked subscribed in every case.
            ReloadDigitalTicketStatusDB(email, virtualInvoiceResponse.StatusCode);

            view.ShowSuccess();
            AdobeHelper.TrackScreen(true, origin, "OK", LevelAction.action, "home-banner", "level2");

            InAppReviewFragment inAppReviewFragment = new InAppReviewFragment();
            inAppReviewFragment.LaunchReview();

            // The subscription returns no protocol number, so an empty case number is passed.
            view.ActionSuccess(string.Empty);

        }

        private async Task EditActionButton(string email)
        {
            // Reads supplyPrincipal without a null check, so this path needs LoadGeneralData to
            // have found a supply.
            ServiceResponse virtualInvoiceResponse = await BusinessBase<UserBusinessFacade>.Instance.VirtualInvoiceModifyMail(supplyPrincipal.CodigoSuministro, email, "S", consent);

            // When this returns true, the flow stops without showing either an error or a success.
            if (SSLExceptionManagerCore.RetrieveResponse(virtualInvoiceResponse, this).Result)
            {
                return;
            }

            if (!virtualInvoiceResponse.Success)
            {
                view.ShowServiceError();

                var dictionaryData = DictionaryProcess.newCollectionToDictionary(virtualInvoiceResponse, virtualInvoiceResponse.ResponseBody.ToString(), virtualInvoiceResponse.StatusCode.ToString());
                dictionaryData.Add("processName", "ebilling update");

                AdobeHelper.TrackScreen(true, origin, "KO", LevelAction.Up, null, null, dictionaryData);
                return;
            }

            AdobeHelper.TrackScreen(true, origin, "OK", LevelAction.Up, null, "level2");

            // Marks the cached ticket status of this supply as subscribed; if no row matches, this
            // step is skipped.
            var digitalTicket = DataManager.RealmInstance.All<DigitalTicketStatus>().Where(x => x.NumeroSuministro == supplyPrincipal.CodigoSuministro).FirstOrDefault();
            if (digitalTicket != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    digitalTicket.EstadoSuscripcion = true;
                });
            }

            // Keeps the cached session e-mail in step with the new address.
            if (userSession != null && userSession.userData != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    userSession.userData.Email = email;
                });

            }

            var userResponse = (VirtualInvoiceModifyEmailResponse)virtualInvoiceResponse.ResponseBody;
            // Falls back to "- -" when the response has no Retorno or no Protocolo.
            var protocol = userResponse.Body.Retorno?.Protocolo ?? "- -";

            view.ShowSuccess();
            view.ActionSuccess(protocol);
        }

        public string UserSessionEmail()
        {
            // Returns the trimmed session e-mail, or an empty string when no session, user data or
            // e-mail was loaded.
            return userSession?.userData?.Email?.Trim() ?? string.Empty;
        }

        public void LoadGeneralData()
        {
            userSession = DataManager.RealmInstance.All<UserSession>()?.FirstOrDefault();
            supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>()?.FirstOrDefault();
        }

        public void OnEmailChanged()
        {
            // Empty input hides the error just as valid input does, so clearing the field removes
            // the message.
            if (IsEmailValid(view?.GetInputEmail()) || string.IsNullOrEmpty(view?.GetInputEmail()))
            {
                view?.ShowEmailError(false);
            }
            else
            {
                view?.ShowEmailError(true);
            }
        }

        public void ValuesHaveChanged()
        {
            // The register flow needs a valid e-mail and the ticked terms checkbox; the edit flow
            // needs only a valid e-mail.
            if (view.isRegister)
            {
                if (IsEmailValid(view?.GetInputEmail()) && view.CheckboxState())
                {
                    view?.EnableButton(true);
                }
                else
                {
                    view?.EnableButton(false);
                }
            }
            else
            {
                if (IsEmailValid(view?.GetInputEmail()))
                {
                    view?.EnableButton(true);
                }
                else
                {
                    view?.EnableButton(false);
                }
            }
        }

        public void OnAction(string emailEditText)
        {
            if (view.isRegister)
            {
                OnRegisterActionButton(emailEditText);
            }
            else
            {
                OnEditActionButton(emailEditText);
            }
        }

        public override void OnDestroy()
        {
            view = null;
        }
        internal void SubmitAutomaticDebitRegistration(string email)
        {
            // Starts the async flow and returns at once; the returned awaitable is not awaited.
            SubmitAutomaticDebitRegistrationAsync(email).ConfigureAwait(true);
        }

        private async Task SubmitAutomaticDebitRegistrationAsync(string email)
        {
            // The debit request goes first, and the subscription is sent only if the debit request
            // succeeds.
            ServiceResponse automaticDebitRegistrationResponse = await CallServiceSubmitAutomaticDebitRegistrationAsync();
            if (SSLExceptionManagerCore.RetrieveResponse(automaticDebitRegistrationResponse, this).Result)
            {
                return;
            }

            if (!automaticDebitRegistrationResponse.Success)
            {
                // A failure whose message contains OPI075 gets the dedicated already-enabled
                // screen instead of the generic error.
                if (automaticDebitRegistrationResponse.Message.Contains("OPI075"))
                {
                    view.ShowAutomaticDebitIsEnabled();
                    return;
                }

                view.ShowServiceError();
                return;
            }

            // The subscription result does not decide the outcome; it only refreshes the cached
            // data when it succeeds.
            ServiceResponse virtualInvoiceResponse = await CallServiceVirtualInvoiceSubscribeAsync(email);
            if (virtualInvoiceResponse.Success)
            {
                ReloadDigitalTicketStatusDB(email, virtualInvoiceResponse.StatusCode);
            }

            var caseResultResponse = automaticDebitRegistrationResponse.ResponseBody as NewRequestResponse;
            var caseResult = caseResultResponse.Body;

            var invoiceResponse = virtualInvoiceResponse.ResponseBody as VirtualInvoiceSendConfirmationEmailResponse;
            var virtualInvoiceResult = invoiceResponse?.Body;

            // The outcome rests on the case result. Code "0" leads to success, and its
            // DescripcionResultado becomes the case number that ActionSuccess shows.
            if (caseResult.CodigoResultado == "0")
            {
                view.ShowSuccess();
                view.ActionSuccess(caseResult?.DescripcionResultado ?? string.Empty);

                InAppReviewFragment inAppReviewFragment = new InAppReviewFragment();
                inAppReviewFragment.LaunchReview();
            }
            else
            {
                view.ShowServiceError();
            }

        }

        private async Task<ServiceResponse> CallServiceSubmitAutomaticDebitRegistrationAsync()
        {
            // The view model is set only for the automatic-debit origin, and that origin is the
            // only path that reaches this method.
            AutomaticDebitRegistrationVM vm = view.GetViewModel();
            NewRequestAutomaticDebitRegistrationBody body = vm.NewRequestAutomaticDebitRegistrationBody;
            ServiceResponse newRequestAutomaticDebitRegistrationResponse = await BusinessBase<CaseBusinessFacade>.Instance.NewRequestAutomaticDebitRegistration(body);
            if (SSLExceptionManagerCore.RetrieveResponse(newRequestAutomaticDebitRegistrationResponse, this).Result)
            {
                // When the SSL manager takes the response, a default close-process response is
                // returned in place of the service response.
                return SSLExceptionManagerCore.defaultResponseCloseProcess();
            }

            return newRequestAutomaticDebitRegistrationResponse;
        }

        private async Task<ServiceResponse> CallServiceVirtualInvoiceSubscribeAsync(string email)
        {
            // A missing supply is sent as an empty supply code.
            var CodigoSuministro = supplyPrincipal?.CodigoSuministro ?? "";

            ServiceResponse virtualInvoiceResponse = await BusinessBase<UserBusinessFacade>.Instance.VirtualInvoiceSendConfirmationMail(CodigoSuministro, email);
            if (SSLExceptionManagerCore.RetrieveResponse(virtualInvoiceResponse, this).Result)
            {
                return SSLExceptionManagerCore.defaultResponseCloseProcess();
            }

            return virtualInvoiceResponse;
        }

        private void ReloadDigitalTicketStatusDB(string email, int statusCode)
        {
            // Status code 0 clears every cached DigitalTicketStatus row, so they are fetched
            // again, and stores the new e-mail when a session was loaded.
            if (statusCode == 0)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>();
                });


                if (userSession != null && userSession.userData != null)
                {
                    DataManager.RealmInstance.Write(() =>
                    {
                        userSession.userData.Email = email;
                    });
                }
            }

            // Runs for every status code and needs supplyPrincipal to be loaded.
            DataManager.RealmInstance.Write(() =>
            {
                supplyPrincipal.suscriptionStatus = true;
            });

        }

        /// <summary>
        /// Forwards the SSL alert to the view; it does nothing once OnDestroy has cleared the view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
