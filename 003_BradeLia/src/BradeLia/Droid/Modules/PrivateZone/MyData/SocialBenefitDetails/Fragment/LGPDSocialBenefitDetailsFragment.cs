/*
 * Shows the contract's social tariff data as eight read-only fields, taken from a JSON DTO in the
 * fragment's arguments instead of from a service call. After hiding the bottom navigation and
 * titling the toolbar, it reads the DTO inside the view state component's ExecuteMethod. It then
 * shows the fail state when no DTO is found, or the success state with the fields filled, each
 * empty value replaced by the records text.
 */
using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.MyData.SocialBenefitDetails.IView;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.SocialBenefitDetails.Fragment
{
    /// <summary>
    /// The contract's social tariff data, from the SOCIAL_BENEFIT_DTO that my data puts in the
    /// bundle.
    /// </summary>
    class LGPDSocialBenefitDetailsFragment : BaseFragment, ILGPDSocialBenefitDetailsView
    {
        CustomToolbar customToolbar;
        ViewStateComponent viewStateComponent;

        public override int ProvideLayoutId() => Resource.Layout.lgpd_social_benefit_details_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.lgpdSocialBenefitViewState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.lgpd_social_benefit_details_title));
            // The load is an inline lambda, unlike on the property screen, so no other member of
            // this class can start it again.
            viewStateComponent.ExecuteMethod(() =>
            {
                var socialBenefitDTO = LGPDHelper.FromBundle<SocialBenefitDTO>(Arguments, "SOCIAL_BENEFIT_DTO");
                // Null covers missing arguments, a missing key and a stored JSON null alike.
                if (socialBenefitDTO == null) ShowError();
                else ShowForm(socialBenefitDTO);
            });
        }

        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();

        public void ShowForm(SocialBenefitDTO socialBenefitDTO)
        {
            viewStateComponent.ShowSuccessState();
            View.ShowValues((Resource.Id.lgpdSocialBenefitLowIncomeEditText, socialBenefitDTO.BaixaRenda), (Resource.Id.lgpdSocialBenefitEssentialServiceEditText, socialBenefitDTO.ClassServicoEssencial),
                (Resource.Id.lgpdSocialBenefitBeneficiaryEditText, socialBenefitDTO.DadosBeneficiario), (Resource.Id.lgpdSocialBenefitNisEditText, socialBenefitDTO.NIS),
                (Resource.Id.lgpdSocialBenefitRaniEditText, socialBenefitDTO.RANI), (Resource.Id.lgpdSocialBenefitFamilyIncomeEditText, socialBenefitDTO.RendaFamiliar),
                (Resource.Id.lgpdSocialBenefitOriginEditText, socialBenefitDTO.Origem), (Resource.Id.lgpdSocialBenefitHouseholdEditText, socialBenefitDTO.QtdPessoaDomicilio));
        }

        /// <summary>
        /// Forwards -1 unchanged to the base class's SSL handling, as the other screens here do.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
