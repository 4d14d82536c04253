/*
 * Runs the screen for reporting a supply with no light. It reads the navigation arguments, fills
 * the reason dropdown and passes every edit and the submit click to ReportNoLightPresenter. The
 * presenter calls back through the IReportNoLightView getters to build the request, and through
 * EnableSubmitButton, ShowFinishProcess and ShowErrorService to update the screen. The ORIGIN
 * argument sets the mode. Public mode takes the supply and client ID from the arguments, while the
 * presenter's private mode reads stored data instead. OnViewCreated sets the order: views are
 * found before extras are read, and extras are read before texts and events are set up.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using Data.models.Home;
using JallaRix.Droid.Commons;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Constants;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.NavigationFlags;
using JallaRix.Droid.Modules.PrivateZone.Emergency.ReportNoLight.IView;
using JallaRix.Droid.Modules.PrivateZone.Emergency.ReportNoLight.Presenter;
using Newtonsoft.Json;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.ReportNoLight.Fragment
{
    public class ReportNoLightFragment : BaseFragment, IReportNoLightView
    {
        /// <summary>
        /// Tag under which the info dialog is shown in the fragment manager.
        /// </summary>
        public const string TAG = "ReportNoLightFragment";

        private CustomToolbar customtoolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;

        private ReportNoLightPresenter presenter;

        private AutoCompleteTextView report_no_light_reason;
        private EditText report_no_light_input_observation, report_no_light_input_reference;
        private string origin;
        private string supplyNumber;
        private string clientID;
        private string clientName;
        private string clientLastName;
        private string clientPhone;
        /// <summary>
        /// Read from resources in FindViews and returned by GetCodeByReport; the presenter sends it
        /// as TipoSolicitud in public-mode requests.
        /// </summary>
        private string reasonCodeReport;

        private Button report_no_light_send_submit_button;
        private GenericModalDialog infoDialog;
        private ListaSuministro supply;
        /// <summary>
        /// True only when the ORIGIN argument equals "PUBLIC_REPORT_NO_LIGHT". It decides where the
        /// supply comes from, whether the info dialog can appear, and the flag passed to the finish
        /// panel.
        /// </summary>
        private bool isPublic;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.eel_report_no_light_fragment_layout;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principal_supply_custom_component);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.report_no_light_view_state_component);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.report_no_light_finish_grid);

            report_no_light_reason = view.FindViewById<AutoCompleteTextView>(Resource.Id.report_no_light_input_reason);

            report_no_light_input_observation = view.FindViewById<EditText>(Resource.Id.report_no_light_input_observation);
            report_no_light_input_reference = view.FindViewById<EditText>(Resource.Id.report_no_light_input_reference);

            report_no_light_send_submit_button = view.FindViewById<Button>(Resource.Id.report_no_light_send_submit_button);

            // The reason code is cached once here so GetCodeByReport doesn't touch resources
            // again.
            reasonCodeReport = Resources.GetString(Resource.String.reason_code_report_no_light);
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter must exist before SetFieldsEvents, because every handler attached
            // there calls into it.
            presenter = new ReportNoLightPresenter(this);
            SetNavController(view);
            presenter.SetTypeView();

            // SetTexts and SetFieldsEvents use the views found here, and SetTexts reads isPublic,
            // so FindViews and GetExtras must come before them.
            FindViews(view);
            ShowBottomNav(false);
            GetExtras();
            SetTexts();
            SetFieldsEvents();
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
            // A missing argument bundle or ORIGIN leaves origin null, which selects private mode.
            isPublic = origin == "PUBLIC_REPORT_NO_LIGHT";

            if (isPublic)
            {
                // The supply arrives as JSON. Its supply code fills the supply component, and
                // GetSupply later hands the whole object to the presenter, which reads the
                // address, supply code and municipality from it.
                supply = JsonConvert.DeserializeObject<ListaSuministro>(Arguments?.GetString("SUPPLY_OBJ") ?? string.Empty);
                supplyNumber = supply.CodigoSuministro;
                clientID = Arguments?.GetString("CLIENT_ID");
            }

            // Name, last name and phone are read in both modes; the presenter sends them as
            // Nombre, ApellidoPaterno and TelefonoPrincipal.
            clientName = Arguments?.GetString("NAME");
            clientLastName = Arguments?.GetString("LASTNAME");
            clientPhone = Arguments?.GetString("PHONE");
        }

        private void SetFieldsEvents()
        {
            // Each change to the reason, observation or reference reruns the presenter's
            // validation, which turns the submit button on or off.
            report_no_light_reason.ItemSelected += (c, e) =>
            {
                presenter.ValuesHaveChanged();
            };
            report_no_light_input_observation.TextChanged += (c, e) =>
            {
                presenter.ValuesHaveChanged();
            };

            report_no_light_input_reference.TextChanged += (c, e) =>
            {
                presenter.ValuesHaveChanged();
            };

            report_no_light_send_submit_button.Click += (c, e) =>
            {
                // The send runs through the view-state component. ShowFinishProcess and
                // ShowErrorService later switch that component to its success or fail state.
                viewStateComponent.ExecuteMethod(presenter.SendReport);
            };
        }

        private void SetTexts()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.no_light_title));

            if (isPublic)
            {
                SetSupplyNumber();
            }

            // The reasons come from the report_no_light_reason array, the same array
            // GetReasonsTexts returns. The presenter maps the chosen text to a code by its index
            // in this array.
            var arrayAdapter = ArrayAdapter.CreateFromResource(Context, Resource.Array.report_no_light_reason, Resource.Layout.eel_spinner_item);
            arrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleListItemActivated1);
            report_no_light_reason.Adapter = arrayAdapter;
            // With a threshold of 100, typing brings up filtered suggestions only after 100
            // characters, so in practice the list works as a picker.
            report_no_light_reason.Threshold = 100;
        }

        public ListaSuministro GetSupply() => supply;
        public void SetSupplyNumber()
        {
            // Shows the supply number with an empty second value.
            principalSupplyComponent.SetCustomSupply(supplyNumber, "");
        }

        public string GetOrigin()
        {
            return origin;
        }

        public string GetStatus()
        {
            return Resources.GetString(Resource.String.status_code_report_no_light);
        }

        public string GetCodeByReport()
        {
            return reasonCodeReport;
        }

        public string[] GetReasonsTexts() => Resources.GetStringArray(Resource.Array.report_no_light_reason);
        /// <summary>
        /// Returns the field's current text, which may have been typed rather than picked. The
        /// presenter accepts it only if it exactly matches one of the reason entries.
        /// </summary>
        public string GetReasonSelected() => report_no_light_reason.Text;

        /// <summary>
        /// Must run parallel to the reason texts: entry i is the code for reason i.
        /// </summary>
        public string[] GetReasonsCodeTexts() => ReportNoLightConstants.Request.SUB_REASON_ARRAY;

        public string GetObservation() => report_no_light_input_observation.Text;

        public string GetReference() => report_no_light_input_reference.Text;

        public string GetName() => clientName;
        public string GetLastName() => clientLastName;
        public string GetPhone() => clientPhone;
        public string GetUserID() => clientID;

        /// <summary>
        /// Builds and shows the info dialog only in private mode; its callback dismisses it.
        /// </summary>
        private void ShowInfoDialog()
        {
            if (!isPublic)
            {
                infoDialog = new GenericModalDialog(Resources.GetString(Resource.String.report_no_light_finish_code), Resources.GetString(Resource.String.report_no_light_finish_title), () =>
                {
                    infoDialog.Dismiss();
                });
                infoDialog.Show(Activity.SupportFragmentManager, TAG);
            }
        }
        /// <summary>
        /// The presenter calls these after each value change.
        /// </summary>
        public void EnableSubmitButton() => report_no_light_send_submit_button.Enabled = true;
        public void DisableSubmitButton() => report_no_light_send_submit_button.Enabled = false;

        public void ShowErrorService()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Switches the view state to success, then builds the finish panel with a title, two text
        /// lines and an exit button, passing the public flag to Show.
        /// </summary>
        public void ShowFinishProcess(string title, string firsMessage, string secondMessage)
        {
            viewStateComponent.ShowSuccessState();
            finishProcess.SetTitle(title)
                .AddText(firsMessage, false)
                .AddText(secondMessage, false)
                .AddExitButton()
                .Show(isPublic);
        }

        /// <summary>
        /// Reached through the presenter's ShowSslExceptionAlert.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
