/*
 * Runs the business-customer login form and hands every edit and the login tap to a presenter. The
 * presenter calls back through the view interface to read the inputs, enable the button, show or
 * hide loading, show errors and navigate. OnViewCreated builds the presenter before wiring the
 * handlers, and those handlers rely on the fields FindViews filled in. Each login tap creates a
 * fresh loading dialog before the presenter runs, because the presenter shows that dialog as its
 * first step. On failure, the response status code picks a one-button or two-button error dialog,
 * and a login-failure analytics event is then recorded.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Common;
using Common.functions;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;
using BradeLia.Droid.Modules.PublicZone.UserManagement.LoginCompany.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.LoginCompany.Presenter;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;

using BrowserUtils = BradeLia.Droid.Modules.Utils.BrowserUtils;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginCompany.Fragment
{
    public class LoginCompanyFragment : BaseFragment, ILoginCompanyView
    {
        public const string TAG = "LoginCompanyFragment";
        /// <summary>
        /// Created in OnViewCreated, so it is null until then; the text and click handlers that
        /// call it are installed only after it exists.
        /// </summary>
        private LoginCompanyPresenter presenter;

        private EditText emailEditText;
        private AppCompatButton registerButton;
        private EditText passwordEditText;
        private Button loginButton;
        private TextView recoverpasswordButton;
        private TextView btndonthavelogin;

        private ScrollView secondaryview;

        private Dialog faqDialog;
        /// <summary>
        /// Replaced on every login tap; ShowLoadingDialog and HideLoadingDialog act on the most
        /// recently created instance.
        /// </summary>
        LoadingDialog loadingDialog;
        /// <summary>
        /// Kept as a field so the dismiss callback passed to the constructor can refer to the
        /// dialog that is being built.
        /// </summary>
        GenericModalDialog errorDialog;
        private ImageView closeDialog;
        private ImageView backDialog;
        private LinearLayout faqs;
        private LinearLayout whatsapp;
        private LinearLayout callphone;
        private CustomToolbar customToolbar;

        public string ORIGIN { get; private set; }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_login_company;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);

            emailEditText = view.FindViewById<EditText>(Resource.Id.emailEditText);
            passwordEditText = view.FindViewById<EditText>(Resource.Id.passwordEditText);
            loginButton = view.FindViewById<Button>(Resource.Id.LoginButton);
            recoverpasswordButton = view.FindViewById<TextView>(Resource.Id.recoverPass);
            registerButton = view?.FindViewById<AppCompatButton>(Resource.Id.btnToRegister);
            btndonthavelogin = view.FindViewById<TextView>(Resource.Id.btndonthavelogin);

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);

            presenter = new LoginCompanyPresenter(this);

            // Runs last because the handlers it installs need both the views found earlier and the
            // presenter created just above.
            SetFieldsEvents();
        }

        private void SetFieldsEvents()
        {
            customToolbar.SetLoginCompanyLayout();

            btndonthavelogin.TextAlignment = TextAlignment.Center;

            var builder = new SpannableStringBuilder();
            var boldPurple = new ForegroundColorSpan(Color.ParseColor("#FF0F64"));

            SpannableString firstText = new SpannableString(btndonthavelogin.Text);

            MyClickableSpan clickableSpan = new MyClickableSpan();

            clickableSpan.Click += (View obj) =>
            {
                AdobeHelper.TrackEvent(false, "registration-click");
                NavigateToRegister();
            };

            // The clickable and colour spans cover only the last 11 characters of the label's
            // text. For a 40-character text they run from index 29 to 40, so the label must hold
            // at least 11 characters.
            firstText.SetSpan(clickableSpan, firstText.Length() - 11, firstText.Length(), SpanTypes.ExclusiveExclusive);
            firstText.SetSpan(boldPurple, firstText.Length() - 11, firstText.Length(), SpanTypes.ExclusiveExclusive);

            // Without LinkMovementMethod the ClickableSpan is drawn but the TextView ignores taps
            // on it.
            btndonthavelogin.MovementMethod = new LinkMovementMethod();
            btndonthavelogin.TextFormatted = firstText;

            // Email edits refresh the inline email error first and then recompute whether login is
            // allowed; password edits need only the second step.
            emailEditText.TextChanged += (sender, e) =>
            {
                presenter.OnEmailChanged();
                presenter.ValuesHaveChanged();
            };

            passwordEditText.TextChanged += (sender, e) =>
                presenter.ValuesHaveChanged();

            // The keyboard is hidden and the loading dialog is created before the presenter call,
            // because the presenter shows that dialog before it reads the inputs.
            loginButton.Click += (sender, e) =>
            {
                HideKeyboard();
                loadingDialog = new LoadingDialog(this.Activity);
                presenter.OnActionButton();
            };
            recoverpasswordButton.Click += (sender, e) =>
            {
                AdobeHelper.TrackEvent(false, "password_recovery");
                NavigateToPasswordRecovery();
            };



        }


        private void NavigateToPasswordRecovery()
        {
            BrowserUtils.OpenBrowser(this.Activity, "https://www.utility-portal.example/pt/servico/reestablecer-contrasena.html?agios=true");
        }

        private void NavigateToRegister()
        {
            BrowserUtils.OpenBrowser(Xamarin.Essentials.Platform.CurrentActivity, "https://www.utility-portal.example/pt/servico/cadastre-se.html?agios=true");
        }

        /// <summary>
        /// Error dialog with a single button that only closes it.
        /// </summary>
        private void ShowLoginErrorDialogSystem(String errorMessage, String primaryButtonText)
        {
            errorDialog = new GenericModalDialog(
                errorMessage,
                primaryButtonText,
                () =>
                {
                    errorDialog.Dismiss();
                }
                );
            errorDialog.Show(this.Activity.SupportFragmentManager, TAG);
        }

        /// <summary>
        /// Error dialog with two buttons: the primary one closes it and the secondary one opens the
        /// registration page in a browser.
        /// </summary>
        private void ShowLoginErrorDialogService(String errorMessage, String primaryButtonText, string secundaryButtonText)
        {
            errorDialog = new GenericModalDialog(
                errorMessage,
                primaryButtonText,
                () =>
                {
                    errorDialog.Dismiss();

                },
                secundaryButtonText,
                NavigateToRegister
                );
            errorDialog.Show(this.Activity.SupportFragmentManager, TAG);
        }

        public void NavigateToValidate()
        {
            // The company login is popped inclusively, so pressing back on the validation screen does
            // not return to the login screens.
            Navigate(Resource.Id.ValidateFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetPopUpTo(Resource.Id.LoginCompanyFragment, true).Execute();
        }

        public string GetInputEmail()
        {
            return emailEditText.Text;
        }

        public string GetInputPassword()
        {
            return passwordEditText.Text;
        }

        /// <summary>
        /// Depends on the login click handler having created loadingDialog; the presenter calls
        /// this only from the login flow.
        /// </summary>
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
            loginButton.Enabled = enable;
        }

        /// <summary>
        /// The status code chooses the dialog: -999 and -1 get single-button dialogs with different
        /// titles, while -100 and every other code get the two-button dialog with a register
        /// option. Those two differ only in body text.
        /// </summary>
        public void ShowErrorMessage(ServiceResponse response)
        {
            var title = String.Empty;
            var text = String.Empty;
            var buttonText = String.Empty;

            if (response.StatusCode == -999)
            {
                title = Resources.GetString(Resource.String.error_has_ocurred);
                text = Resources.GetString(Resource.String.back_to_menu);
                ShowLoginErrorDialogSystem(title, text);
            }
            else if (response.StatusCode == -100)
            {
                title = Resources.GetString(Resource.String.generic_text_error);
                text = Resources.GetString(Resource.String.back_to_menu);
                buttonText = Resources.GetString(Resource.String.text_button_access_register);
                ShowLoginErrorDialogService(title, text, buttonText);
            }
            else if (response.StatusCode == -1)
            {
                title = Resources.GetString(Resource.String.generic_session_error);
                text = Resources.GetString(Resource.String.back_to_menu);
                ShowLoginErrorDialogSystem(title, text);
            }
            else
            {
                title = Resources.GetString(Resource.String.generic_text_error);
                text = Resources.GetString(Resource.String.generic_open_session_close_application);
                buttonText = Resources.GetString(Resource.String.text_button_access_register);
                ShowLoginErrorDialogService(title, text, buttonText);
            }

            // Once the dialog is shown, a failure event is tracked with the code and fixed tags.
            // errorMessage comes from Message, falls back to ResponseBody's text and then to an
            // empty string, so the key is present in every case.
            var dataTagSet = new Dictionary<string, string>();

            
            dataTagSet.Add("errorCode", response.StatusCode.ToString());
            dataTagSet.Add("loginNature", "strong");
            dataTagSet.Add("userType", "business");
            if (!string.IsNullOrEmpty(response.Message))
            {
                dataTagSet.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null)
            {
                dataTagSet.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                dataTagSet.Add("errorMessage", "");
            }

            AdobeHelper.TrackEventLogin("loginKO", dataTagSet);
        }

        public void ShowEmailError(bool show)
        {
            // Walks two parents up from the field to reach its TextInputLayout. The as-cast yields
            // null if the layout nests the field differently.
            TextInputLayout inputEmail = ((emailEditText).Parent.Parent as TextInputLayout);
            inputEmail.ErrorEnabled = show;
            // Hiding clears the error only by disabling it; the message text is set only when the
            // error is shown.
            if (show)
            {
                inputEmail.Error = Resources.GetString(Resource.String.invalid_email);
            }
        }

        /// <summary>
        /// Hands this screen's destination id to the base fragment's SSL-exception navigation.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(Resource.Id.LoginCompanyFragment);
        }
    }
}
