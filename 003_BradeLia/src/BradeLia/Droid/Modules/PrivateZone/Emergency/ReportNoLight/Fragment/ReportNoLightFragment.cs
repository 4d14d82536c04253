/*
 * Screen for reporting a power outage. It reads its arguments, fills a reason dropdown from a
 * string array and sends every field change to the presenter, which decides whether the submit
 * button is enabled. When the form is sent, the presenter reads it back through the getters here
 * and answers with ShowFinishProcess or ShowErrorService. The origin value
 * "PUBLIC_REPORT_NO_LIGHT" turns on public mode: the supply arrives as JSON in the arguments and
 * its number is shown. In any other case the presenter takes the supply and profile data from
 * local storage.
 */
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Constants;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.ReportNoLight.IView;
using BradeLia.Droid.Modules.PrivateZone.Emergency.ReportNoLight.Presenter;
using System;
using System.Text;
using Android.OS;
using Android.Content;
using BradeLia.Droid.Modules.Commons.Supply;
using BradeLia.Droid.Modules.Utils;
using Data.models.Home;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.ReportNoLight.Fragment
{
    public class ReportNoLightFragment : BaseFragment, IReportNoLightView
    {
        public const string TAG = "ReportNoLightFragment";

        CustomToolbar customtoolbar;
        PrincipalSupplyComponent principalSupplyComponent;
        ViewStateComponent viewStateComponent;
        FinishProcess finishProcess;
        ReportNoLightPresenter presenter;

        AutoCompleteTextView report_no_light_reason;
        EditText report_no_light_input_observation;
        EditText report_no_light_input_reference;

        string origin;
        string supplyNumber;
        string clientID;
        string clientName;
        string clientLastName;
        string clientPhone;
        string reasonCodeReport;

        Button report_no_light_send_submit_button;

        GenericModalDialog infoDialog;

        ListaSuministro supply;
        bool isPublic;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.report_no_light_layout;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.report_no_light_customtoolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.report_no_light_supply_component);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.report_no_light_view_state_component);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.report_no_light_finish_process);

            report_no_light_reason = view.FindViewById<AutoCompleteTextView>(Resource.Id.report_no_light_reason);
            report_no_light_input_observation = view.FindViewById<EditText>(Resource.Id.report_no_light_input_observation);
            report_no_light_input_reference = view.FindViewById<EditText>(Resource.Id.report_no_light_input_reference);

            report_no_light_send_submit_button = view.FindViewById<Button>(Resource.Id.report_no_light_send_submit_button);

            // Loaded once here. GetCodeByReport returns it, and the public report sends it as the
            // request type.
            reasonCodeReport = Resources.GetString(Resource.String.report_no_light_reason_code);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter is created before the views are found and the arguments are read, so
            // any presenter call made before GetExtras sees null fields.
            presenter = new ReportNoLightPresenter(this);
            SetNavController(view);
            presenter.SetTypeView();
            FindViews(view);
            ShowBottomNav(false);

            GetExtras();
            SetTexts();
            SetFieldsEvents();
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
            // Only an exact match turns on public mode. A missing ORIGIN argument or any other
            // value leaves the screen in private mode.
            isPublic = origin == "PUBLIC_REPORT_NO_LIGHT";
            if (isPublic)
            {
                // Public mode expects SUPPLY_OBJ to hold a serialized ListaSuministro.
                // supplyNumber, supply and clientID are set only in this branch, so they stay null
                // in private mode.
                supply = JsonConvert.DeserializeObject<ListaSuministro>(Arguments?.GetString("SUPPLY_OBJ") ?? string.Empty);
                supplyNumber = supply.CodigoSuministro;
                clientID = Arguments?.GetString("CLIENT_ID");
            }
            // Name, last name and phone are read in both modes and go straight into the report
            // body.
            clientName = Arguments?.GetString("NAME");
            clientLastName = Arguments?.GetString("LASTNAME");
            clientPhone = Arguments?.GetString("PHONE");
        }

        private void SetFieldsEvents()
        {
            // Every edit re-runs the presenter's enable rule, so the button state always reflects
            // the current fields.
            report_no_light_reason.ItemSelected += (sender, e) => {
                presenter.ValuesHaveChanged();
            };
            report_no_light_input_observation.TextChanged += (sender, e) => {
                presenter.ValuesHaveChanged();
            };
            report_no_light_input_reference.TextChanged += (sender, e) =>
            {
                presenter.ValuesHaveChanged();
            };
            report_no_light_send_submit_button.Click += (sender, e) => {
                // The send goes through the view state component, which receives SendReport as the
                // delegate to run.
                viewStateComponent.ExecuteMethod(presenter.SendReport);
            };
        }

        private void SetTexts()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.report_no_light));

            if (isPublic)
            {
                SetSupplyNumber();
            }

            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(
                    Context, Resource.Array.report_no_light_reasons, Resource.Layout.support_simple_spinner_dropdown_item);

            // Dropdown rows use the platform's simple spinner item layout, while the closed field
            // uses the support layout given above.
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            report_no_light_reason.Adapter = adapter;
            // A threshold of 100 characters keeps typing from triggering filtered suggestions. In
            // practice the user picks a reason from the full list.
            report_no_light_reason.Threshold = 100;
        }

        public ListaSuministro GetSupply()
        {
            return supply;
        }

        public void SetSupplyNumber()
        {
            principalSupplyComponent.SetCustomSupply(supplyNumber, "");
        }

        public string GetOrigin()
        {
            return origin;
        }

        public string GetStatus()
        {
            return Resources.GetString(Resource.String.report_no_light_proccess_status);
        }

        public string GetCodeByReport()
        {
            return reasonCodeReport;
        }

        /// <summary>
        /// Same resource array as the adapter. The presenter finds the selected text here and uses
        /// its index to pick the code.
        /// </summary>
        public string[] GetReasonsTexts()
        {
            return Resources.GetStringArray(Resource.Array.report_no_light_reasons);
        }

        public string GetReasonSelected()
        {
            // Returns the raw field text, so text that matches no entry in the reasons array maps
            // to no code and keeps the button disabled.
            return report_no_light_reason.Text;
        }

        /// <summary>
        /// Parallel to GetReasonsTexts: position i holds the code for reason text i.
        /// </summary>
        public string[] GetReasonsCodeTexts()
        {
            return ReportNoLightConstants.Request.SUB_REASON_ARRAY;
        }

        public string GetObservation()
        {
            return report_no_light_input_observation.Text;
        }

        public string GetReference()
        {
            return report_no_light_input_reference.Text;
        }

        public string GetName()
        {
            return clientName;
        }

        public string GetLastName()
        {
            return clientLastName;
        }

        public string GetPhone()
        {
            return clientPhone;
        }

        public string GetUserID()
        {
            return clientID;
        }

        /// <summary>
        /// Shown only in private mode. The dismiss callback captures the infoDialog field, so the
        /// field must be assigned before the button can be pressed.
        /// </summary>
        private void ShowInfoDialog()
        {
            if (!isPublic)
            {
                infoDialog = new GenericModalDialog(
                                    Resources.GetString(Resource.String.report_no_light_title_modal),
                                    Resources.GetString(Resource.String.active_close),
                                     () => { infoDialog.Dismiss(); }
                                );
                infoDialog.Show(Activity.SupportFragmentManager, TAG);
            }
        }

        public void EnableSubmitButton()
        {
            report_no_light_send_submit_button.Enabled = true;
        }

        public void DisableSubmitButton()
        {
            report_no_light_send_submit_button.Enabled = false;
        }

        public void ShowErrorService()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Switches the state component to success, then builds the finish panel with a title, two
        /// text lines and an exit button. isPublic is passed to Show.
        /// </summary>
        public void ShowFinishProcess(string title, string firsMessage, string secondMessage)
        {
            viewStateComponent
                .ShowSuccessState();

            finishProcess
                .SetTitle(title)
                .AddText(firsMessage)
                .AddText(secondMessage)
                .AddExitButton()
                .Show(isPublic);
        }

        /// <summary>
        /// Called by the presenter's ShowSslExceptionAlert and hands control to the base fragment's
        /// SSL navigation.
        /// </summary>
        public void NavigateToSslAlert()
        {        
            NavigateToSslException();
        }       
    }
}
