/*
 * Reads the bank data that the caller stored in the arguments under "BANK_DTO" and shows one of
 * three states: the fail state when there is none, the registration link when the account counts
 * as empty, else the filled form. Nothing is fetched here; all the data come from the bundle,
 * inside viewStateComponent.ExecuteMethod. The form layout and the link are only ever made
 * visible, never hidden again.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.BankDetails.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.BankDetails.Fragment
{
    /// <summary>
    /// The bank, agency and account the principal supply pays by automatic debit, from the BANK_DTO
    /// that my data puts in the bundle; with no account, the way to register the automatic debit.
    /// </summary>
    class LGPDBankDetailsFragment : BaseFragment, ILGPDBankDetailsView
    {
        CustomToolbar customToolbar;
        ViewStateComponent viewStateComponent;
        LinearLayout lgpdBankDetailsFormLayout;
        TextView lgpdBankDetailsRegisterTextView;

        public override int ProvideLayoutId() => Resource.Layout.lgpd_bank_details_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.lgpdBankDetailsViewState);
            lgpdBankDetailsFormLayout = view.FindViewById<LinearLayout>(Resource.Id.lgpdBankDetailsFormLayout);
            lgpdBankDetailsRegisterTextView = view.FindViewById<TextView>(Resource.Id.lgpdBankDetailsRegisterTextView);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The bottom bar is hidden while this detail screen is open.
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.lgpd_bank_detail_title));
            // The click is wired up front, but the link can only be tapped once
            // RegisterAutomaticDebit makes it visible.
            lgpdBankDetailsRegisterTextView.Click += (c, e) => Navigate(Resource.Id.automaticDebitRegistrationPreviewInfoFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            viewStateComponent.ExecuteMethod(() =>
            {
                // The null check comes first, so a missing DTO ends in the fail state before
                // Account is read, which would otherwise throw.
                var bankDTO = LGPDHelper.FromBundle<BankDTO>(Arguments, "BANK_DTO");
                if (bankDTO == null) ShowError();
                else if (bankDTO.Account.IsEmptyOrDefaultMessageForm()) RegisterAutomaticDebit();
                else ShowForm(bankDTO);
            });
        }

        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();

        public void ShowForm(BankDTO bankDTO)
        {
            viewStateComponent.ShowSuccessState();
            lgpdBankDetailsFormLayout.Visibility = ViewStates.Visible;
            // Each pair is a field id and the text it shows, in the order bank, agency, account.
            View.ShowValues((Resource.Id.lgpdBankDetailsBankEditText, bankDTO.BankName), (Resource.Id.lgpdBankDetailsAgencyEditText, bankDTO.Agency),
                (Resource.Id.lgpdBankDetailsAccountEditText, bankDTO.Account));
        }

        /// <summary>
        /// No account: the link opens the automatic debit's first screen for the principal supply.
        /// </summary>
        public void RegisterAutomaticDebit()
        {
            // The success state is shown here too, because having no account is a valid answer and
            // not an error.
            viewStateComponent.ShowSuccessState();
            lgpdBankDetailsRegisterTextView.Visibility = ViewStates.Visible;
        }

        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
