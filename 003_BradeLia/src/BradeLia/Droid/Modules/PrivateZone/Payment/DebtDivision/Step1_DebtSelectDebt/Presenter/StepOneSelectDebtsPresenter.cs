/*
 * Loads the data for the first debt division step in two service calls and reports the outcome to
 * the view. It reads the first stored supply and asks for its general data, ending with a finish
 * screen when the balance is zero. Otherwise it asks for the parcel options and either hands the
 * body to the view or maps the failure message to a retry or finish screen. Each response first
 * passes through SSLExceptionManagerCore together with this presenter, and that check can end the
 * flow. OnDestroy clears the view, so every callback goes through view?.
 */
using Data.models.Home;
using Data.models.Response.Debt.Retrieve;
using Bussines.Base;
using Bussines.Facade;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Linq;
using Data.services.Result;
using Android.Util;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Presenter
{
    public class StepOneSelectDebtsPresenter : BasePresenter
    {
        IStepOneSelectDebts view;

        public StepOneSelectDebtsPresenter(IStepOneSelectDebts debtDivision)
        {
            view = debtDivision;
        }


        public void OnClickedSendButton()
        {
            view.GoToNextStep();
        }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions. The fragment starts it
        /// through the view-state component.
        /// </summary>
        public async void GetDebtDivisionData()
        {
            // Only the first stored SupplyPrincipal is used. With none stored, the view gets the
            // retry state and no service call is made.
            Data.models.Home.SupplyPrincipal supply = global::Common.functions.DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            ServiceResponse serviceResponse;

            if (supply == null)
            {
                view?.ShowRetryError();
                return;
            }
            else
            {
                serviceResponse = await SupplyBusinessFacade.Instance.SupplyGeneralData(supply.CodigoSuministro);

                // .Result blocks until the returned task finishes. When it yields true, this
                // method returns without touching the view.
                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this, null, null, false).Result)
                    return;

                // A null ResponseBody casts to null. The ?. chain then turns a missing body, list
                // or first entry into a null balance.
                Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseBR_RIO supplyGeneralDataResponse = (Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseBR_RIO)serviceResponse.ResponseBody;
                string totalBalance = supplyGeneralDataResponse?.Body?.ListaInformacionSuministro?.FirstOrDefault()?.TotalBalance;
                if (totalBalance == null)
                {
                    view?.ShowRetryError();
                    return;
                }
                // Strips both separators before converting, so "1.234,56" becomes 123456 in cents;
                // only zero versus non-zero matters here. A missing body or balance offers a retry.
                int balance = Convert.ToInt32(totalBalance.Replace(",", "").Replace(".", ""));

                // Zero ends the flow with the WITHOUT_DEBTS screen before the parcel options call.
                // Any other value, negative included, goes on. Convert.ToInt32 throws
                // FormatException for non-digit text and OverflowException beyond the int range.
                if (balance == 0)
                {
                    view?.ShowFinishView("WITHOUT_DEBTS");
                    return;
                }

                serviceResponse = await DebtsBusinessFacade.Instance.DebtsParcelOptions(supply.CodigoSuministro);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this, null, null, false).Result)
                    return;

                // The null body is checked before Success, so a successful response with no body
                // still shows the retry state.
                if (serviceResponse.ResponseBody == null)
                    view?.ShowRetryError();
                else if (serviceResponse.Success)
                {
                    GetDebtsParcelOptionsResponseBR_RIO getDebtsParcelOptionsResponse = (GetDebtsParcelOptionsResponseBR_RIO)serviceResponse.ResponseBody;
                    view?.ShowDebtDivision(getDebtsParcelOptionsResponse.Body);
                }
                else
                {
                    // VAL169, 003 and 004 end in a finish screen. 002 and every other message
                    // offer a retry.
                    switch (serviceResponse.Message)
                    {
                        case "VAL169":
                            view?.ShowFinishView("VAL169");
                            break;
                        case "002":
                            view?.ShowRetryError();
                            break;
                        case "003":
                            view?.ShowFinishView("003");
                            break;
                        case "004":
                            view?.ShowFinishView("004");
                            break;
                        default:
                            view?.ShowRetryError();
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Only the view is dropped. A running GetDebtDivisionData carries on, and its later view?.
        /// calls do nothing.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Forwarded to the view, or dropped if the view has already been cleared.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
