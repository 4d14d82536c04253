using Data.models.Response.Supply.Retrive;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.MainView.IView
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
    }
}
