/*
 * No-light report form. The caller reads the supply, the reason, the observation, the reference
 * and the contact fields as strings, and toggles the submit button. It ends with a three-part
 * finish message.
 */
using Data.models.Home;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.ReportNoLight.IView
{
    public interface IReportNoLightView
    {
        void SetSupplyNumber();
        string GetCodeByReport();
        string GetOrigin();
        string GetStatus();
        /// <summary>
        /// Reason labels and reason codes are returned as separate arrays, next to the selected
        /// reason as one string.
        /// </summary>
        string[] GetReasonsTexts();
        string GetReasonSelected();
        string[] GetReasonsCodeTexts();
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
