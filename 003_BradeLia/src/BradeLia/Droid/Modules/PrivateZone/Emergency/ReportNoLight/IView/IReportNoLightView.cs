/*
 * No-light report form contract: getters hand over field values as strings plus the selected
 * ListaSuministro, while the caller toggles the submit button and ends with a titled two-message
 * finish screen.
 */
using Data.models.Home;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.ReportNoLight.IView
{
    public interface IReportNoLightView
    {
        void SetSupplyNumber();
        string GetCodeByReport();
        string GetOrigin();
        string GetStatus();
        /// <summary>
        /// Reason labels and reason codes come as separate string arrays.
        /// </summary>
        public string[] GetReasonsTexts();

        string GetReasonSelected();
        public string[] GetReasonsCodeTexts();
        string GetObservation();
        string GetReference();
        void EnableSubmitButton();
        void DisableSubmitButton();
        void ShowErrorService();
        ListaSuministro GetSupply();
        string GetName();
        string GetLastName();
        string GetPhone();
        string GetUserID();
        void ShowFinishProcess(string title, string firstMessage, string secondMessage);
        void NavigateToSslAlert();
    }
}
