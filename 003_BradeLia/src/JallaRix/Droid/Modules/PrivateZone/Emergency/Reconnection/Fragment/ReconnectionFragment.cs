/*
 * Presents the reconnection request form and shows the outcome the presenter reports back through
 * IReconnectionView. OnViewCreated builds the presenter with this fragment as its view, fills the
 * static texts, the fixed rates and the single reconnection type, then runs presenter.VerifySupply
 * through the view-state component. Typing into the type, date or comment field re-evaluates
 * whether the send button is enabled. Pressing it maps the chosen type to a numeric sub-type and
 * hands it, with the comment, to ReconnectionPayment. The presenter answers with
 * NavigateToFinishProcess, ShowServiceOtherCode or ShowError.
 */
using AndroidX.AppCompat.Widget;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.IView;
using JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.Presenter;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.DatePicker;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using ICharSequence = Java.Lang.ICharSequence;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.Fragment
{
    public class ReconnectionFragment : BaseFragment, IReconnectionView, IMaterialPickerOnPositiveButtonClickListener
    {
        private ReconnectionPresenter presenter;

        private AppCompatButton reconnection_send_button;
        private TextView reconnectionInfo;
        private TextView normalReconnectionDescription;
        private TextView normalMonophasicValue;
        private TextView normalBiphasicValue;
        private TextView normalTrihasicValue;
        private AutoCompleteTextView reconnectionTypeDropdown;
        private EditText reconnection_date;
        private EditText commentTextView;
        private CustomToolbar customToolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;

        MaterialDatePicker datePicker;
        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_reconnection;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.ct_emergency_reconnection);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.psc_emergency_reconnection);

            reconnection_send_button = view.FindViewById<AppCompatButton>(Resource.Id.reconnection_send_button);
            reconnectionInfo = view.FindViewById<TextView>(Resource.Id.reconnection_info);
            normalReconnectionDescription = view.FindViewById<TextView>(Resource.Id.normal_reconnection_description);
            reconnection_date = view.FindViewById<EditText>(Resource.Id.reconnection_date);
            reconnectionTypeDropdown = view.FindViewById<AutoCompleteTextView>(Resource.Id.reconnection_type_dropdown);
            commentTextView = view.FindViewById<EditText>(Resource.Id.comment);

            normalMonophasicValue = view.FindViewById<TextView>(Resource.Id.normal_monophasic_value);
            normalBiphasicValue = view.FindViewById<TextView>(Resource.Id.normal_biphasic_value);
            normalTrihasicValue = view.FindViewById<TextView>(Resource.Id.normal_trihasic_value);

            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.view_state_component);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finish_process);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            reconnectionInfo.TextFormatted = TextUtils.HtmlText(Resources.GetString(Resource.String.reconnection_info_title));
            normalReconnectionDescription.TextFormatted = TextUtils.HtmlText(Resources.GetString(Resource.String.normal_reconnection_title));

            SetNavController(view);
            ShowBottomNav(false);
            // Created before SetFieldEvents and the ExecuteMethod call below, because both reach
            // the presenter. The presenter holds this fragment only through a weak reference.
            presenter = new ReconnectionPresenter(this);
            SetTitle();
            SetFieldEvents();
            SetReconnectionRates();
            principalSupplyComponent.ShowSupplyInfo();
            LoadReconnectionTypes();
            // The presenter ends this check by calling ShowReconnectionData,
            // NavigateToFinishProcess or ShowError.
            viewStateComponent.ExecuteMethod((presenter.VerifySupply));
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.emergency_room_title));
        }

        private void LoadReconnectionTypes()
        {
            List<string> list = new List<string>();
            list.Add(GetString(Resource.String.normal_reconnection));
            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.dropdown_simple_item, list);
            reconnectionTypeDropdown.Adapter = adapter;
            // Suggestions are filtered only after 100 typed characters.
            reconnectionTypeDropdown.Threshold = 100;
        }

        private void SetFieldEvents()
        {
            reconnection_send_button.Click += (sender, e) =>
            {
                viewStateComponent.ExecuteMethod(RequestReconnection);
            };

            reconnection_date.Click += delegate (object sender, EventArgs e)
            {
                DateTime now = DateTime.Today;
                // DatePickerDialog counts months from zero, hence Month - 1, so the dialog opens
                // on today.
                DatePickerDialog dateDialog = new DatePickerDialog(this.Context, Resource.Style.DatePickerTheme, OnDateSet, now.Year, now.Month - 1, now.Day);
                dateDialog.DatePicker.MinDate = (long)(DateTime.Now.Date - new DateTime(DateTime.Now.Year - 3, 1, 1)).TotalMilliseconds;
                // Today's date in milliseconds from the Unix epoch, plus 86,400,000 ms, which is
                // exactly one more day.
                dateDialog.DatePicker.MaxDate = ((long)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalMilliseconds) + 86400000;
                dateDialog.Show();
            };

            reconnectionTypeDropdown.TextChanged += (sender, e) =>
            {
                SetStatusButton();
            };

            reconnection_date.TextChanged += (sender, e) =>
            {
                SetStatusButton();
            };

            commentTextView.TextChanged += (sender, e) =>
           {
               SetStatusButton();
           };
        }

        public void RequestReconnection()
        {
            var id = 0;
            // Compares the visible text with the only listed type. Choosing that type gives
            // sub-type 1, and any other text typed into the field gives 2.
            if (reconnectionTypeDropdown.Text == GetString(Resource.String.normal_reconnection))
            {
                id = 1;//SOLICITUD_NORMAL
            }
            else
            {
                id = 2;
            }

            // The comment text becomes the request's reference point.
            presenter.ReconnectionPayment(id, commentTextView.Text);
        }

        /// <summary>
        /// MaterialDatePicker callback. It parses the picker's header text with the current culture
        /// and writes it back as dd/MM/yyyy using pt-BR.
        /// </summary>
        public void OnPositiveButtonClick(Java.Lang.Object selection)
        {
            var culture = new CultureInfo("pt-BR");
            var dataFormatada = Convert.ToDateTime(datePicker.HeaderText);
            reconnection_date.Text = dataFormatada.ToString("dd/MM/yyyy", culture);
        }

        /// <summary>
        /// Callback of the DatePickerDialog opened from the date field. Writing Text raises
        /// TextChanged, which reruns the send-button check.
        /// </summary>
        public void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            reconnection_date.Text = e.Date.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Enabled only when the type, comment and date are all non-empty; clearing any one of them
        /// disables sending again.
        /// </summary>
        private void SetStatusButton()
        {
            reconnection_send_button.Enabled = !(string.IsNullOrEmpty(reconnectionTypeDropdown.Text) || string.IsNullOrEmpty(commentTextView.Text) || string.IsNullOrEmpty(reconnection_date.Text));
        }

        private void SetReconnectionRates()
        {
            // Fixed values that no service provides, each prefixed with a space.
            normalMonophasicValue.Text = " " + CurrencyUtils.FormattedCurrency("10.18");
            normalBiphasicValue.Text = " " + CurrencyUtils.FormattedCurrency("14.03");
            normalTrihasicValue.Text = " " + CurrencyUtils.FormattedCurrency("42.12");
        }

        /// <summary>
        /// Branches on the codes the presenter builds configs for. 56 adds the case-number line in
        /// bold with an exit button, and 66 offers a button back to the resume screen. Any other
        /// code, such as 15, shows the title and body with an exit button.
        /// </summary>
        public void NavigateToFinishProcess(ReconnectionConfig config)
        {   
            viewStateComponent.ShowSuccessState();
            if (config.statusCode == 56)
            {
                finishProcessComponent.SetTitle(config.title)
                                      .AddText(config.body)
                                      .AddText(config.protocol, isBoldText: true)
                                      .AddExitButton()
                                      .Show();
            }
            else if (config.statusCode == 66)
            {
                finishProcessComponent.SetTitle(config.title)
                                      .AddText(config.body)
                                      .AddPrimaryButton(Resources.GetString(Resource.String.contract_return_button), NavigateToResume)
                                      .Show();
            }
            else
            {
                finishProcessComponent.SetTitle(config.title)
                                      .AddText(config.body)
                                      .AddExitButton()
                                      .Show();
            }
        }

        private void NavigateToResume()
        {
            Navigate(Resource.Id.action_to_emergencyResumeFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .Execute();
        }

        /// <summary>
        /// Re-enables the back button before showing the failure state.
        /// </summary>
        public void ShowError()
        {
            viewStateComponent.ActivateBackButton()
                .ShowFailState();
        }

        public void ShowReconnectionData()
        {
            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// Used for a -200 reply. It switches to the success state, then opens the finish-process
        /// panel with the generic failure texts and a button back to the resume screen.
        /// </summary>
        public void ShowServiceOtherCode()
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.reconnection_protocol_failure_generic_error))
                                      .AddText(Resources.GetString(Resource.String.reconnection_protocol_failure_generic_error_message))
                                      .AddPrimaryButton(Resources.GetString(Resource.String.contract_return_button), NavigateToResume)
                                      .Show();
        }
    }
}
