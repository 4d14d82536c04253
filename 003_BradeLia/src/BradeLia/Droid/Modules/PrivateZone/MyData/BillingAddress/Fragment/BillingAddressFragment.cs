/*
 * Shows the billing address that the caller stored in the arguments under "BILLING_ADDRESS_DTO".
 * Inside viewStateComponent.ExecuteMethod it picks one of three states: the fail state when there
 * is no DTO, the e-bill link when ActiveService is false, else the address form. Nothing is
 * fetched from a service. The form layout and the link are only ever turned visible.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.BillingAddress.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.BillingAddress.Fragment
{
    /// <summary>
    /// The address the principal supply's bill goes to, from the BILLING_ADDRESS_DTO that my data
    /// puts in the bundle; with no active service, the way to get the bill by e-mail instead.
    /// </summary>
    class BillingAddressFragment : BaseFragment, IBillingAddress
    {
        CustomToolbar customToolbar;
        ViewStateComponent viewStateComponent;
        LinearLayout billingAddressFormLayout;
        TextView billingAddressRegisterTextView;

        public override int ProvideLayoutId() => Resource.Layout.my_data_billing_address_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.billingAddressViewState);
            billingAddressFormLayout = view.FindViewById<LinearLayout>(Resource.Id.billingAddressFormLayout);
            billingAddressRegisterTextView = view.FindViewById<TextView>(Resource.Id.billingAddressRegisterTextView);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The bottom bar is hidden for this screen.
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.my_data_billing_address_title));
            // Tapping the link opens the e-mail invoice screen with the default animation. The
            // link stays hidden until RegisterPostalAddress shows it.
            billingAddressRegisterTextView.Click += (c, e) => Navigate(Resource.Id.privateZoneEmailInvoiceFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            viewStateComponent.ExecuteMethod(() =>
            {
                // The null check comes before ActiveService is read, so a missing entry shows the
                // fail state instead of throwing.
                var billingAddressDTO = LGPDHelper.FromBundle<BillingAddressDTO>(Arguments, "BILLING_ADDRESS_DTO");
                if (billingAddressDTO == null) ShowError();
                else if (!billingAddressDTO.ActiveService) RegisterPostalAddress();
                else ShowForm(billingAddressDTO);
            });
        }

        #region IView
        /// <summary>
        /// No active service: the link opens the e-bill screens.
        /// </summary>
        public void RegisterPostalAddress()
        {
            // This path counts as success: a customer without the active service gets the link,
            // not an error screen.
            viewStateComponent.ShowSuccessState();
            billingAddressRegisterTextView.Visibility = ViewStates.Visible;
        }

        public void ShowError() => viewStateComponent.ShowFailState();

        public void ShowForm(BillingAddressDTO billingAddressDTO)
        {
            viewStateComponent.ShowSuccessState();
            billingAddressFormLayout.Visibility = ViewStates.Visible;
            // Seven pairs of field id and value. Each DTO field goes to the edit text named for
            // it, for example Cep to the postcode field, Logradouro to the street field and
            // Municipio to the town field.
            View.ShowValues((Resource.Id.billingAddressCepEditText, billingAddressDTO.Cep), (Resource.Id.billingAddressStreetEditText, billingAddressDTO.Logradouro),
                (Resource.Id.billingAddressNumberEditText, billingAddressDTO.Number), (Resource.Id.billingAddressComplementEditText, billingAddressDTO.Complement),
                (Resource.Id.billingAddressDistrictEditText, billingAddressDTO.Bairro), (Resource.Id.billingAddressUfEditText, billingAddressDTO.Uf),
                (Resource.Id.billingAddressTownEditText, billingAddressDTO.Municipio));
        }

        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
