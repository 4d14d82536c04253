/*
 * Shows the vital-customer status and certificate flags from the fragment's arguments in two
 * checkboxes. FindViews binds the toolbar, the view-state component and both checkboxes.
 * OnViewCreated then hides the bottom navigation, sets the title and reads the DTO inside the
 * view-state component's ExecuteMethod. A missing DTO switches to the fail state. Otherwise the
 * success state is shown and both boxes are set.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.MyData.VitalCustomerDetails.IView;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.VitalCustomerDetails.Fragment
{
    /// <summary>
    /// Whether the customer is registered as vital (life-support equipment) and has handed in the
    /// medical certificate, from the VITAL_CUSTOMER_DTO that my data puts in the bundle.
    /// </summary>
    class LGPDVitalCustomerDetailsFragment : BaseFragment, ILGPDVitalCustomerDetailsView
    {
        CustomToolbar customToolbar;
        ViewStateComponent viewStateComponent;
        CheckBox lgpdVitalCustomerStatusCheckBox;
        CheckBox lgpdVitalCustomerCertificateCheckBox;

        public override int ProvideLayoutId() => Resource.Layout.lgpd_vital_customer_details_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.lgpdVitalCustomerViewState);
            lgpdVitalCustomerStatusCheckBox = view.FindViewById<CheckBox>(Resource.Id.lgpdVitalCustomerStatusCheckBox);
            lgpdVitalCustomerCertificateCheckBox = view.FindViewById<CheckBox>(Resource.Id.lgpdVitalCustomerCertificateCheckBox);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.lgpd_vital_customer_details_title));
            viewStateComponent.ExecuteMethod(() =>
            {
                // A null result sends the code to the fail state in the branch below.
                var vitalCustomerDTO = LGPDHelper.FromBundle<VitalCustomerDTO>(Arguments, "VITAL_CUSTOMER_DTO");
                // A value that bool.TryParse cannot read, such as null or "yes", counts as false,
                // because the && sees a failed parse first. "True" and "true" both give true.
                if (vitalCustomerDTO == null) ShowError();
                // The flags arrive as "true" or "false", as the contract's other flags do.
                else ShowForm(bool.TryParse(vitalCustomerDTO.ClienteVitalStatus, out var status) && status, bool.TryParse(vitalCustomerDTO.AtestadoMedico, out var certificate) && certificate);
            });
        }

        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();

        /// <summary>
        /// The success state is shown first, and then both boxes take the parsed flags.
        /// </summary>
        public void ShowForm(bool clienteVitalStatus, bool atestadoMedico)
        {
            viewStateComponent.ShowSuccessState();
            lgpdVitalCustomerStatusCheckBox.Checked = clienteVitalStatus;
            lgpdVitalCustomerCertificateCheckBox.Checked = atestadoMedico;
        }

        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
