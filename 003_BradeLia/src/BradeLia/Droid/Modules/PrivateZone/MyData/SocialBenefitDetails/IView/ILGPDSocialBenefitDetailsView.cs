/*
 * Social benefit details view contract: it shows a SocialBenefitDTO form and reports errors or an
 * SSL alert.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.SocialBenefitDetails.IView
{
    public interface ILGPDSocialBenefitDetailsView
    {
        void ShowError();
        void ShowForm(SocialBenefitDTO socialBenefitDTO);
        void NavigateToSslAlert();
    }
}
