/*
 * Hosts the business-customer login screen and hands its input to LoginCompanyPresenter.
 * OnViewCreated creates the presenter and wires the fields: typing in email or password asks the
 * presenter to revalidate and enable or disable the login button, and tapping login creates a
 * loading dialog before asking the presenter to log in. The presenter calls back through the
 * ILoginCompanyView methods to read inputs, show or hide loading, flag the email field, show an
 * error dialog or navigate on. Password recovery and registration open external pages in the
 * browser, and every failed login is also sent to analytics.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.functions;
using Data.services.Result;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;
using JallaRix.Droid.Modules.PublicZone.UserManagement.LoginCompany.IView;
using JallaRix.Droid.Modules.PublicZone.UserManagement.LoginCompany.Presenter;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.LoginCompany.Fragment
{
    public class LoginCompanyFragment : BaseFragment, ILoginCompanyView
    {
        /// <summary>
        /// Tag under which the error dialogs are shown through the activity's fragment manager.
        /// </summary>
        public const string TAG = "LoginCompanyFragment";

        private LoginCompanyPresenter presenter;

        private EditText emailEditText;
        private EditText passwordEditText;
        private AppCompatButton registerButton;
        private Android.Widget.Button loginButton;
        private TextView recoverpasswordButton;
        private TextView btndonthavelogin;
        private ScrollView secondaryview;
        private Dialog faqDialog;
        /// <summary>
        /// Created anew on each login tap; ShowLoadingDialog and HideLoadingDialog act on whichever
        /// instance the latest tap made.
        /// </summary>
        private LoadingDialog loadingDialog;
        /// <summary>
        /// Kept in a field so the dialog's own button callback can dismiss it; each new error
        /// replaces the reference.
        /// </summary>
        private GenericModalDialog errorDialog;
        private ImageView closeDialog;
        private ImageView backDialog;
        private LinearLayout faqs;
        private LinearLayout whatsapp;
        private LinearLayout callphone;
        private CustomToolbar customToolbar;

        public string ORIGIN { get; private set; }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.login_company_fragment;
        }

        /// <summary>
        /// Binds the widgets used later; these must be set before SetFieldsEvents attaches handlers
        /// to them.
        /// </summary>
        public override void FindViews(View view)
        {
            this.customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.toolbar);

            this.emailEditText = view.FindViewById<EditText>(Resource.Id.edit_email);
            this.passwordEditText = view.FindViewById<EditText>(Resource.Id.textedit_password_text);

            this.loginButton = view.FindViewById<Android.Widget.Button>(Resource.Id.button_action_login);
            this.recoverpasswordButton = view.FindViewById<TextView>(Resource.Id.textview_password_recovery);

            this.registerButton = view?.FindViewById<AppCompatButton>(Resource.Id.button_action_go_main);
            this.btndonthavelogin = view.FindViewById<TextView>(Resource.Id.btndont_have_login);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            // The presenter takes this fragment as its view and must exist before any handler that
            // calls it is attached.
            presenter = new LoginCompanyPresenter(this);
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.txt_login_imagination_company));
            SetFieldsEvents();
        }

        void SetFieldsEvents()
        {
            customToolbar.SetLoginCompanyLayout();
            btndonthavelogin.TextAlignment = TextAlignment.Center;

            // Email edits first update the email error, then re-evaluate whether both fields allow
            // login; password edits only do the latter.
            this.emailEditText.TextChanged += (c, e) =>
            {
                presenter.OnEmailChanged();
                presenter.ValuesHaveChanged();
            };

            this.passwordEditText.TextChanged += (c, e) =>
            {
                presenter.ValuesHaveChanged();
            };

            this.loginButton.Click += (c, e) =>
            {
                // The dialog must exist before OnActionButton, because the presenter's first step
                // is ShowLoadingDialog.
                this.HideKeyboard();
                loadingDialog = new LoadingDialog(Activity);
                presenter.OnActionButton();
            };

            this.recoverpasswordButton.Click += (c, e) =>
            {
                AdobeHelper.TrackEvent(false, "password_recovery");
                NavigateToPasswordRecovery();
            };

            // Builds the registration prompt so that its last 11 characters are tinted and
            // tappable; for a 40-character text both spans cover indices 29 to 40. The text must
            // be at least 11 characters long for these offsets to be valid.
            SpannableStringBuilder spanBuilder = new SpannableStringBuilder();
            ForegroundColorSpan foregroundColorSpan = new ForegroundColorSpan(Color.ParseColor("#FF0F64"));
            SpannableString ss = new SpannableString(btndonthavelogin.Text);
            MyClickableSpan myClickableSpan = new MyClickableSpan();

            // Tapping the span is tracked as a registration click and then opens the registration
            // page.
            myClickableSpan.Click += v =>
            {
                AdobeHelper.TrackEvent(false, "registration-click");
                NavigateToRegister();
            };

            //Set the span
            ss.SetSpan(myClickableSpan, ss.Length() - 11 , ss.Length(),
                SpanTypes.ExclusiveExclusive);
            ss.SetSpan(foregroundColorSpan, ss.Length() - 11 , ss.Length(),
                SpanTypes.ExclusiveExclusive);
            //Added Spannable to TextView
            btndonthavelogin.MovementMethod = new LinkMovementMethod();
            // Assigned after both spans are set; the LinkMovementMethod set just above is what
            // lets the TextView deliver taps to the clickable span.
            btndonthavelogin.TextFormatted = ss;
        }

        private void NavigateToPasswordRecovery()
        {
          
            // Opens the recovery page in the browser rather than navigating within the app's
            // graph.
            BrowserUtils.OpenBrowser(Activity, "https://www.power-utility.example/servico/Esqueci-a-senha.html?agios=true");
        }

        private void NavigateToRegister()
        {
            // Takes the activity from Platform.CurrentActivity; this method is also passed as the
            // secondary action of the service error dialog.
            BrowserUtils.OpenBrowser(Platform.CurrentActivity, "https://www.power-utility.example/servico/cadastre-se.html?agios=true");
        }

        /// <summary>
        /// One-button dialog used for connectivity and unexpected errors; its button only dismisses
        /// it.
        /// </summary>
        private void ShowLoginErrorDialogSystem(string errorMessage, string primaryButtonText)
        {
            errorDialog = new GenericModalDialog(errorMessage, primaryButtonText, () =>
            {
                errorDialog.Dismiss();
            });

            errorDialog.Show(Activity.SupportFragmentManager, TAG);
        }

        /// <summary>
        /// Two-button dialog: the first button dismisses it, the second opens registration.
        /// </summary>
        private void ShowLoginErrorDialogService(string errorMessage, string primaryButtonText,
         string secundaryButtonText)
        {
            errorDialog = new GenericModalDialog(errorMessage, primaryButtonText, () =>
            {
                errorDialog.Dismiss();
            }, secundaryButtonText, NavigateToRegister);

            errorDialog.Show(Activity.SupportFragmentManager, TAG);
        }

        public void NavigateToValidate()
        {
            // Pops the login fragment off the back stack, so Back from the private zone does not
            // return to login.
            Navigate(Resource.Id.action_login_to_privatezone)
                .SetAnimation(Utils.NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.loginCompanyFragment, true) // Pop up to current fragment and pop it off the stack
                .Execute();
        }

        #region Contract Methods

        public string GetInputEmail()
        {
            return this.emailEditText.Text;
        }

        public string GetInputPassword()
        {
            return this.passwordEditText.Text;
        }

        public void ShowLoadingDialog()
        {
            loadingDialog.ShowDialog();
        }

        public void HideLoadingDialog()
        {
            loadingDialog.HideDialog();
        }

        public void EnableButton(bool enable)
        {
            this.loginButton.Enabled = enable;
        }

        /// <summary>
        /// Chooses the dialog by status code: no internet and unexpected error get a one-button
        /// dialog, a user blocked today gets a close button plus a register button, and any other
        /// code shows the server's message, or the unexpected-error text when it is empty, also
        /// with a register button.
        /// </summary>
        public void ShowErrorMessage(ServiceResponse response)
        {
            string errorToShow = string.Empty;
            string primaryButtonTextToShow = string.Empty;
            string secundaryButtonTextToShow = string.Empty;

            switch (response.StatusCode)
            {
                case (int)ServiceResponse.API_RESPONSE_GENERIC.NO_INTERNET:
                    errorToShow = this.Resources.GetString(Resource.String.no_internet_connection_error);
                    primaryButtonTextToShow = this.Resources.GetString(Resource.String.btncloselogin);
                    ShowLoginErrorDialogSystem(errorToShow, primaryButtonTextToShow);
                    break;

                case (int)ServiceResponse.API_RESPONSE_GENERIC.UNEXPECTED_ERROR:
                    errorToShow = this.Resources.GetString(Resource.String.unexpected_error);
                    primaryButtonTextToShow = this.Resources.GetString(Resource.String.btncloselogin);
                    ShowLoginErrorDialogSystem(errorToShow, primaryButtonTextToShow);
                    break;

                case (int)ServiceResponse.API_RESPONSE_GENERIC.USER_BLOCKED_TODAY:
                    errorToShow = this.Resources.GetString(Resource.String.block_today_login_error);
                    primaryButtonTextToShow = this.Resources.GetString(Resource.String.btncloselogin);
                    secundaryButtonTextToShow = this.Resources.GetString(Resource.String.buttontext_do_register);
                    ShowLoginErrorDialogService(errorToShow, primaryButtonTextToShow, secundaryButtonTextToShow);
                    break;

                default:
                    errorToShow = !string.IsNullOrEmpty(response.Message)
                        ? response.Message
                        : this.Resources.GetString(Resource.String.unexpected_error);
                    primaryButtonTextToShow = this.Resources.GetString(Resource.String.btncloselogin_error);
                    secundaryButtonTextToShow = this.Resources.GetString(Resource.String.buttontext_do_register);
                    ShowLoginErrorDialogService(errorToShow, primaryButtonTextToShow, secundaryButtonTextToShow);
                    break;
            }

            // Send Event trackEvent attempt KO
            Dictionary<string, string> eventAttepmpt = new Dictionary<string, string>
            {
                    {"errorCode", response.StatusCode.ToString()},
                    {"loginNature", "strong"},
                    {"userType", "business"}
            };

            // Every outcome is also reported as a loginKO event; errorMessage falls back to the
            // ResponseBody text and then to an empty string, so the key is always present.
            if (!string.IsNullOrEmpty(response.Message))
            {
                eventAttepmpt.Add("errorMessage", response.Message);
            }
            else
            {
                if (response.ResponseBody != null)
                {
                    eventAttepmpt.Add("errorMessage", response.ResponseBody.ToString());
                }
                else
                {
                    eventAttepmpt.Add("errorMessage", "");
                }
            }

            AdobeHelper.TrackEventLogin("loginKO", eventAttepmpt);
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(Resource.Id.action_login_to_ssl_exception);
        }

        public void ShowEmailError(bool show)
        {
            // Relies on the EditText being nested two levels under a TextInputLayout in the
            // layout.
            var inputLayout = emailEditText.Parent.Parent as TextInputLayout;
            inputLayout.ErrorEnabled = show;

            // Error text is only written when showing; turning ErrorEnabled off is what hides it.
            if (show)
                inputLayout.Error = this.Resources.GetString(Resource.String.login_email_validation_error_message);
        }

        #endregion
    }
}
