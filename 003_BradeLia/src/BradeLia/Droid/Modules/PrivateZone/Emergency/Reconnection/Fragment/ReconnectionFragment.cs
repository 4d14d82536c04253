/*
 * Runs the reconnection request screen and acts as the view side of ReconnectionPresenter. On view
 * creation it fills the static texts and the fee values, loads the request types and then asks the
 * presenter, through the view-state component, to check the principal supply. The presenter
 * replies by calling ShowReconnectionData, ShowError, ShowServiceOtherCode or
 * NavigateToFinishProcess. The user fills in a type, a date and a comment; the send button becomes
 * enabled only when all three hold text. Pressing it turns the type into a numeric subtype and
 * passes the subtype and the comment to the presenter.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Values;
using Data.services.Management;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.IView;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.DatePicker;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Globalization;
using static Android.App.DatePickerDialog;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.Fragment
{
    public class ReconnectionFragment : BaseFragment, IReconnectionView, IMaterialPickerOnPositiveButtonClickListener
    {
        /// <summary>
        /// The presenter is created in OnViewCreated and holds this fragment only through a weak
        /// reference. It must exist before any click handler or VerifySupply runs.
        /// </summary>
        private ReconnectionPresenter presenter;
        private CustomToolbar customToolbar;
        private AppCompatButton reconnection_send_button;
        private TextView reconnectionInfo;
        private TextView normalReconnectionDescription;
        private TextView urgentReconnectionDescription;
        private PrincipalSupplyComponent principalSupplyComponent;
        private TextView normalMonophasicValue;
        private TextView normalBiphasicValue;
        private TextView normalTrihasicValue;
        private TextView urgentMonophasicValue;
        private TextView urgentBiphasicValue;
        private TextView urgentTriphasicValue;
        private AutoCompleteTextView reconnectionTypeDropdown;
        private EditText reconnection_date;
        private EditText commentTextView;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;
        MaterialDatePicker datePicker;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_private_emergency_reconnection;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customTextView);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupply);
            reconnection_send_button = view.FindViewById<AppCompatButton>(Resource.Id.reconnection_send_button);
            reconnectionInfo = view.FindViewById<TextView>(Resource.Id.reconnectionInfo);
            normalReconnectionDescription = view.FindViewById<TextView>(Resource.Id.normalReconnectionDescription);
            reconnection_date = view.FindViewById<EditText>(Resource.Id.reconnection_date);
            reconnectionTypeDropdown = view.FindViewById<AutoCompleteTextView>(Resource.Id.reconnection_type_dropdown);
            commentTextView = view.FindViewById<EditText>(Resource.Id.comment_text_view);
            normalMonophasicValue = view.FindViewById<TextView>(Resource.Id.normalMonophasicValue);
            normalBiphasicValue = view.FindViewById<TextView>(Resource.Id.normalBiphasicValue);
            normalTrihasicValue = view.FindViewById<TextView>(Resource.Id.normalTrihasicValue);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.reconnection_final);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // These resource strings hold HTML markup, so they are set as formatted text rather
            // than plain text.
            reconnectionInfo.TextFormatted = Utils.TextUtils.HtmlText(Resources.GetString(Resource.String.reconnection_info));
            normalReconnectionDescription.TextFormatted = Utils.TextUtils.HtmlText(Resources.GetString(Resource.String.normal_reconnection_description));

            SetNavController(view);
            ShowBottomNav(false);

            presenter = new ReconnectionPresenter(this);
            SetTitle();
            SetFieldEvents();
            SetReconnectionRates();
            principalSupplyComponent.ShowSupplyInfo();
            LoadReconnectionTypes();
            // The supply check runs inside ExecuteMethod. The presenter's callback then switches
            // the component to its success or fail state, which reveals either the form or an
            // error.
            viewStateComponent.ExecuteMethod(() => {
                presenter.VerifySupply();
            });
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.title_emergency_reconnection));
        }

        /// <summary>
        /// The list has a single entry, the invoice_payment label. A threshold of 100 means typed
        /// text filters suggestions only after 100 characters, so the list in effect acts as a
        /// fixed choice.
        /// </summary>
        private void LoadReconnectionTypes()
        {
            var values = new List<string>();
            values.Add(GetString(Resource.String.invoice_payment));

            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.simple_spinner_item, values);
            reconnectionTypeDropdown.Adapter = adapter;
            reconnectionTypeDropdown.Threshold = 100;
        }

        private void SetFieldEvents()
        {
            // Sending goes through ExecuteMethod, the same way the initial supply check does.
            reconnection_send_button.Click += (c, e) => viewStateComponent.ExecuteMethod(RequestReconnection);
            reconnection_date.Click += (sender, e) => {
                DateTime calendarDateSelected = DateTime.Today;

                // DatePickerDialog takes a zero-based month, hence Month - 1. For example, if
                // today is in March (month 3), the dialog receives 2. The dialog opens on today's
                // date.
                Android.App.DatePickerDialog dateSelect = new Android.App.DatePickerDialog(Context, Resource.Style.MyTheme, OnDateSet, calendarDateSelected.Year, calendarDateSelected.Month - 1, calendarDateSelected.Day);

                // Both limits are milliseconds since the Unix epoch. If the current year is Y,
                // MinDate is 1 January of Y-3. MaxDate is today's midnight plus 86,400,000 ms,
                // which is the start of tomorrow, so today can still be chosen.
                dateSelect.DatePicker.MinDate = (long)(new DateTime(DateTime.Now.Year - 3, 1, 1) - new DateTime(1970, 1, 1)).TotalMilliseconds;
                dateSelect.DatePicker.MaxDate = (long)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalMilliseconds + (86400 * 1000);

                dateSelect.Show();
            };

            // Any edit to any of the three fields recomputes whether the send button is enabled.
            reconnectionTypeDropdown.TextChanged += (c, e) => SetStatusButton();
            reconnection_date.TextChanged += (c, e) => SetStatusButton();
            commentTextView.TextChanged += (c, e) => SetStatusButton();
        }

        /// <summary>
        /// The subtype is 1 when the dropdown text matches the invoice_payment label exactly and 2
        /// otherwise. Since the list has only that one entry, picking it always gives 1. The
        /// presenter sends this number as SolicitudSubTipo.
        /// </summary>
        public void RequestReconnection()
        {
            int subType = 0;
            if(reconnectionTypeDropdown.Text == GetString(Resource.String.invoice_payment))
            {
                subType = 1;
            }
            else
            {
                subType = 2;
            }
            // Only the subtype and the comment reach the presenter; the comment becomes the
            // request's reference point. The date field is used only to enable or disable the send
            // button.
            presenter.ReconnectionPayment(subType, commentTextView.Text);
        }

        public void OnPositiveButtonClick(Java.Lang.Object p0)
        {
            // Parses the Material picker's header text with the current culture and rewrites the
            // date as dd/MM/yyyy using pt-BR formatting.
            CultureInfo cultureInfo = new CultureInfo("pt-BR");
            DateTime headerDate = Convert.ToDateTime(datePicker.HeaderText);
            reconnection_date.Text = headerDate.ToString("dd/MM/yyyy", cultureInfo);
        }

        public void OnDateSet(object sender, DateSetEventArgs e)
        {
            // The format gives a two-digit day and month. For example, the fifth of March becomes
            // 05/03 followed by the four-digit year. Setting the text also fires TextChanged,
            // which re-runs SetStatusButton.
            reconnection_date.Text = e.Date.ToString("dd/MM/yyyy");
        }

        private void SetStatusButton()
        {
            // Whitespace-only input counts as filled, because only null or empty strings are
            // rejected.
            reconnection_send_button.Enabled = !string.IsNullOrEmpty(reconnectionTypeDropdown.Text) &&
                                        !string.IsNullOrEmpty(commentTextView.Text) &&
                                        !string.IsNullOrEmpty(reconnection_date.Text);
        }

        private void SetReconnectionRates()
        {
            // The leading space separates each value from its label in the layout. The amounts
            // come from constants and are shown in currency format.
            normalMonophasicValue.Text = " " + CurrencyUtils.FormattedCurrency(global::Common.Values.ConstantsTextBR_RIO.reconnection_rate_normal_monophasic);
            normalBiphasicValue.Text = " " + CurrencyUtils.FormattedCurrency(global::Common.Values.ConstantsTextBR_RIO.reconnection_rate_normal_biphasic);
            normalTrihasicValue.Text = " " + CurrencyUtils.FormattedCurrency(global::Common.Values.ConstantsTextBR_RIO.reconnection_rate_normal_triphasic);
        }

        /// <summary>
        /// This method is called either from the initial supply check or after the request is sent.
        /// The first branch adds the protocol text with the case number and an exit button. The
        /// channeling-done branch offers an "understood" button that goes to the reconnection
        /// summary. Any other code, such as BlankField, gets only a title, a body and an exit
        /// button.
        /// </summary>
        public void NavigateToFinishProcess(ReconnectionConfig config)
        {
            viewStateComponent.ShowSuccessState();

            if (config.statusCode == (int)Status.NormalReconnectProtInfoPayment)
            {
                finishProcessComponent
                    .SetTitle(config.title)
                    .AddText(config.body, false)
                    .AddText(config.protocol, true)
                    .AddExitButton()
                    .Show(false);
            } else if (config.statusCode == (int)Status.NormalReconnectChannelingDone)
            {
                finishProcessComponent
                    .SetTitle(config.title)
                    .AddText(config.body, false)
                    .AddPrimaryButton(Resources.GetString(Resource.String.understood), NavigateToResume)
                    .Show(false);
            }
            else
            {
                finishProcessComponent
                    .SetTitle(config.title)
                    .AddText(config.body, false)
                    .AddExitButton()
                    .Show(false);
            }
        }

        private void NavigateToResume()
        {
            Navigate(Resource.Id.reconnectionResume)
                .SetAnimation(Utils.NavigationAnims.AnimType.DEFAULT)
                .Execute();
        }

        /// <summary>
        /// The back button is turned on before the fail state is shown, so the user can leave the
        /// error screen.
        /// </summary>
        public void ShowError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }

        public void ShowReconnectionData()
        {
            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// Used when the server succeeds but returns some other value. The user gets the fixed
        /// in-progress title and body plus a button to the summary, with no case number.
        /// </summary>
        public void ShowServiceOtherCode() {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                .SetTitle(Resources.GetString(Resource.String.reconnection_in_progress_title))
                .AddText(Resources.GetString(Resource.String.reconnection_in_progress_body), false)
                .AddPrimaryButton(Resources.GetString(Resource.String.understood), NavigateToResume)
                .Show(false);
        }

        public void NavigateToSslAlert()
        {
            // Passes a fixed -1 code to the base class's SSL navigation.
            NavigateToSslException(-1);
        }
    }
}
