using Data.models.Response.Supply.Retrive;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView
{
    /// <summary>
    /// Contract for the main summary screen.
    /// </summary>
    public interface IResumeView
    {
        void ShowServiceError();
        void ShowSuccess();
        /// <summary>
        /// Passing true shows the e-billing subscription prompt and false hides it.
        /// </summary>
        void OnOffSuscribeInvoice(bool on);
        void ShowResumeContent(bool success);
        string GetSupplyCode();
        void SetSupplyCode(string supplyCode);
        void ShowErrorDebts();
        void NavigateToSslAlert();
        /// <summary>
        /// Shows the installments card when the supply has bills that can be split.
        /// </summary>
        void OnOffDebtsFees(bool visible);
        /// <summary>
        /// Answer of the data confirmation service; on success the update modal follows.
        /// </summary>
        void OpenModalOne(bool success);
    }
}
