/*
 * Runs the "My Data" submenu, in which each row opens one detail screen and hands it a JSON copy
 * of a DTO held by MyEvvanix_MyDataPresenter. The presenter is made in the constructor and lives
 * as long as the fragment instance, while the views, bundle and loading dialog are rebuilt on each
 * OnViewCreated. When the view is created, the fragment reads two one-shot arguments. If either is
 * set, it jumps straight to the consent-terms or contact section and skips loading. Otherwise it
 * shows a loading dialog, clears the presenter's editable data and awaits LoadServices.
 * ShowModalThree offers a modal whose yes button opens the consent-terms section.
 */
using AndroidX.Navigation;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using System;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Navigation.Fragment;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.IView;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Contact;
using Android.Widget;
using Android.Views;
using Android.Content;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Android;
using BradeLia.Droid.Modules.SSLExceptionManager;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Fragment
{
    public class MyEvvanix_MyDataFragment : BaseFragment, IMyDataView
    {
        /// <summary>
        /// Created in the constructor, so the DTOs loaded into it outlive a rebuilt view of the
        /// same fragment instance.
        /// </summary>
        MyEvvanix_MyDataPresenter presenter;
        private NavController navController;

        CustomToolbar customToolbar;


        private RelativeLayout goToContract;
        private RelativeLayout goToContact;
        private RelativeLayout goToImmobile;
        private RelativeLayout goToBank;
        private RelativeLayout goToAddress;
        private RelativeLayout goToMail;
        private RelativeLayout goToBenefits;
        private RelativeLayout goToClientVital;
        private RelativeLayout goToTerm;
        private RelativeLayout goToReport;

        /// <summary>
        /// Static, so it is shared by every instance and holds the view created most recently.
        /// </summary>
        static View _view;
        LoadingDialog loadingDialog;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.my_evvanix_my_data;
        }

        Bundle bundle;
        /// <summary>
        /// Nullable, so null means the arguments have not been read yet, and false means a request
        /// was read and has already been handled.
        /// </summary>
        bool? openConsentTerms, openContactData;

        ModalContactConsentimentFragment modalContactConsentimentFragment;

        public MyEvvanix_MyDataFragment()
        {
            this.presenter = new MyEvvanix_MyDataPresenter(this);
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            goToContract = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_contract);
            goToContact = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_contact);
            goToImmobile = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_Immobile);
            goToBank = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_bank);
            goToAddress = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_address);
            goToMail = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_mail);
            goToBenefits = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_benefit);
            goToClientVital = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_client);
            goToTerm = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_data_Term);
            goToReport = view.FindViewById<RelativeLayout>(Resource.Id.my_evvanix_my_report);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = Navigation.FindNavController(view);


            // Each row's handler only calls the matching data method, so the same navigation can
            // be started from code.
            goToContract.Click += (c, e) =>
            {
                dataContract();

            };

            goToContact.Click += (c, e) =>
            {
                dataContact();

            };

            goToImmobile.Click += (c, e) =>
            {
                dataImoblie();

            };

            goToBank.Click += (c, e) =>
            {
                dataBank();

            };

            goToAddress.Click += (c, e) =>
            {
                dataBillingsAddress();

            };
            goToMail.Click += (c, e) =>
            {
                dataAccountMail();

            };

            goToBenefits.Click += (c, e) =>
            {
                dataSocialBenefit();

            };

            goToClientVital.Click += (c, e) =>
            {
                dataClientVital();

            };

            goToTerm.Click += (c, e) =>
            {
                dataTermsOfConsent();

            };


            // The report row sends no DTO and does not use the shared bundle.
            goToReport.Click += (c, e) =>
            {
                dataReportGeneration();

            };

            SetTitle();
            GetExtras();
            
            // Replaced on each view creation, but within one view it keeps growing: every data
            // method adds its key, so a later navigation also carries the DTO keys from earlier
            // clicks.
            bundle = new Bundle();
            _view = view;
            loadingDialog = new LoadingDialog(base.Activity);
            // Must run after GetExtras, which fills the one-shot flags it checks.
            HasPageOpenRequest();
        }

        private void GetExtras()
        {
            // ??= reads an argument only while the flag is null. GetBoolean gives false for a
            // missing key, and null Arguments leaves the flag null, so it is read again on the
            // next view creation. A flag already set to false is never read again.
            openConsentTerms ??= Arguments?.GetBoolean("OPEN_CONSENT_TERMS");
            openContactData ??= Arguments?.GetBoolean("OPEN_CONTACT_DATA");
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.generic_label_title_page_my_data));
        }


        public void dataAccountMail()
        {
            // Serializes the DTO exactly as the presenter holds it at click time, and a null DTO
            // becomes the JSON text "null".
            bundle.PutString("EMAIL_INVOICE_DTO", JsonConvert.SerializeObject(presenter.EmailInvoiceDTO));
            Navigate(Resource.Id.myEvvanixMyDataAccountMailFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        public void dataBank()
        {
            bundle.PutString("BANK_DTO", JsonConvert.SerializeObject(presenter.BankDTO));
            Navigate(Resource.Id.myEvvanixMyDataAccountBankFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataBillingsAddress()
        {
            bundle.PutString("BILLING_ADDRESS_DTO", JsonConvert.SerializeObject(presenter.BillingAddressDTO));
            Navigate(Resource.Id.myEvvanixMyDataBillingAdressFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataClientVital()
        {
            bundle.PutString("VITAL_CUSTOMER_DTO", JsonConvert.SerializeObject(presenter.VitalCustomerDTO));
            Navigate(Resource.Id.myEvvanixMyDataClientVitalFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataContact()
        {
            bundle.PutString("CONTACT_DTO", JsonConvert.SerializeObject(presenter.ContactDTO));
            Navigate(Resource.Id.myEvvanixMyDataContactFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataContract()
        {
            bundle.PutString("CONTRACT_DTO", JsonConvert.SerializeObject(presenter.ContractDTO));
            Navigate(Resource.Id.myEvvanixMyDataContractFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataImoblie()
        {
            bundle.PutString("DATA_PROPERTY_DTO", JsonConvert.SerializeObject(presenter.DataPropertyDTO));
            Navigate(Resource.Id.myEvvanixMyDataImoveisFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataReportGeneration()
        {
            // Looks up the nav controller from the row itself and navigates without the shared
            // animation builder or any extras.
            Navigation.FindNavController(goToReport).Navigate(Resource.Id.reportGenerationSupply);
        }

        public void dataSocialBenefit()
        {
            bundle.PutString("SOCIAL_BENEFIT_DTO", JsonConvert.SerializeObject(presenter.SocialBenefitDTO));
            Navigate(Resource.Id.myEvvanixMyDataSocialBenefitFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }

        public void dataTermsOfConsent()
        {
            bundle.PutString("CONSENT_TERM_DTO", JsonConvert.SerializeObject(presenter.ConsentTermDTO));
            Navigate(Resource.Id.myEvvanixMyDataTermsConsentFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();

        }


        /// <summary>
        /// Both modal buttons dismiss the modal; only yes goes on to open the consent-terms
        /// section.
        /// </summary>
        public void ShowModalThree()
        {
            modalContactConsentimentFragment = new ModalContactConsentimentFragment(ModalThreeBtnYes, ModalThreeBtnNo);
            modalContactConsentimentFragment.Show(Activity.SupportFragmentManager, "ModalContactConsentimentFragment");
        }

        void ModalThreeBtnYes()
        {
            modalContactConsentimentFragment.Dismiss();
            dataTermsOfConsent();
        }

        void ModalThreeBtnNo()
        {
            modalContactConsentimentFragment.Dismiss();

        }

        async void HasPageOpenRequest()
        {
            // Compared to true because the flag is nullable; null and false both fall through.
            // Consent terms win over contact data: if both flags are true, only consent opens now,
            // and contact stays true and opens on the next view creation.
            if (openConsentTerms == true)
            {
                // The flag is cleared before navigating, so coming back and rebuilding the view
                // does not jump again; as a trace, true goes to false here, and ??= will not reset
                // it later.
                openConsentTerms = false;
                dataTermsOfConsent();
                return;
            }

            if (openContactData == true)
            {
                openContactData = false;
                dataContact();
                return;
            }

            // Reached only when no direct jump happened, so the jump paths never show the dialog
            // or reload data.
            loadingDialog.ShowDialog();
            // The sections may have changed the contract and contact data since the last load.
            presenter.ForgetEditable();
            await presenter.LoadServices();
            // Hidden only after LoadServices completes.
            loadingDialog.HideDialog();
        }

        /// <summary>
        /// Delegates to the base fragment's SSL exception navigation.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
