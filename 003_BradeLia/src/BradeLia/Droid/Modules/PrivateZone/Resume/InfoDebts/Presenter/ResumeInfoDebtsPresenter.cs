/*
 * Decides which debt panel the card shows from the first SupplyPrincipal stored in the Realm
 * database. Depending on the stored balance and the number of unpaid bills, it calls the view's
 * multi-debt, no-debt or one-debt method, and it shows the retry card when the data is missing or
 * any step throws. OnDestroy drops the view, so later calls become no-ops.
 */
using Data.models.Home;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.IView;
using System;
using System.Linq;
using Common.functions;
using Microsoft.IdentityModel.Tokens;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.Presenter
{
    public class ResumeInfoDebtsPresenter : BasePresenter
    {
        IResumeInfoDebtsView view;

        public ResumeInfoDebtsPresenter(IResumeInfoDebtsView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Async void, so any exception is caught below, shows the retry card and never reaches the
        /// caller. When flag is false the loading state is shown and nothing replaces it.
        /// </summary>
        public async void GetDebts(bool flag = false)
        {
            try
            {
                view?.ShowLoading();
                // Only the first stored supply is used, and the same record's first
                // ListaInformacionSuministro entry drives every branch below.
                var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
                if (flag)
                {
                    if (supply == null || supply.SupplyGeneralDataBR_RIO == null)
                    {
                        view?.ShowErrorDebt();
                        return;
                    }
                    // Removes both separators and parses the result as a whole number, for example
                    // "1.234,56" becomes 123456 and "0,00" becomes 0. A null, empty or
                    // out-of-range value throws and ends in the catch below.
                    int balance = Convert.ToInt32(supply.SupplyGeneralDataBR_RIO.ListaInformacionSuministro
                        .FirstOrDefault().TotalBalance.Replace(",", "").Replace(".", ""));
                    // More than one unpaid bill together with a positive balance selects the
                    // multi-debt panel; zero balance selects the no-debt panel; every other case,
                    // including a single bill, selects the one-debt panel.
                    if (supply.SupplyGeneralDataBR_RIO.ListaInformacionSuministro
                        .FirstOrDefault().ListaFacturasAPagar.Count > 1 && balance > 0)
                    {
                        view?.ShowMultiDebt(supply.SupplyGeneralDataBR_RIO.ListaInformacionSuministro.FirstOrDefault());
                    }
                    else if (balance == 0)
                    {
                        string lastPlace = supply?.SupplyGeneralDataBR_RIO?.ListaInformacionSuministro?.FirstOrDefault()?.LugarUltimoPago;
                        // The " no " prefix is added only when a place exists; otherwise the empty
                        // string makes ShowNoDebt show the retry card.
                        string paymentPlace = !lastPlace.IsNullOrEmpty() ? $" no {lastPlace}" : string.Empty;
                        String paymentDate = ValidationUtility.FormatDateToStringOnlyDaysAndMonths(ValidationUtility.FormatStringToDate(supply.SupplyGeneralDataBR_RIO.ListaInformacionSuministro.
                            FirstOrDefault().FechaUltimoPago));
                        view?.ShowNoDebt(paymentDate, paymentPlace);
                    }
                    else
                    {
                        view?.ShowOneDebt(supply.SupplyGeneralDataBR_RIO.ListaInformacionSuministro.FirstOrDefault());
                    }
                }

            }
            catch (Exception e)
            {
                // Every exception in the read or the branching, including ones thrown inside the
                // view's Show methods, ends here.
                view?.ShowErrorDebt();
            }
        }

        public void NavigateToPayment()
        {
            view?.NavigateToPayment(false);
        }

        public override void OnDestroy()
        {
            view = null;
        }
        public override void ShowSslExceptionAlert()
        {
        }
    }
}
