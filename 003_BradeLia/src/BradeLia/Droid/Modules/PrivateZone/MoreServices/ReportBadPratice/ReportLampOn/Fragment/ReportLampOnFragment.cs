/*
 * Shows the lamp-on report form and acts as the view its presenter reads from and reports back to.
 * Text changes in the required fields ask the presenter whether the form is complete and enable or
 * disable the submit button. The town list is loaded through the presenter inside the view-state
 * component. Submitting hands control to the presenter, which mails the report and then calls
 * ShowSucess or ShowError. Both pass isPublic, taken from the ORIGIN argument, to the finish
 * screen.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Google.Android.Material.TextField;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.Presenter;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Google.Android.Material.Button;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.Fragment
{
    public class ReportLampOnFragment : BaseFragment, IReportLampOnView
    {
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;
        private AutoCompleteTextView reportLampOnTownAutoCompleteTextView;
        private EditText reportLampOnAddressEditText;
        private EditText reportLampOnPoleNumberEditText;
        private EditText reportLampOnPhoneEditText;
        private EditText reportLampOnObservationEditText;
        private AppCompatButton reportLampOnAppCompatButton;
        /// <summary>
        /// Reused to carry the ORIGIN extra when navigating back.
        /// </summary>
        private Bundle bundle;
        private ReportLampOnPresenter presenter;
        /// <summary>
        /// True only when the fragment was opened with ORIGIN set to the public value; it picks
        /// public or private behaviour on finish and on navigation.
        /// </summary>
        private bool isPublic;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_report_lamp_on;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custonToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
            reportLampOnTownAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.reportLampOnTownAutoCompleteTextView);
            reportLampOnAddressEditText = view.FindViewById<EditText>(Resource.Id.reportLampOnAddressEditText);
            reportLampOnPoleNumberEditText = view.FindViewById<EditText>(Resource.Id.reportLampOnPoleNumberEditText);
            reportLampOnPhoneEditText = view.FindViewById<EditText>(Resource.Id.reportLampOnPhoneEditText);
            reportLampOnObservationEditText = view.FindViewById<EditText>(Resource.Id.reportLampOnObservationEditText);
            reportLampOnAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.reportLampOnAppCompatButton);

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter is created before the field handlers are attached, since every handler
            // reads presenter.FormRequiredIsComplete.
            this.presenter = new ReportLampOnPresenter(this);
            this.bundle = new Bundle();

            SetNavController(view);
            ShowBottomNav(false);

            SetFieldsEvents();
            SetTitle();

            // The lambda starts loading the town list without awaiting it, so OnViewCreated
            // carries on while the list loads.
            viewStateComponent.ExecuteMethod(()=> SetListDropDown().ConfigureAwait(true));
            GetExtras();
        }

        private void SetFieldsEvents()
        {
            // The phone field keeps its mask while the user types; the presenter unmasks the text
            // before validating it.
            reportLampOnPhoneEditText.AddTextChangedListener(new MaskEditUtils(reportLampOnPhoneEditText, MaskEditUtils.PHONE_MASK));

            // Only the required fields and the phone trigger a re-check; the observation field is
            // optional and never affects whether the button is enabled.
            reportLampOnTownAutoCompleteTextView.TextChanged += (c, e) => ButtonEnabledStatus();
            reportLampOnAddressEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportLampOnPoleNumberEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportLampOnPhoneEditText.TextChanged += (c, e) => ButtonEnabledStatus();

            reportLampOnAppCompatButton.Click += (c, e) => SubmitReport();

        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.reportLampOn));
        }

        public async Task SetListDropDown()
        {
            string[] itens = await presenter.GetTowns();
            // The fragment may have been detached while the towns were loading; without a Context
            // the adapter cannot be built, so the list is dropped.
            if (Context == null)
                return;

            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.simple_spinner_item_layout, itens);

            reportLampOnTownAutoCompleteTextView.Adapter = adapter;

        }

        private void GetExtras()
        {
            // Missing arguments or a different origin leave isPublic false.
            isPublic = Arguments?.GetString("ORIGIN") == "PUBLIC_REPORT_BAD_PRATICE";
        }

        public void ButtonEnabledStatus()
        {

            // Reading the property also refreshes the phone error message on the form.
            reportLampOnAppCompatButton.Enabled = presenter.FormRequiredIsComplete;

        }


        void SubmitReport()
        {
            // The presenter method starts the send and returns; the final state is set later by
            // ShowSucess or ShowError.
            viewStateComponent.ExecuteMethod(presenter.OnSubmitReportLampOn);
        }
        public void ShowCellPhoneError(bool show) {
            // The Material TextInputLayout sits two levels above its EditText, with an inner frame
            // between them, so the error is set on the grandparent.
            var layout = reportLampOnPhoneEditText.Parent.Parent as TextInputLayout;
            layout.ErrorEnabled = show;
            // Disabling the error hides it; the message is written only when it should be shown.
            if (show) layout.Error = GetString(Resource.String.error_cell_phone_invalido);
        }

        public void ShowPhoneError(bool show) {
            // Uses the same layout as the cell-phone error but shows the landline message; the
            // presenter picks which one by the number's length.
            var layout = reportLampOnPhoneEditText.Parent.Parent as TextInputLayout;
            layout.ErrorEnabled = show;
            if (show) layout.Error = GetString(Resource.String.validation_phone);
        }

        public string GetTown() {
            return reportLampOnTownAutoCompleteTextView.Text;
        }

        public string GetAddress() {
            return reportLampOnAddressEditText.Text;
        }

        public string GetPoleNumber() {
            return reportLampOnPoleNumberEditText.Text;
        }

        public string GetPhone() {
            return reportLampOnPhoneEditText.Text;
        }

        public string GetObservation() {
            return reportLampOnObservationEditText.Text;
        }

        public void ShowSucess() {
            // Sets the success state, then gives the finish screen a title, text, an exit button
            // and the success icon before showing it.
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                .SetTitle(Resources.GetString(Resource.String.congratulations))
                .AddText(Resources.GetString(Resource.String.congratulations_text_lamp_on), false)
                .AddExitButton()
                .SetSuccessIcon()
                .Show(isPublic);
        }

        public void GetTownSucess() {
            // Called by the presenter once at least one town name is available.
            viewStateComponent.ShowSuccessState();
        }

        public void ShowError()
        {
            viewStateComponent.ShowFailState();
            // Shown with isPublic, as on the success path.
            finishProcessComponent.Show(isPublic);
        }

        void NavigateToResume()
        {
            // The origin is passed back unchanged, and it also chooses the destination, so the
            // next screen keeps the same public or private context.
            bundle.PutString("ORIGIN", isPublic ? "PUBLIC_REPORT_BAD_PRATICE" : "PRIVATE_REPORT_BAD_PRATICE");
            Navigate(isPublic ? Resource.Id.reportBadPraticeFragment : Resource.Id.privateReportBadPraticeFragment)
                .SetAnimation(Utils.NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

    }
}
