/*
 * Loads the supply subscription status list, sets the chosen supply as principal before a register
 * or edit, and cancels a supply's virtual invoice subscription. Results go back to the list view.
 * Each network call is first passed to RetrieveResponse, and a true result ends the method there.
 * After a successful exclusion it updates Realm so the adapter shows the supply as unsubscribed.
 * It then shows the finish panel with the case number and tracks the outcome, together with the
 * origin given at construction.
 */
namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.Presenter
{
    using Bussines.Base;
    using Bussines.Facade;
    using Bussines.Facade.SupplyPrincipalFacade;
    using global::Common.functions;
    using Data.models.Home;
    using Data.models.Response.User.Update;
    using Data.models.Session;
    using BradeLia.Droid.Modules.AdobeAnalytics;
    using BradeLia.Droid.Modules.Core;
    using BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.IView;
    using BradeLia.Droid.Modules.Utils;
    using System;
    using System.Globalization;
    using System.Linq;
    using static BradeLia.Droid.Modules.SSLExceptionManager.SSLExceptionManagerCore;

    public class VirtualInvoiceListPresenter : BasePresenter
    {
        IVirtualInvoiceListView view;
        private string origin { get; set; }

        public VirtualInvoiceListPresenter(IVirtualInvoiceListView view, string origin)
        {
            this.view = view;
            this.origin = origin;
        }

        public async void GetListSupplyStatus()
        {
            // Every stored DigitalTicketStatus row is removed before the request. Any status not
            // stored again afterwards makes the adapter show that supply as unsubscribed.
            DataManager.RealmInstance.Write(() =>
            {
                DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>();
            });

            var response = await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetListSupplyStatus();

            if (RetrieveResponse(response, this, null, null).Result)
            {
                return;
            }

            if (response.Success)
            {
                // The rows shown come from the ListaSuministro records in Realm, not from the
                // response body.
                var supplyList = DataManager.RealmInstance.All<ListaSuministro>().ToList();

                this.view?.ShowSuccess();
                this.view?.StartRecyclerView(supplyList);
            }
            else
            {
                this.view?.ShowServiceError();
            }

        }

        public async void OnItemRegisterEditClicked(ListaSuministro supplySelector, bool subscribe)
        {
            // The current supply principal is deleted first, and the chosen supply's code is then
            // assigned as the new principal before navigating.
            await ValidationUtility.DeleteSupplyPrincipal();
            await BusinessBase<ValidationSupplyPrincipalBusinessFacade>.Instance.AssignSupplyPrincipal(supplySelector.CodigoSuministro);

            this.view.ShowSuccess();
            // subscribe becomes ISREGISTER: true for register and false for edit.
            this.view.NavigateToVirtualInvoiceSubscribe(subscribe);
        }

        public async void OnItemExcludeClicked(ListaSuministro listaSuministro)
        {
            // supplyPrincipal may be null, and the address and status update below are skipped in
            // that case.
            var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            var supplyNumber = listaSuministro.CodigoSuministro;
            var userSession = DataManager.RealmInstance.All<UserSession>()?.FirstOrDefault();

            string username = userSession.Username ?? string.Empty;
            // A missing user data record, e-mail or client id becomes an empty string.
            string currentEmail = userSession.userData != null && userSession.userData.Email != null ? userSession.userData.Email : string.Empty;
            string clientId = userSession.userData != null && userSession.userData.IdCliente != null ? userSession.userData.IdCliente : string.Empty;

            // Without a username, no request is sent and the view is left unchanged.
            if (string.IsNullOrEmpty(username))
            {
                return;
            }

            var response = await BusinessBase<UserBusinessFacade>.Instance.VirtualInvoiceModifyMail(supplyNumber, currentEmail, "N", "true");
            if (RetrieveResponse(response, this, null, null).Result)
            {
                return;
            }

            if (response.Success)
            {
                // Only status code 0 updates the stored status, but any successful reply still
                // shows the success panel.
                if (response.StatusCode == 0)
                {
                    var digitalTicket = DataManager.RealmInstance.All<DigitalTicketStatus>().Where(x => x.NumeroSuministro == supplyNumber).FirstOrDefault();
                    if (digitalTicket != null)
                    {
                        DataManager.RealmInstance.Write(() =>
                        {
                            // With EstadoSuscripcion false, the adapter shows register for this
                            // supply on its next bind.
                            digitalTicket.EstadoSuscripcion = false;
                        });
                        DataManager.RealmInstance.Write(() =>
                        {
                            userSession.userData.Email = (userSession.Username ?? "").Contains(".com") ? userSession.Username : "";
                        });
                    }
                }

                var responseUpdate = (VirtualInvoiceModifyEmailResponse)response.ResponseBody;
                // Protocolo is the case number, and a null Retorno or Protocolo gives - -.
                var caseNumber = responseUpdate.Body.Retorno?.Protocolo ?? "- -";

                var supplyAddress = string.Empty;
                if (supplyPrincipal != null)
                {
                    // Replace removes every dot, not just a final one. For example, Direccion RUA
                    // A. 10 with code MUN gives RUA A 10, MUN, which is title-cased to Rua A 10,
                    // Mun.
                    var address = $"{supplyPrincipal.Direccion.Replace(".", "").Trim()}, {supplyPrincipal.CodigoMunicipio}";
                    supplyAddress = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(address.ToLower());
                    DataManager.RealmInstance.Write(() =>
                    {
                        // The supply principal is also marked as unsubscribed.
                        supplyPrincipal.suscriptionStatus = false;
                    });
                }

                this.view?.NavigateToExcludeSuccess(caseNumber);
                AdobeHelper.TrackScreen(true,
                                        origin: this.origin,
                                        type: "OK",
                                        action: LevelAction.del);
            }
            else
            {
                this.view?.ShowServiceError();
                // The failure event carries the response, its body text and its status code, plus
                // processName.
                var exceptionDictionary = DictionaryProcess.newCollectionToDictionary(
                              response,
                              response.ResponseBody.ToString(),
                              response.StatusCode.ToString());
                exceptionDictionary.Add("processName", "ebilling deletion");
                AdobeHelper.TrackScreen(true,
                                        this.origin,
                                        "KO",
                                        LevelAction.del,
                                        null,
                                        null,
                                        exceptionDictionary);
            }
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
