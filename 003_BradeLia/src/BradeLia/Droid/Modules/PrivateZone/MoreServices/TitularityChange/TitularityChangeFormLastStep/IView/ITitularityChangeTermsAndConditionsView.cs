/*
 * Terms-and-conditions final step contract: success, error or SSL alert only.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormLastStep.IView
{
    public interface ITitularityChangeTermsAndConditionsView
    {
        void ShowError();
        void ShowSucess();
        void NavigateToSslAlert();
    }
}
