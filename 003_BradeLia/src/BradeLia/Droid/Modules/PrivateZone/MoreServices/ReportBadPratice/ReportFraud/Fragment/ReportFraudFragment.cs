/*
 * Collects the address part of a fraud report: street, number, district, complement, and a town
 * chosen from a list loaded through ReportFraudPresenter. The Next button stays disabled until
 * address, district and town are non-empty. On click, the fields are copied into a
 * ReportFraudViewModel taken from an activity-scoped ViewModelProvider, so the next screen gets
 * the same instance and reads them from there. The ORIGIN argument sets the public flag, which is
 * forwarded on navigation and passed to the finish component on failure. ShowError, GetTownSucess
 * and NavigateToSslAlert are the IReportFraudView callbacks.
 */
using System.Threading.Tasks;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.ViewModel;
using BradeLia.Droid.Modules.Utils;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using AndroidX.Navigation.Fragment;
using static Android.Widget.AdapterView;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.Fragment
{
    public class ReportFraudFragment : BaseFragment, IReportFraudView
    {
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;
        private EditText reportFraudAddressEditText;
        private EditText reportFraudNumberEditText;
        private EditText reportFraudDistrictEditText;
        private EditText reportFraudComplementEditText;
        private AutoCompleteTextView reportFraudTownAutoCompleteTextView;
        private AppCompatButton reportFraudAppCompatButton;
        private LinearLayout reportFraudInfoLinearLayout;

        private ReportFraudPresenter presenter;
        private ReportFraudViewModel viewModel;
        /// <summary>
        /// A shared bundle used only for the next-page route. The info route builds its own bundle.
        /// </summary>
        private Bundle bundle;
        private bool isPublic;
        public override int ProvideLayoutId() => Resource.Layout.report_fraud_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar);

            #region Supply
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.view_state_component);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finish_process_component);
            #endregion

            reportFraudAddressEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_address_edit_text);
            reportFraudNumberEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_number_edit_text);
            reportFraudDistrictEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_district_edit_text);
            reportFraudComplementEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_complement_edit_text);
            reportFraudTownAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.report_fraud_town_autocomplete_text_view);
            reportFraudAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.report_fraud_app_compat_button);
            reportFraudInfoLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.report_fraud_info_linear_layout);
        }

        private void SetFieldsEvents()
        {
            reportFraudAddressEditText.TextChanged += (c, e) => ButtonEnableStatus();
            reportFraudDistrictEditText.TextChanged += (c, e) => ButtonEnableStatus();
            // The town field is re-checked only on a dropdown pick, so typed town text counts only
            // at the next check.
            reportFraudTownAutoCompleteTextView.ItemClick += (c, e) => ButtonEnableStatus();

            reportFraudAppCompatButton.Click += (c, e) => NavigateToNextPage();
            reportFraudInfoLinearLayout.Click += (c, e) => NavigateToReportBadPraticeInfo();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter is created before the town list is requested, because SetListDropDown
            // loads the towns through it.
            presenter = new ReportFraudPresenter(this);
            bundle = new Bundle();

            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            SetViewModel();
            SetTitle();
            // The town load is handed to viewStateComponent.ExecuteMethod, and OnViewCreated does
            // not await it itself.
            viewStateComponent.ExecuteMethod(() => SetListDropDown().ConfigureAwait(true));
            GetExtras();
        }

        public override void OnResume()
        {
            // Re-checks the button when the screen comes back, because field text can survive
            // while the handlers fire only on edits or picks.
            ButtonEnableStatus();
            base.OnResume();
        }

        private void GetExtras()
        {
            // Only the public tag sets isPublic. A missing or different ORIGIN means the private
            // flow.
            isPublic = Arguments?.GetString("ORIGIN") == "PUBLIC_REPORT_BAD_PRATICE";
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.report_bad_practice_report_fraud));
        }

        public async Task SetListDropDown()
        {
            var result = await presenter.GetTowns();
            // The fragment can be detached while the towns load. With no Context the adapter
            // cannot be built, so the loaded list is dropped.
            if (Context == null)
                return;

            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.custom_dropdown_item, result);
            reportFraudTownAutoCompleteTextView.Adapter = adapter;

            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// A ViewModelProvider scoped to the activity returns the same ReportFraudViewModel to
        /// every fragment of that activity. This is how the address reaches
        /// ReportFraudNextFragment.
        /// </summary>
        private void SetViewModel()
            => viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(ReportFraudViewModel))) as ReportFraudViewModel;

        public void ButtonEnableStatus() => reportFraudAppCompatButton.Enabled = FormRequiredIsComplete;

        /// <summary>
        /// Number and complement are optional. For example, address "Rua A", district "Centro", a
        /// picked town and an empty number give true.
        /// </summary>
        private bool FormRequiredIsComplete =>
            !string.IsNullOrEmpty(GetDistrict())
            && !string.IsNullOrEmpty(GetCity())
            && !string.IsNullOrEmpty(GetAddress());

        public void GetTownSucess() => viewStateComponent.ShowSuccessState();

        private void NavigateToNextPage()
        {
            SeveViewModel();
            // The town text is cleared after its value is copied into the view model, so the copy
            // keeps it while the field is empty on return.
            reportFraudTownAutoCompleteTextView.Text = string.Empty;
            // Forwards the same public or private tag that came in, so the next page sets its own
            // isPublic the same way.
            bundle.PutString("ORIGIN", isPublic ? "PUBLIC_REPORT_BAD_PRATICE"
                : "PRIVATE_REPORT_BAD_PRATICE");
            Navigate(Resource.Id.reportFraudNextFragment)
            .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
            .SetExtra(bundle)
            .Execute();
        }

        private void SeveViewModel()
        {
            viewModel.FraudAddress = new FraudAddress
            {
                Address = reportFraudAddressEditText.Text,
                Number = GetIntTryParse(reportFraudNumberEditText.Text),
                District = reportFraudDistrictEditText.Text,
                Complement = reportFraudComplementEditText.Text,
                Town = reportFraudTownAutoCompleteTextView.Text
            };
        }

        private void NavigateToReportBadPraticeInfo()
        {
            // A fresh local bundle carries a separate info origin tag, so the shared bundle's
            // ORIGIN for the next page is not overwritten.
            var bundle = new Bundle();
            bundle.PutString("ORIGIN", "PUBLIC_REPORT_BAD_PRATICE_INFO");
            Navigate(Resource.Id.reportBadPraticeInfoFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private int? GetIntTryParse(string text)
        {
            // For example, "12" gives 12, while "", "12a" or a value outside the int range gives
            // null.
            if (int.TryParse(text, out int result))
                return result;

            return null;
        }

        public string GetAddress() => reportFraudAddressEditText.Text;

        public string GetNumber() => reportFraudNumberEditText.Text;

        public string GetDistrict() => reportFraudDistrictEditText.Text;

        public string GetComplement() => reportFraudComplementEditText.Text;

        public string GetCity() => reportFraudTownAutoCompleteTextView.Text;

        public void ShowError()
        {
            // Failure shows the fail state, then the finish component with the public flag.
            viewStateComponent.ShowFailState();
            finishProcessComponent.Show(isPublic);
        }

        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
