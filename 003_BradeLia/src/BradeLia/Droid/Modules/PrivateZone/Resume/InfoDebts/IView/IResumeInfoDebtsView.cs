using Data.models.Response.Supply.Retrive;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.IView
{
    /// <summary>
    /// Contract for the debt summary card.
    /// </summary>
    public interface IResumeInfoDebtsView
    {
        /// <summary>
        /// Shown when there is no debt, with the payment date and the place of payment.
        /// </summary>
        void ShowNoDebt(string paymentDate, string paymentPlace);
        void ShowErrorDebt();
        void ShowLoading();
        void NavigateToPayment(bool showSuppliesList);
        /// <summary>
        /// One debt and several debts are shown with different layouts.
        /// </summary>
        void ShowOneDebt(ListaInformacionSuministroBR_RIO listaInformacionSuministroBR_RIO);
        void ShowMultiDebt(ListaInformacionSuministroBR_RIO listaInformacionSuministroBR_RIO);
    }
}
