/*
 * Last step of titularity change: shows only success or an error.
 */
namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormLastStep.IView
{
    public interface ITitularityChangeTermsAndConditionsView
    {
        void ShowError();
        void ShowSucess();
    }
}
