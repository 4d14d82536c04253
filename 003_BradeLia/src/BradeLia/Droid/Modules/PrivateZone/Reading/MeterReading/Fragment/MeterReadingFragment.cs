/*
 * Collects one to three meter readings for the customer's rate, checks each field as it changes,
 * and submits them through MeterReadingPresenter. OnViewCreated builds a map from each input
 * layout to its caption, creates the presenter, loads the principal supply and then sets the rate.
 * The rate setter shows and labels the inputs that rate needs and drops the rest from the map.
 * That map is shared state: error counting and GetReadings see only its remaining keys. Next
 * parses the first field for the presenter's range check, which either opens a warning dialog or
 * starts the send; the presenter answers through the IMeterReadingView methods here.
 */
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Widget;

using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.TextImageComponent;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;


using BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.IView;
using BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Presenter;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

using Google.Android.Material.TextField;

using Java.Lang;

namespace BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Fragment
{
    public class MeterReadingFragment : BaseFragment, IMeterReadingView
    {
        private MeterReadingPresenter presenter;

        private CustomToolbar customtoolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private BradeLia.Droid.Modules.Commons.FinishProcess.FinishProcess finishProcess;
        private TextImageComponent textImageComponent;
        private TextInputLayout meterReadingReport1Layout;
        private TextInputLayout meterReadingReport2Layout;
        private TextInputLayout meterReadingReport3Layout;
        private TextView meterReadingReport1SubText;
        private TextView meterReadingReport2SubText;
        private TextView meterReadingReport3SubText;
        private AppCompatButton meterReadingNextButton;

        /// <summary>
        /// Keys are the inputs that count for the current rate. EnableInputs removes the unused
        /// ones for the fragment's lifetime, so a later rate change cannot bring a removed input
        /// back into the map.
        /// </summary>
        private Dictionary<TextInputLayout, TextView> meterReadingReportList;

        private Rate currentRate;

        // ** DEVELOP Aqui eu sete o valor da taxa do cliente e chamo o "EnableInputs" para habilitar os campos com os dados requeridos
        public Rate CurrentRate
        {
            get => currentRate;
            // Assigning the rate reconfigures the inputs at once, so the map built by
            // AttachLayouts must exist before the first assignment.
            set {
                currentRate = value;
                EnableInputs();
            }
        }
        public override int ProvideLayoutId() => Resource.Layout.fragment_meter_reading;

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principal_supply_component);
            
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcess = view.FindViewById<BradeLia.Droid.Modules.Commons.FinishProcess.FinishProcess>(Resource.Id.finishProcess);

            meterReadingReport1Layout = view.FindViewById<TextInputLayout>(Resource.Id.meterReadingReport1Layout);
            meterReadingReport2Layout = view.FindViewById<TextInputLayout>(Resource.Id.meterReadingReport2Layout);
            meterReadingReport3Layout = view.FindViewById<TextInputLayout>(Resource.Id.meterReadingReport3Layout);

            meterReadingReport1SubText = view.FindViewById<TextView>(Resource.Id.meterReadingReport1SubText);
            meterReadingReport2SubText = view.FindViewById<TextView>(Resource.Id.meterReadingReport2SubText);
            meterReadingReport3SubText = view.FindViewById<TextView>(Resource.Id.meterReadingReport3SubText);

            meterReadingNextButton = view.FindViewById<AppCompatButton>(Resource.Id.meterReadingNextButton);
            textImageComponent = view.FindViewById<TextImageComponent>(Resource.Id.tic);
        }

        /// <summary>
        /// Order matters here. AttachLayouts must run before SetCurrentRate because the rate setter
        /// reads and trims the map. SetPresenter must run before any input changes, because the
        /// text handlers call the presenter when they fire.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            principalSupplyComponent.ShowSupplyInfo();

            SetTitleToolbar();
            SetFieldsEvents();
            AttachLayouts();

            SetNavController(view);
            SetPresenter();
            SetInfoComponent();

            presenter.GetSupplyPrincipal();
            ShowBottomNav(false);

            SetCurrentRate();
        }



        private void SetFieldsEvents()
        {
            //zona privada & atendimento & informação tic
            textImageComponent.Click += (c, e) => { Navigate(Resource.Id.action_nav_meterreading_to_nav_meter_reading_help).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute(); };

            // Each text change rechecks only its own field; the presenter answers through
            // SetInputErrors, which also refreshes the Next button.
            meterReadingReport1Layout.EditText.TextChanged += (c, e) => { presenter.CheckInput(meterReadingReport1Layout); };

            meterReadingReport2Layout.EditText.TextChanged += (c, e) => { presenter.CheckInput(meterReadingReport2Layout); };

            meterReadingReport3Layout.EditText.TextChanged += (c, e) => { presenter.CheckInput(meterReadingReport3Layout); };

            // Only the first field is parsed and range-checked here; all remaining readings are
            // read later by GetReadings when the request body is built.
            meterReadingNextButton.Click += (c, e) => {
                presenter.CheckReading(int.Parse(meterReadingReport1Layout.EditText.Text));
            };
        }

        private void SetTitleToolbar()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.meter_reading));
        }

        private void SetPresenter()
        {
            presenter = new MeterReadingPresenter(this);
        }

        /// <summary>
        /// The rate is always set to URBANA here, so only the first input stays in the map and the
        /// other two are removed.
        /// </summary>
        private void SetCurrentRate()
        {
            CurrentRate = Rate.URBANA;
        }

        private void SetInfoComponent()
        {
            textImageComponent.SetContent(Resources.GetString(Resource.String.modulo_reading_privatearea_introduce_reading_header_first_sub_title), Resource.Drawable.ic_light_bulb).SetAction(NavigateToMeterReadingHelp);

        }

        private void AttachLayouts()
        {
                meterReadingReportList = new Dictionary<TextInputLayout, TextView>()
            {
                { meterReadingReport1Layout, meterReadingReport1SubText },
                { meterReadingReport2Layout, meterReadingReport2SubText },
                { meterReadingReport3Layout, meterReadingReport3SubText }
            };
        }

        /// <summary>
        /// Example for DISTRIBUIDA: inputs 1 and 2 get the consumption and injected captions, and
        /// input 3 leaves the map, so GetReadings returns two values. A rate outside the three
        /// cases changes nothing and keeps all three keys.
        /// </summary>
        private void EnableInputs()
        {
            switch(currentRate) {
                case Rate.BLANCA:
                    ConfigureInput(meterReadingReport1Layout, Resource.String.modulo_reading_privatearea_introduce_reading_tag_meterread_3); //Leitura Medidor Ponta
                    ConfigureInput(meterReadingReport2Layout, Resource.String.modulo_reading_privatearea_introduce_reading_tag_meterread_2); //Leitura Medidor Fora de Ponta
                    ConfigureInput(meterReadingReport3Layout, Resource.String.modulo_reading_privatearea_introduce_reading_tag_meterread_4); //Leitura Medidor Intermediario
                    break;

                case Rate.DISTRIBUIDA:
                    ConfigureInput(meterReadingReport1Layout, Resource.String.modulo_reading_privatearea_introduce_reading_tag_meterread_0); //Leitura Medidor Consumo
                    ConfigureInput(meterReadingReport2Layout, Resource.String.modulo_reading_privatearea_introduce_reading_tag_meterread_1); //Leitura Medidor Injetado
                    meterReadingReportList.Remove(meterReadingReport3Layout);
                    break;

                case Rate.URBANA:
                    ConfigureInput(meterReadingReport1Layout, Resource.String.modulo_reading_privatearea_introduce_reading_tag_meterread_0); //Leitura Medidor Consumo
                    meterReadingReportList.Remove(meterReadingReport2Layout);
                    meterReadingReportList.Remove(meterReadingReport3Layout);
                    break;
            }
        }

        /// <summary>
        /// Makes the layout and its mapped caption visible and sets the caption text from the
        /// string resource; the layout must still be a key in the map.
        /// </summary>
        private void ConfigureInput(TextInputLayout editText, int hint)
        {
            editText.Visibility = Android.Views.ViewStates.Visible;
            meterReadingReportList[editText].Visibility = Android.Views.ViewStates.Visible;
            meterReadingReportList[editText].Text = GetString(hint);
        }

        /// <summary>
        /// The StatusInputs value is cast to int and used as a string resource id for the error
        /// text, so each member other than ALL_OK must equal a string resource. ALL_OK only turns
        /// the error off.
        /// </summary>
        public void SetInputErrors(TextInputLayout editText, StatusInputs statusInput)
        {
            editText.ErrorEnabled = statusInput != StatusInputs.ALL_OK ? true : false;
            if(editText.ErrorEnabled) {
                editText.Error = Resources.GetString((int)statusInput);
            }

            OnOffNextButton();
        }

        private void OnOffNextButton()
        {
            // The button is enabled only when the presenter counts zero problems among the mapped
            // inputs; an empty field counts as a problem even if it never showed an error.
            meterReadingNextButton.Enabled = presenter.CountErrors(meterReadingReportList.Keys.ToList()).Equals(0);
        }

        /// <summary>
        /// The message text comes from the ConsumptionsMessages value used as a resource id.
        /// ExecViewState is handed to the dialog as its action, so the dialog can still start the
        /// send.
        /// </summary>
        public void ShowDialog(ConsumptionsMessages msg)
        {
            var helpTitle = Resources.GetString(Resource.String.modulo_reading_privatearea_introduce_reading_two_buttons_continue);
            var helpDescription = Resources.GetString(Resource.String.modulo_reading_privatearea_introduce_reading_two_buttons_back);

            GenericModalDialog genericModalDialog = new GenericModalDialog(Resources.GetString((int)msg), helpTitle, ExecViewState, helpDescription);
            genericModalDialog.Show(Activity.SupportFragmentManager, "");
        }

        public Rate GetCurrentRate() => currentRate;

        /// <summary>
        /// Returns one text per remaining key in enumeration order. GetBody reads these by index,
        /// taking index 0 as input 1, 1 as input 2 and 2 as input 3.
        /// </summary>
        public List<string> GetReadings()
        {
            List<string> readings = new List<string>();
            foreach(TextInputLayout textInput in meterReadingReportList.Keys) {
                readings.Add(textInput.EditText.Text);
            }
            return readings;
        }

        public void Success()
        {
            viewStateComponent.ShowSuccessState();
        }

        public void Error()
        {
            viewStateComponent.ShowFailState();
        }

        public void ShowFinishProcess(string title, string description, string protocol, string status)
        {
            Success();
            finishProcess.SetTitle(title)
                .AddText(description, false)
                .AddText(protocol, false)
                .AddExitButton();

            // These status strings match the ones the presenter's SetFinishProcess sends; any
            // other value sets no icon.
            switch(status) {
                case "SUCCESS_STATUS":
                    finishProcess.SetSuccessIcon();
                    break;               
                case "INFO_STATUS_METER_READING":
                    finishProcess.SetInfolIcon();
                    break;
            }

            finishProcess.Show(false);
        }

        public void GotoResume()
        {
            Navigate(Resource.Id.action_nav_meterReading_to_nav_privatearea).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        public void ExecViewState()
        {
            // Hands the presenter's SendReading to the view-state component to run; SendReading
            // reports back through Success, Error or ShowFinishProcess.
            viewStateComponent.ExecuteMethod(presenter.SendReading);
        }

        private void NavigateToMeterReadingHelp()
        {
            Navigate(Resource.Id.action_nav_meterreading_to_nav_meter_reading_help).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        /// <summary>
        /// Called by the presenter's ShowSslExceptionAlert when the SSL check flags a response.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
