/*
 * Collects the name, last name and phone for a no-light report on one supply, then forwards them
 * to the map step. The ORIGIN argument makes the flow public or private. In the public flow, the
 * screen shows the supply number from its arguments, and its buttons lead to company or client
 * login. In the private flow, the fields are pre-filled from the stored session, and the buttons
 * lead to reconnection or second way. On start it shows a loading dialog, reads its arguments,
 * wires the field events and awaits the presenter's status check for the supply. The Show* methods
 * switch the view state and build a FinishProcess screen whose buttons lead to the next
 * navigation.
 */
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Autofac;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ReportNoLight.IView;
using BradeLia.Droid.Modules.PublicZone.ReportNoLight.Presenter;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.ValidationAndroid;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System.Linq;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;

using ModelsHome = Data.models.Home;
using Common.functions;

namespace BradeLia.Droid.Modules.PublicZone.ReportNoLight.Fragment
{
    public class ReportNoLightPersonalDataFragment : BaseFragment, IReportNoLightPersonalData
    {
        public const string TAG = "ReportNoLightPersonalDataFragment";

        private ReportNoLightPersonalDataPresenter presenter;
        private PrincipalSupplyComponent principalSupply;
        /// <summary>
        /// Deserialized from the SUPPLY_OBJ argument and serialized again when the form moves to
        /// the map step.
        /// </summary>
        private ModelsHome.ListaSuministro supply;

        private EditText reportNoLightNameEditText;
        private EditText reportNoLightLastNameEditText;
        private EditText reportNoLightPhoneEditText;

        private Button nextButton;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        /// <summary>
        /// Extras shared by the navigations from the result screens. In this file it only ever
        /// receives ORIGIN.
        /// </summary>
        private Bundle bundle;

        private CustomToolbar customtoolbar;
        private LoadingDialog loadingDialog;

        private string origin;
        private string supplyNumber;
        private string clientID;

        /// <summary>
        /// True only when ORIGIN is exactly PUBLIC_REPORT_NO_LIGHT. It selects the texts, whether
        /// fields are pre-filled, and which screens the buttons lead to.
        /// </summary>
        private bool isPublic;
        /// <summary>
        /// Set only in the public flow. In the private flow it stays false.
        /// </summary>
        private bool isCompany;

        private GenericModalDialog infoDialog;
        private GenericModalDialog genericModalDialog;

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            principalSupply = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupply);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);

            reportNoLightNameEditText = view.FindViewById<EditText>(Resource.Id.reportNoLightNameEditText);
            reportNoLightLastNameEditText = view.FindViewById<EditText>(Resource.Id.reportNoLightLastNameEditText);
            reportNoLightPhoneEditText = view.FindViewById<EditText>(Resource.Id.reportNoLightPhoneEditText);
            nextButton = view.FindViewById<Button>(Resource.Id.nextButton);
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_report_no_light_personal_data;

        public async override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            loadingDialog = new LoadingDialog(Activity);
            // The dialog stays up until the status check awaited below has finished.
            loadingDialog.ShowDialog();
            // Created before any handler can run, so the navigation methods can write ORIGIN into
            // it.
            bundle = new Bundle();
            FindViews(view);
            presenter = new ReportNoLightPersonalDataPresenter(this);  
            
            // The order matters. GetExtras sets isPublic and supplyNumber, which SetTexts and the
            // status check read. SetTexts runs before SetFieldEvents, so pre-filled text fires no
            // validation handler.
            GetExtras();
            SetNavController(view);
            SetTexts();
            SetFieldEvents();
            // Awaited so the loading dialog hides only after the presenter has checked the
            // supply's status.
            await presenter.CheckStatus(supplyNumber);
            loadingDialog.HideDialog();
        }

        public void GetExtras()
        {
            origin = Arguments.GetString("ORIGIN");
            // Ordinal comparison: a missing ORIGIN or any other value makes the flow private.
            isPublic = origin == "PUBLIC_REPORT_NO_LIGHT";
            // The supply arrives as JSON. Its CodigoSuministro becomes supplyNumber, which the
            // public flow displays and the status check receives.
            supply = JsonConvert.DeserializeObject<ModelsHome.ListaSuministro>(Arguments?.GetString("SUPPLY_OBJ") ?? string.Empty);
            supplyNumber = supply.CodigoSuministro;
            clientID = Arguments.GetString("CLIENT_ID");
            if (isPublic)
            {
                // Only the exact text CNPJ counts as a company. TYPE CNPJ sends NavigateLogin to
                // company login, while a missing TYPE or any other value, lowercase cnpj included,
                // sends it to client login.
                isCompany = (Arguments.GetString("TYPE") != null) ? Arguments.GetString("TYPE").Equals("CNPJ") : false;
            }
        }

        public void SetTexts()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.report_without_light_title));
            SetSupplyNumber();
            // Pre-filling reads the stored user session, so it runs only in the private flow.
            if (!isPublic)
            {
                PreCompleteUserData();
            }
        }

        public void ShowInfoDialog()
        {
            Android.App.Dialog customDialog;
            // Any exception while building or showing the dialog is caught and ignored, and the
            // dialog then does not appear.
            try
            {
                customDialog = null;

                if (customDialog != null)
                    customDialog.Dismiss();

                // Built from the shared modal layout with only the Ok button visible. The message
                // text depends on the flow.
                customDialog = new Android.App.Dialog(Activity, Resource.Style.DialogTheme);
                customDialog.SetCancelable(true);
                customDialog.SetContentView(Resource.Layout.common_component_modal);

                var message = customDialog.FindViewById<TextView>(Resource.Id.alt_message);
                var lastButton = customDialog.FindViewById<Button>(Resource.Id.ok_button);
                var secondButton = customDialog.FindViewById<Button>(Resource.Id.confirm_button);
                var firstButton = customDialog.FindViewById<Button>(Resource.Id.back_button);
                var confirmFinalButtom = customDialog.FindViewById<LinearLayout>(Resource.Id.ll_ok_buttom);

                if (!isPublic)
                {
                    message.Text = Resources.GetString(Resource.String.stend_by_reconnection_message);
                }
                else
                {
                    message.Text = Resources.GetString(Resource.String.info_without_light_user_register);
                }
                    
                message.Gravity = GravityFlags.Left;
                lastButton.SetTextColor(Activity.Resources.GetColor(Resource.Color.material_color_internet_message));
                lastButton.Visibility = ViewStates.Visible;
                firstButton.Visibility = ViewStates.Gone;
                secondButton.Visibility = ViewStates.Gone;
                lastButton.Text = "Ok";

                // Both the Ok button and the layout around it close the dialog.
                lastButton.Click += delegate
                {
                    customDialog.Dismiss();
                };

                confirmFinalButtom.Click += delegate
                {
                    customDialog.Dismiss();
                };

                string messageText = message.Text;
                SpannableString wordtoSpan = new SpannableString(messageText);
                string RemoveMessageError = Resources.GetString(Resource.String.remove_message);
                // Locates the remove_message text inside the displayed message and turns it into a
                // link. For example, if an 8-character remove_message starts at index 30, both
                // spans cover indexes 30 to 38.
                int IndexRemove = messageText.IndexOf(RemoveMessageError);
                int totallengthRemove = IndexRemove + RemoveMessageError.Length;
                // Tapping the linked text goes to login in the public flow or to reconnection in
                // the private flow, then closes the dialog.
                wordtoSpan.SetSpan(new CustomClickableSpan(Activity.BaseContext, () => {
                    if (isPublic)
                    {
                        NavigateLogin();
                    }
                    else
                    {
                        NavigateToReconnection();
                    }
                    
                    customDialog.Dismiss();
                }), IndexRemove, totallengthRemove, SpanTypes.ExclusiveExclusive);
                wordtoSpan.SetSpan(new ForegroundColorSpan(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity.BaseContext, Resource.Color.material_color_internet_message))), IndexRemove, totallengthRemove, SpanTypes.ExclusiveExclusive);
                message.TextFormatted = wordtoSpan;
                // LinkMovementMethod is what lets the TextView pass taps on to the clickable span.
                message.MovementMethod = LinkMovementMethod.Instance;

                customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
                customDialog.Show();
            }
            catch (System.Exception)
            {
            }
        }

        public void SetSupplyNumber()
        {
            // The public flow shows the supply number from its arguments with an empty second
            // value. The private flow lets the component show its own supply info.
            if (isPublic)
                principalSupply.SetCustomSupply(supplyNumber, "");
            else principalSupply.ShowSupplyInfo();
                    
        }

        private void SetFieldEvents()
        {
            // Every edit to any of the three fields makes the presenter validate the form again.
            reportNoLightNameEditText.TextChanged += (c, e) => presenter.validValuesForm();

            reportNoLightLastNameEditText.TextChanged += (c, e) => presenter.validValuesForm();     

            reportNoLightPhoneEditText.TextChanged += (c, e) => presenter.validValuesForm();

            nextButton.Click += (c, e) => SendForm();
        }

        public string GetName() => reportNoLightNameEditText.Text;

        public string GetLastName() => reportNoLightLastNameEditText.Text;

        public string GetPhone() => reportNoLightPhoneEditText.Text;

        /// <summary>
        /// Enables or disables the next button, and clears the error or shows errorMessage on the
        /// phone field's TextInputLayout. The error always appears under the phone field, whichever
        /// field triggered it.
        /// </summary>
        public void ChangeStatusButton(bool enableButton, string errorMessage)
        {
            nextButton.Enabled = enableButton;
            // A Material TextInputLayout wraps its EditText in an inner frame, so the layout is
            // the EditText's grandparent.
            Google.Android.Material.TextField.TextInputLayout viewParent = reportNoLightPhoneEditText.Parent.Parent as Google.Android.Material.TextField.TextInputLayout;
            if (enableButton)
            {
                viewParent.ErrorEnabled = false;
                viewParent.Error = null;
            }
            else
            {
                viewParent.ErrorEnabled = true;
                viewParent.Error = errorMessage;
            }
        }

        public void SendForm()
        {
            // Asks for confirmation before leaving. The first button sends the form to the map
            // step, and the second only closes the dialog so the data can be reviewed.
            genericModalDialog = new GenericModalDialog
            (
                Resources.GetString(Resource.String.report_no_light_send_data_error),
                "Próximo\u200B",
                () =>
                {
                    // The lambda reads the genericModalDialog field when clicked, and by then the
                    // field has been assigned.
                    genericModalDialog.Dismiss();
                    // A fresh local bundle, separate from the shared field, so nothing put there
                    // for other navigations travels along. SUPPLY_OBJ and CLIENT_ID pass on what
                    // this screen received.
                    Bundle bundle = new Bundle();
                    bundle.PutString("NAME", GetName());
                    bundle.PutString("LASTNAME", GetLastName());
                    bundle.PutString("PHONE", GetPhone());
                    bundle.PutString("ORIGIN", origin);
                    bundle.PutString("SUPPLY_OBJ", JsonConvert.SerializeObject(supply));
                    bundle.PutString("CLIENT_ID", clientID);


                    Navigate(Resource.Id.reportNoLightMap)
                        .SetExtra(bundle)
                        .SetAnimation(AnimType.DEFAULT)
                        .Execute();
                },
            "Revisar dados\u200B",
            () =>
            {
                    genericModalDialog.Dismiss();
            }
            );
            genericModalDialog.Show(Activity.SupportFragmentManager, "");
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        public void NavigateLogin()
        {
            // isCompany chooses company or client login. It can only be true in the public flow.
            if (isCompany)
            {
                Navigate(Resource.Id.loginCompanyActivity)
               .SetAnimation(AnimType.TO_LOAD_PAGE)
               .Execute();
            }
            else
            {
                Navigate(Resource.Id.loginClientActivity)
                .SetAnimation(AnimType.TO_LOAD_PAGE)
                .Execute();
            }
        }

        public void ShowErrorService()
        {
            viewStateComponent.ShowFailState();
        }

        public void ShowError()
        {
             // Same failure state as ShowErrorService, with the back button activated as well.
             viewStateComponent
            .ActivateBackButton().ShowFailState();    
        }

        private void NavigateToReportNoLight()
        {
            viewStateComponent.ShowSuccessState();
            // The field bundle is shared; each of these navigations overwrites ORIGIN before
            // sending it.
            bundle.PutString("ORIGIN", "PRIVATE_REPORT_NO_LIGHT");
            Navigate(Resource.Id.chooseReportnoLight)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        public void ShowLackLightNoIdentified()
        {
            // The primary button goes to the choose screen with ORIGIN PRIVATE_REPORT_NO_LIGHT,
            // and the secondary button goes back to the resume screen.
            viewStateComponent.ShowSuccessState();
            finishProcess.SetInfolIcon()
            .AddText(Resources.GetString(Resource.String.personal_data_lack_of_light_msg2), false)
            .AddPrimaryButton(Resources.GetString(Resource.String.report_no_light_lack_electricity_home), () => NavigateToReportNoLight())
            .AddSecondaryButton(Resources.GetString(Resource.String.go_back_to_home), () => NavigateToResume())
            .Show(false);
        }

        public void ShowSuspension()
        {
            viewStateComponent.ShowSuccessState();
            // Both branches show the same texts and button labels, and only the targets differ.
            // Public goes to login and public payment, while private goes to reconnection and
            // second way. Inside each branch the ternary always takes that branch's own message.
            if (isPublic) {
                finishProcess.SetInfolIcon()
                .AddText(Resources.GetString(Resource.String.personal_data_lack_of_light_msg), true)
                .AddText(isPublic ? Resources.GetString(Resource.String.info_without_light_user_suspended) : Resources.GetString(Resource.String.personal_data_credit_or_payment_lack_of_light_msg), false)
                .AddPrimaryButton(Resources.GetString(Resource.String.pay_bills_action), () => NavigateLogin())
                .AddSecondaryButton(Resources.GetString(Resource.String.pay_bills_title), () => NavigateToPublicPayment())
                .Show(false);
            }
            else
            {
                finishProcess.SetInfolIcon()
                .AddText(Resources.GetString(Resource.String.personal_data_lack_of_light_msg), true)
                .AddText(isPublic ? Resources.GetString(Resource.String.info_without_light_user_suspended) : Resources.GetString(Resource.String.personal_data_credit_or_payment_lack_of_light_msg), false)
                .AddPrimaryButton(Resources.GetString(Resource.String.pay_bills_action), () => NavigateToReconnection())
                .AddSecondaryButton(Resources.GetString(Resource.String.pay_bills_title), () => NavigateToSecondWay())
                .Show(false);
            }
        }

        public void NavigateToReconnection()
        {
            viewStateComponent.ShowSuccessState();
            // Marks the reconnection screen's origin as the private no-light report.
            bundle.PutString("ORIGIN", "PRIVATE_REPORT_NO_LIGHT");
            Navigate(Resource.Id.resumeReconnectionAmount)
                      .SetAnimation(AnimType.DEFAULT)
                      .SetExtra(bundle)
                      .Execute();
        }

        private void NavigateToResume()
        {
            Navigate(Resource.Id.resumeReportNoLight)
                .SetAnimation(AnimType.TO_LOAD_PREVIOUS)
                .Execute();
        }

        private void NavigateToSecondWay()
        {
            Navigate(Resource.Id.action_reportNoLightPersonalDataFragment_to_secondWayActivity)
                .SetAnimation(AnimType.TO_LOAD_PREVIOUS)
                .Execute();
        }

        private void NavigateToPublicPayment()
        {
            // ORIGIN becomes PUBLIC_PAYMENT here, replacing any value an earlier navigation left
            // in the shared bundle.
            bundle.PutString("ORIGIN", "PUBLIC_PAYMENT");
            Navigate(Resource.Id.PublicPaymentActivity)
                .SetAnimation(AnimType.TO_LOAD_PREVIOUS)
                .SetExtra(bundle)
                .Execute();
        }

        private string HandleDeadlineResponse(string date, string time)
        {
            // date and time fill the format arguments of personal_data_lack_of_light_message, in
            // that order.
            return Resources.GetString(Resource.String.personal_data_lack_of_light_message, date, time);
        }

        public void ShowInterruptionMessage(string date, string time)
        {
            viewStateComponent.ShowSuccessState();
            finishProcess.SetInfolIcon().AddText(Resources.GetString(Resource.String.personal_data_interruption_message), false)
                         .AddPrimaryButton(Resources.GetString(Resource.String.go_back_to_home), () => NavigateToResume())
                         .Show(false);
        }

        public void ShowMessage(string message, string protocol)
        {
            viewStateComponent.ShowSuccessState();
            // The protocol text is shown above the message.
            finishProcess.SetInfolIcon()
                         .AddText(protocol, false)
                         .AddText(message, false)
                         .AddPrimaryButton(Resources.GetString(Resource.String.go_back_to_home), () => NavigateToResume())
                         .Show(false);
        }

        public void ShowScheduleShutdownMessage(string date, string time)
        {
            viewStateComponent.ShowSuccessState();
            // Shows the same formatted deadline text that HandleDeadlineResponse builds, under the
            // deadline title.
            finishProcess.SetInfolIcon()
                        .SetTitle(Resources.GetString(Resource.String.deadline_title))
                        .AddText(Resources.GetString(Resource.String.personal_data_lack_of_light_message, date, time), false)
                        .AddPrimaryButton(Resources.GetString(Resource.String.go_back_to_home), () => NavigateToResume())
                        .Show(false);
        }

        public void ShowFinishProcess(string title, string firsMessage, string secondMessage)
        {
            viewStateComponent.ShowSuccessState();
            // Unlike the other result screens, this one ends with an exit button and passes
            // isPublic to Show.
            finishProcess.SetTitle(title)
                        .AddText(firsMessage, false)
                        .AddText(secondMessage, false)
                        .AddExitButton()
                        .Show(isPublic);
        }

        public void ShowSuccessState()
        {
            viewStateComponent.ShowSuccessState();
        }

        private void PreCompleteUserData()
        {
            try
            {
                // Reads the first stored user session. Nombre and ApellidoPaterno from its profile
                // fill the name and last name fields.
                GetProfileBody userData = global::Common.functions.DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault()?.userData;
                reportNoLightNameEditText.Text = userData.Nombre;
                reportNoLightLastNameEditText.Text = userData.ApellidoPaterno;
                // The phone field takes TelefonoPrincipal first and falls back to
                // TelefonoSecundario. It is left untouched when both are null or empty.
                if (!CollectionUtilities.IsNullOrEmpty(userData.TelefonoPrincipal))
                {            
                    reportNoLightPhoneEditText.Text = userData.TelefonoPrincipal;
                }
                else if (!CollectionUtilities.IsNullOrEmpty(userData.TelefonoSecundario))
                {
                    reportNoLightPhoneEditText.Text = userData.TelefonoSecundario;
                }
                

                // Needed because the TextChanged handlers are attached only after SetTexts, so
                // filling the fields above triggers no validation.
                presenter.validValuesForm();
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
