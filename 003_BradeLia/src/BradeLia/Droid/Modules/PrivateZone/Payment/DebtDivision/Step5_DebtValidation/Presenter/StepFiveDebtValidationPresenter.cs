/*
 * Submits the final installment agreement for a debt and fills the confirmation screen header.
 * OnClickedSendButton reads the first stored supply and user session from Realm. It builds the
 * request from the view's chosen down payment, installments, due day and invoice references, with
 * fixed campaign and indicator values, and awaits the facade. It then maps the result code to a
 * navigation, a finish screen or a retry error. GetDebtDivisionData shows the user name, supply
 * code and address. OnDestroy drops the view, and later callbacks go through view?.
 */
using Bussines.Base;
using Bussines.Facade;
using System;
using System.Globalization;
using System.Linq;
using Android.OS;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Debt.Update;
using Data.models.Response.Debt.Update;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.IView;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Java.Util;
using Realms;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.Presenter
{
    public class StepFiveDebtValidationPresenter : BasePresenter
    {
        private IStepFiveDebtValidationView view;

        public StepFiveDebtValidationPresenter(IStepFiveDebtValidationView debtDivision)
        {
            view = debtDivision;
        }

        public async void OnClickedSendButton()
        {
            // Only the first stored supply is used, whatever else Realm holds.
            SupplyPrincipal supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            Data.models.Session.UserSession userSessions = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();
            // A missing session or missing user data leads to the retry error below.
            Data.models.Response.User.Retrieve.GetProfileBody user = userSessions?.userData;

            if(supply == null || user == null)
            {
                view?.ShowRetryError();
                return;
            }

            // The campaign code "1" and IndicadorSimulacion "N" are the same on every call; all
            // other values come from the view and the stored records.
            SetDebtsParcelOptionsBodyBR_RIO bodyRequest = new SetDebtsParcelOptionsBodyBR_RIO()
            {
                CuentaContrato = supply.CodigoSuministro,
                CodigoCampana = "1",
                ValorEntrada = view.GetEntrada(),
                CantidadCuotas = view.GetQuotes(),
                DiaVencimientoCuota = view.GetVencimiento(),
                ValorTotalCuotas = view.GetQuoteValue(),
                CorrelativoFactura = view.GetCorrelativoFactura(),
                CorrelativoReFactura = view.GetCorrelativoReFactura(),
                EmailSolicitante = user.Email,
                IndicadorSimulacion = "N"
            };

            ServiceResponse response = await DebtsBusinessFacade.Instance.SetDebtsParcelOptions(bodyRequest);
            // The presenter is passed so the manager can reach it; a true result ends the method
            // before Success is read.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;
            if (response.Success)
            {
                SetDebtsParcelOptionsResponseBR_RIO body = (SetDebtsParcelOptionsResponseBR_RIO)response.ResponseBody;
                // "0" opens the result with protocol, contract URL, barcode and QR code. "003",
                // "004" and "ERR041" are passed on unchanged, and "ERR047" shares the "ERR040"
                // screen. Any other code, including null, falls to default and asks for a retry.
                switch(body.Body.CodigoResultado)
                {
                    case "0": view?.NavigateToResult(body.Body.NumeroProtocolo, body.Body.UrlContrato, body.Body.CodigoBarras, body.Body.Qrcode); break;
                    case "003": view?.ShowFinishView("003"); break;
                    case "004": view?.ShowFinishView("004"); break;
                    case "ERR041": view?.ShowFinishView("ERR041"); break;
                    case "ERR040":
                    case "ERR047": view?.ShowFinishView("ERR040"); break;
                    default: view?.ShowRetryError(); break;
                }
            }
            else
            {
                view?.ShowRetryError();
            }
        }
        public void GetDebtDivisionData()
        {
            SupplyPrincipal supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if (supplyPrincipal == null)
            {
                view?.ShowRetryError();
                return;
            }

            UserSession session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session == null)
            {
                view?.ShowRetryError();
                return;
            }

            // The name is lowercased then title-cased in the current culture: "FIRST LAST" becomes
            // "First Last". Missing user data or name gives an empty string.
            string userName = session.userData != null && session.userData.Nombre != null ? System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(session.userData.Nombre.ToLower()) : "";

            view?.SetContent(userName, supplyPrincipal.CodigoSuministro, supplyPrincipal.Direccion);
        }
        public override void OnDestroy()
        {
            // Clearing the view lets results that arrive after destruction be dropped by the
            // view?. calls.
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // Called back for SSL failures, presumably through the manager used in
            // OnClickedSendButton; the view shows the alert screen.
            view?.NavigateToSslAlert();
        }
    }
}
