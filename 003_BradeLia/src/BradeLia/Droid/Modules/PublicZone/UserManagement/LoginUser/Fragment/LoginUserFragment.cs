/*
 * Runs the Android login screen: it gathers an identifier (an email or a phone number with a
 * country chosen in a spinner) and a password, and hands itself to LoginUserPresenter through
 * ILoginUserView. The presenter reads the inputs back through getters such as GetEmail,
 * GetPassword, GetCountry and GetIsPhone, and drives the screen through the error, loading and
 * navigation methods. On every resume the stored UserSession is checked. If one exists, the form
 * collapses to a masked identifier with either password or fingerprint login, and the change-user
 * links restore the full form and close that session. The isphone flag, the fingerprint switch,
 * the "fingerPrintRegister" shared preference and the Realm UserSession are shared by all these
 * paths. A FAQ dialog and Google/Facebook login entry points are wired here as well.
 */
using System;
using System.Linq;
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
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Navigation;
using Autofac;
using Bussines.Facade;
using Common.functions;
using Data.models.Session;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.Presenter;
using BradeLia.Droid.Modules.Utils;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Microsoft.IdentityModel.Tokens;
using Plugin.Connectivity;
using Firebase.Messaging;
using Preferences = Android.Preferences.PreferenceManager;
using IDictionary = System.Collections.IDictionary;
using Uri = Android.Net.Uri;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.Fragment
{
    /// <summary>
    /// The view fields are filled by the FindViews override, and the FAQ dialog fields by
    /// OnViewCreated. Every handler and presenter callback below dereferences them, so they must
    /// have run before any of those are used.
    /// </summary>
    public class LoginUserFragment : BaseFragment, ILoginUserView
    {
        /// <summary>
        /// Fragment-manager tag under which both login error modals are shown.
        /// </summary>
        public const string TAG = "LoginFragment";
        private TextView hintpass;
        /// <summary>
        /// True while the form is in phone mode. The phone/mail selector buttons and the stored
        /// session set it. It is passed to the presenter on every identifier change and login, and
        /// read back through GetIsPhone.
        /// </summary>
        bool isphone;
        /// <summary>
        /// Last switch state copied by ResetSwitchFinger and written back to the switch at the
        /// start of the Verify…CompleteData methods.
        /// </summary>
        bool resetSwitch;
        Button btnPhoneSelect;
        Button btnMailSelect;
        AppCompatButton registerButton;
        MaterialSpinner phoneidentificationspinner;
        TextInputLayout textInputLayout;
        TextInputLayout mailLoginBiometric;
        TextInputLayout passwordLogin;
        /// <summary>
        /// Created in OnViewCreated with this fragment as its view. The text and click handlers
        /// call it, so it must exist before they fire.
        /// </summary>
        LoginUserPresenter loginFragmentPresenter;
        EditText emailEditText;
        EditText emailEditTextBiometric;
        EditText emailEditTextNoBiometric;
        EditText passwordEditText;
        Button loginButton;
        Button loginButtonFingerPrint;
        ImageButton btnLoginFacebook;
        ImageButton btnLoginGoogle;
        TextView recoverpasswordButton;
        TextView recoverusernameButton;
        CustomToolbar customtoolbar;
        ImageButton fingerPrintImage;
        Switch switchFingerPrint;
        NavController navController;
        /// <summary>
        /// Assigned only when the login button is clicked. ShowLoadingDialog and HideLoadingDialog
        /// dereference it, so they depend on that click having happened first.
        /// </summary>
        LoadingDialog loadingDialog;
        /// <summary>
        /// Holds the most recent error modal so that the modal's own button lambda can dismiss it.
        /// </summary>
        GenericModalDialog errorDialog;
        /// <summary>
        /// Bundle key that tells the destination screen where navigation came from, for example
        /// "REGISTER" or "COMPLETIONCONSENTS".
        /// </summary>
        const string ORIGIN = "ORIGIN";
        /// <summary>
        /// Help dialog built once in OnViewCreated. The FAQ list, contact rows and question/answer
        /// views below are looked up inside it.
        /// </summary>
        Dialog faqDialog;
        Dialog dialog;
        TextView btnfaq;
        TextView btndonthaveloginButton;
        TextView whatLoginButton;
        TextView whatLoginText;
        TextView ifNotRememberButton;
        TextView ifNotRememberText;
        TextView IamNotReceivingSMSEmail;
        TextView IamNotReceivingSMSEmailResponse;
        TextView howLoginSocial;
        TextView howLoginSocialResponse;
        TextView WhydoIneedtologintitle;
        TextView WhydoIneedtologinResponse;
        TextView IforgotMyPassword;
        TextView IforgotMyPasswordResponse;
        TextView helpButton;
        TextView titleLogin;
        TextView btnLoginChange;
        TextView changeUserImage;
        LinearLayout faqs;
        LinearLayout whatsapp;
        LinearLayout callphone;
        LinearLayout linearPassword;
        LinearLayout linearMailLoginBiometric;
        LinearLayout linearMailLoginWithoutBiometric;
        ScrollView secondaryview;
        ImageView closeDialog;
        ImageView backDialog;
        ImageView closeDialogSecondary;
        /// <summary>
        /// savedInstanceState kept from OnViewCreated and passed to the fingerprint callback in
        /// CallFingerPrint. It is null when the fragment is created fresh.
        /// </summary>
        Bundle BundleLogin;
        /// <summary>
        /// These hold the change-user handlers attached on the last resume, so that
        /// ValidateUserAutomaticLogoffBiometric can detach them with -= before attaching new ones.
        /// Without this, each resume would stack another copy.
        /// </summary>
        EventHandler changeUserClick;
        EventHandler loginChangeClick;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_login;
        }

        void SetTitle()
        {

        }

        /// <summary>
        /// Looks up the layout's views and puts the form into its initial mail mode. It also turns
        /// the tail of the register text into a link, wires the phone/mail selectors and social
        /// buttons, and reacts to the fingerprint switch being turned off. Identifier, password and
        /// FAQ listeners are attached later in SetFieldsEvents.
        /// </summary>
        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            textInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.text_input_layout);
            mailLoginBiometric = view.FindViewById<TextInputLayout>(Resource.Id.mailLoginBiometric);
            passwordLogin = view.FindViewById<TextInputLayout>(Resource.Id.passwordLogin);
            hintpass = view.FindViewById<TextView>(Resource.Id.hintpass);
            emailEditText = view.FindViewById<EditText>(Resource.Id.emailEditText);
            emailEditTextNoBiometric = view.FindViewById<EditText>(Resource.Id.emailEditTextNoBiometric);
            emailEditTextBiometric = view.FindViewById<EditText>(Resource.Id.emailEditTextBiometric);
            passwordEditText = view.FindViewById<EditText>(Resource.Id.passwordEditText);
            loginButton = view.FindViewById<Button>(Resource.Id.loginButton);
            loginButtonFingerPrint = view.FindViewById<Button>(Resource.Id.loginButtonFingerPrint);
            recoverpasswordButton = view.FindViewById<TextView>(Resource.Id.recoverpasswordButton);
            recoverusernameButton = view.FindViewById<TextView>(Resource.Id.recoverusernameButton);
            btndonthaveloginButton = view.FindViewById<TextView>(Resource.Id.ButtonRegisterId);
            btnLoginGoogle = view.FindViewById<ImageButton>(Resource.Id.btnLoginGoogle);
            btnLoginFacebook = view.FindViewById<ImageButton>(Resource.Id.btnLoginFacebook);
            registerButton = view?.FindViewById<AppCompatButton>(Resource.Id.registerButton);
            btnPhoneSelect = view.FindViewById<Button>(Resource.Id.btnPhoneSelect);
            btnMailSelect = view.FindViewById<Button>(Resource.Id.btnMailSelect);
            phoneidentificationspinner = view.FindViewById<MaterialSpinner>(Resource.Id.phoneidentificationspinner);
            switchFingerPrint = view.FindViewById<Switch>(Resource.Id.switchfingerPrint);
            btndonthaveloginButton.TextAlignment = TextAlignment.Center;

            helpButton = view.FindViewById<TextView>(Resource.Id.helpButton);
            // The spinner is filled here, and its default selection is set, even though it stays
            // hidden until phone mode is chosen.
            LoadPhoneIdentificationSpinner(phoneidentificationspinner);

            Android.Graphics.Color primaryColor;
            primaryColor = Resources.GetColor(Resource.Color.blueStateOrange);
            titleLogin = view.FindViewById<TextView>(Resource.Id.title_login);
            btnLoginChange = view.FindViewById<TextView>(Resource.Id.ButtonLoginChangeId);
            linearPassword = view.FindViewById<LinearLayout>(Resource.Id.LinearPassword);
            linearMailLoginBiometric = view.FindViewById<LinearLayout>(Resource.Id.LinearMailLoginBiometric);
            linearMailLoginWithoutBiometric = view.FindViewById<LinearLayout>(Resource.Id.LinearMailLoginWithoutBiometric);
            fingerPrintImage = view.FindViewById<ImageButton>(Resource.Id.buttonFinger);
            changeUserImage = view.FindViewById<TextView>(Resource.Id.ButtonLoginMailChangeId);

            // Initial state is mail mode: spinner hidden, email input type, and the mail button in
            // the highlight colour with white text.
            phoneidentificationspinner.Visibility = ViewStates.Gone;
            btnPhoneSelect.SetBackgroundColor(Color.White);
            btnMailSelect.SetBackgroundColor(primaryColor);
            emailEditText.InputType = Android.Text.InputTypes.TextVariationEmailAddress;
            btnMailSelect.SetTextColor(Color.White);
            btnPhoneSelect.SetTextColor(Color.Black);

            SpannableStringBuilder builder = new SpannableStringBuilder();
            ForegroundColorSpan foregroundColorSpan = new ForegroundColorSpan(Color.ParseColor("#FF0F64"));
            SpannableString registerText = new SpannableString(btndonthaveloginButton.Text);
            MyClickableSpan myClickableSpan = new MyClickableSpan();

            myClickableSpan.Click += (View obj) =>
            {
                BradeLia.Droid.Modules.AdobeAnalytics.AdobeHelper.TrackEvent(false, "registration-click");
                NavigateToRegister();
            };

            // Both spans cover only the last 11 characters of the register text: for a
            // 30-character text that is positions 19 to 30. The text must be at least 11
            // characters long, or the start index goes negative and SetSpan throws.
            registerText.SetSpan(myClickableSpan, registerText.Length() - 11, registerText.Length(), SpanTypes.ExclusiveExclusive);
            registerText.SetSpan(foregroundColorSpan, registerText.Length() - 11, registerText.Length(), SpanTypes.ExclusiveExclusive);


            // LinkMovementMethod is what makes the TextView pass taps through to the
            // ClickableSpan. Without it the register link would not respond.
            btndonthaveloginButton.MovementMethod = LinkMovementMethod.Instance;
            btndonthaveloginButton.TextFormatted = registerText;

            // Switches to phone mode: phone input type, isphone set, and the country spinner
            // shown. The entry field is cleared so that a value typed in mail format is not
            // carried over.
            btnPhoneSelect.Click += delegate
             {
                 btnPhoneSelect.SetBackgroundColor(Color.White);
                 btnMailSelect.SetBackgroundColor(primaryColor);
                 emailEditText.InputType = Android.Text.InputTypes.ClassPhone;
                 btnMailSelect.SetTextColor(Color.White);
                 btnPhoneSelect.SetTextColor(Color.Black);
                 btnPhoneSelect.SetBackgroundColor(Color.White);
                 btnMailSelect.SetBackgroundColor(Color.White);
                 btnMailSelect.Enabled = true;
                 btnPhoneSelect.Enabled = true;
                 isphone = true;
                 phoneidentificationspinner.Visibility = ViewStates.Visible;
                 textInputLayout.EditText.Text = "";
             };

            // Switches back to mail mode: plain-text input, isphone cleared, spinner hidden and
            // the entry field emptied.
            btnMailSelect.Click += delegate
            {
                btnPhoneSelect.SetBackgroundColor(primaryColor);
                btnMailSelect.SetBackgroundColor(Color.White);
                btnPhoneSelect.SetTextColor(Color.White);
                btnMailSelect.SetTextColor(Color.Black);
                emailEditText.InputType = Android.Text.InputTypes.ClassText;
                isphone = false;
                phoneidentificationspinner.Visibility = ViewStates.Gone;
                textInputLayout.EditText.Text = "";
                btnMailSelect.Enabled = true;
                btnPhoneSelect.Enabled = true;
                btnMailSelect.SetBackgroundColor(Color.White);
                btnPhoneSelect.SetBackgroundColor(Color.White);
            };

            customtoolbar.SetLoginLayout();
            customtoolbar.SetBackgroundColor(Color.White);

            // Both social buttons go through NavigateToSocialLogin, which tells them apart by the
            // clicked view's id.
            btnLoginGoogle.Click += delegate
            {
                NavigateToSocialLogin(btnLoginGoogle);
            };

            btnLoginFacebook.Click += delegate
            {
                NavigateToSocialLogin(btnLoginFacebook);
            };
            // Only unchecking does anything here: it removes the "fingerPrintRegister" preference,
            // so GetFingerPrint no longer pre-checks the switch from that flag. A session whose
            // FingerPrint is true can still pre-check it. Checking the switch writes nothing. Its
            // state is read at login time by NavigateToHome.
            switchFingerPrint.CheckedChange += delegate (object sender, CompoundButton.CheckedChangeEventArgs args)
            {
                if (!args.IsChecked)
                {
                    try
                    {
                        var sharedPreferences = Preferences.GetDefaultSharedPreferences(this.Context);
                        var hasFingerPrintRegister = sharedPreferences.GetBoolean("fingerPrintRegister", false);
                        if (hasFingerPrintRegister)
                        {
                            sharedPreferences.Edit().Remove("fingerPrintRegister").Commit();
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while reading or editing preferences is rethrown unchanged
                        // to the event dispatcher.
                        throw;
                    }
                }
            };
        }

        /// <summary>
        /// Runs after the view exists. It stores the saved state, resolves navigation, creates the
        /// presenter, builds the FAQ dialog, then attaches the field events and pre-checks the
        /// fingerprint switch.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            ShowBottomNav(false);
            // Kept for CallFingerPrint, which starts fingerprint authentication with this bundle.
            BundleLogin = savedInstanceState;
            navController = Navigation.FindNavController(view);
            SetNavController(view);
            // The presenter is created before SetFieldsEvents, because those handlers call it as
            // soon as text or buttons change.
            loginFragmentPresenter = new LoginUserPresenter(this);

            // The FAQ dialog is inflated up front so that its child views can be looked up now and
            // wired in SetFieldsEvents.
            faqDialog = new Dialog(Activity);
            faqDialog.SetContentView(Resource.Layout.faqmodal);
            faqDialog.SetCancelable(true);
            secondaryview = faqDialog.FindViewById<ScrollView>(Resource.Id.secondaryview);
            faqs = faqDialog.FindViewById<LinearLayout>(Resource.Id.faqs);
            whatsapp = faqDialog.FindViewById<LinearLayout>(Resource.Id.whatsapp);
            callphone = faqDialog.FindViewById<LinearLayout>(Resource.Id.callphone);
            ifNotRememberButton = faqDialog.FindViewById<TextView>(Resource.Id.ifNotRememberButton);
            ifNotRememberText = faqDialog.FindViewById<TextView>(Resource.Id.ifNotRememberText);
            IforgotMyPassword = faqDialog.FindViewById<TextView>(Resource.Id.IforgotMyPasswordButton);
            IforgotMyPasswordResponse = faqDialog.FindViewById<TextView>(Resource.Id.IforgotMyPasswordResponse);
            IamNotReceivingSMSEmail = faqDialog.FindViewById<TextView>(Resource.Id.IamNotReceivingSMSEmailMenu);
            IamNotReceivingSMSEmailResponse = faqDialog.FindViewById<TextView>(Resource.Id.IamNotReceivingSMSEmailResponse);
            howLoginSocial = faqDialog.FindViewById<TextView>(Resource.Id.howLoginSocial);
            howLoginSocialResponse = faqDialog.FindViewById<TextView>(Resource.Id.howLoginSocialResponse);
            WhydoIneedtologintitle = faqDialog.FindViewById<TextView>(Resource.Id.WhydoIneedtologinButton);
            WhydoIneedtologinResponse = faqDialog.FindViewById<TextView>(Resource.Id.WhydoIneedtologinResponse);
            closeDialog = faqDialog.FindViewById<ImageView>(Resource.Id.closeButton);
            closeDialogSecondary = faqDialog.FindViewById<ImageView>(Resource.Id.closeButtonSecondary);
            backDialog = faqDialog.FindViewById<ImageView>(Resource.Id.backbutton);

            // SetFieldsEvents must come after the FAQ view lookups above, since it subscribes to
            // every one of them. GetFingerPrint runs last so the switch reflects the stored
            // fingerprint choice.
            SetFieldsEvents();
            SetTitle();
            GetFingerPrint();
        }

        /// <summary>
        /// Each resume hides the fingerprint switch on devices without fingerprint hardware, then
        /// re-applies the stored-session layout. Returning to this screen therefore always starts
        /// from the saved user if there is one.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            var fingerprintManager = FingerprintManagerCompat.From(Activity);

            if (!fingerprintManager.IsHardwareDetected)
            {
                switchFingerPrint.Visibility = ViewStates.Gone;
            }
            ValidateUserAutomaticLogoffBiometric();
        }

        /// <summary>
        /// Attaches the identifier and password listeners, the login and recovery actions, and all
        /// help-dialog interactions.
        /// </summary>
        void SetFieldsEvents()
        {
            // Every identifier edit has the presenter re-validate the text for the current mode,
            // showing any error on textInputLayout, and then notifies it that values changed. The
            // password hint is hidden while the identifier is being edited.
            emailEditText.TextChanged += delegate
            {
                loginFragmentPresenter.OnEmailChanged(isphone, textInputLayout);
                loginFragmentPresenter.ValuesHaveChanged();
                hintpass.Visibility = ViewStates.Gone;
            };

            // Every password edit notifies the presenter and shows the password hint.
            passwordEditText.TextChanged += delegate
            {
                loginFragmentPresenter.ValuesHaveChanged();
                hintpass.Visibility = ViewStates.Visible;
            };

            // A fresh LoadingDialog is created on each click before the presenter starts the
            // login. This gives ShowLoadingDialog and HideLoadingDialog an instance to work on.
            loginButton.Click += delegate
            {
                loadingDialog = new LoadingDialog(Activity);
                loginFragmentPresenter.OnLoginButtonUniqueIDClicked(isphone);
            };

            // The analytics event is sent before the presenter handles the recovery, so it is
            // recorded even if navigation fails.
            recoverpasswordButton.Click += delegate
            {
                BradeLia.Droid.Modules.AdobeAnalytics.AdobeHelper.TrackEvent(
                    true,
                    "password_recovery");
                loginFragmentPresenter.OnRecoverPasswordButtonClicked();
            };

            recoverusernameButton.Click += delegate
            {
                BradeLia.Droid.Modules.AdobeAnalytics.AdobeHelper.TrackEvent(
                    true,
                    "username_recovery");
                loginFragmentPresenter.OnRecoverUsernameButtonClicked();
            };

            // The help dialog always opens on its first page, with the FAQ list (secondaryview)
            // hidden. The faqs row reveals the list, the back arrow hides it again, and either
            // close button dismisses the whole dialog.
            helpButton.Click += delegate
            {
                secondaryview.Visibility = ViewStates.Gone;
                faqDialog.Show();
            };

            faqs.Click += delegate
            {
                secondaryview.Visibility = ViewStates.Visible;
            };

            // Opens a URL built by CrossFunctionsUniqueId with the view action, so the system
            // chooses which app handles it.
            whatsapp.Click += delegate
            {
                string uri = CrossFunctionsUniqueId.RetrieveWhatsappFAQURL("RIO");
                var whatsAppIntent = new Intent(Intent.ActionView, Uri.Parse(uri));
                Activity.StartActivity(whatsAppIntent);
            };

            callphone.Click += delegate
            {
                var phoneString = CrossFunctionsUniqueId.RetrievePhoneFAQURL("RIO");
                // EscapeDataString percent-encodes the number, so characters like '+' or spaces
                // survive inside the tel: URI: "+1 2" becomes "%2B1%202". ActionDial only opens
                // the dialer and does not place the call.
                var phoneNumber = Android.Net.Uri.Parse($"tel:{System.Uri.EscapeDataString(phoneString)}");
                var dialIntent = new Intent(Intent.ActionDial, phoneNumber);
                Activity.StartActivity(dialIntent);
            };

            // Each FAQ question toggles its answer. Gone becomes Visible, and any other state,
            // including Invisible, becomes Gone.
            ifNotRememberButton.Click += delegate
            {
                if (ifNotRememberText.Visibility == ViewStates.Gone)
                {
                    ifNotRememberText.Visibility = ViewStates.Visible;
                }
                else
                {
                    ifNotRememberText.Visibility = ViewStates.Gone;
                }
            };

            IforgotMyPassword.Click += delegate
            {
                if (IforgotMyPasswordResponse.Visibility == ViewStates.Gone)
                {
                    IforgotMyPasswordResponse.Visibility = ViewStates.Visible;
                }
                else
                {
                    IforgotMyPasswordResponse.Visibility = ViewStates.Gone;
                }
            };

            IamNotReceivingSMSEmail.Click += delegate
            {
                if (IamNotReceivingSMSEmailResponse.Visibility == ViewStates.Gone)
                {
                    IamNotReceivingSMSEmailResponse.Visibility = ViewStates.Visible;
                }
                else
                {
                    IamNotReceivingSMSEmailResponse.Visibility = ViewStates.Gone;
                }
            };

            howLoginSocial.Click += delegate
            {
                if (howLoginSocialResponse.Visibility == ViewStates.Gone)
                {
                    howLoginSocialResponse.Visibility = ViewStates.Visible;
                }
                else
                {
                    howLoginSocialResponse.Visibility = ViewStates.Gone;
                }
            };

            WhydoIneedtologintitle.Click += delegate
            {
                if (WhydoIneedtologinResponse.Visibility == ViewStates.Gone)
                {
                    WhydoIneedtologinResponse.Visibility = ViewStates.Visible;
                }
                else
                {
                    WhydoIneedtologinResponse.Visibility = ViewStates.Gone;
                }
            };

            closeDialogSecondary.Click += delegate
            {
                faqDialog.Dismiss();
            };

            closeDialog.Click += delegate
            {
                faqDialog.Dismiss();
            };

            backDialog.Click += delegate
            {
                secondaryview.Visibility = ViewStates.Gone;
            };
        }

        /// <summary>
        /// Returns the identifier the presenter logs in with. The masked text shown in the
        /// stored-user rows is never returned.
        /// </summary>
        public string GetEmail()
        {
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            // A stored session with a non-empty UsernameLogin is used only while one of the
            // stored-user rows is visible. After the user switches, both rows are Gone and the
            // typed text is returned instead.
            if (userSession != null && !userSession.UsernameLogin.IsNullOrEmpty())
            {
                if (linearMailLoginWithoutBiometric.Visibility == ViewStates.Visible || linearMailLoginBiometric.Visibility == ViewStates.Visible)
                {
                    if (!userSession.IsPhoneLogin)
                    {
                        return userSession?.UsernameLogin;
                    }
                    else
                    {
                        // For phone logins the stored value loses its first two characters:
                        // "ab98765" becomes "98765".
                        return userSession?.UsernameLogin.Substring(2);
                    }
                }
                else
                {
                    return emailEditText.Text;
                }
            }
            else
            {
                return emailEditText.Text;
            }
        }

        /// <summary>
        /// Returns the text of the spinner's currently selected item, which
        /// LoadPhoneIdentificationSpinner sets to index 1 by default.
        /// </summary>
        public string GetCountry()
        {
            return phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString();
        }

        /// <summary>
        /// Shows the error on whichever TextInputLayout the presenter passes in, not necessarily
        /// the main identifier field.
        /// </summary>
        public void ShowEmailError(string error, TextInputLayout textInputLayout)
        {
            textInputLayout.ErrorEnabled = true;
            textInputLayout.Error = error;
        }

        public void HideEmailError(TextInputLayout textInputLayout)
        {
            textInputLayout.ErrorEnabled = false;
            textInputLayout.Error = null;
        }

        public string GetPassword()
        {
            return passwordEditText.Text;
        }

        /// <summary>
        /// The presenter toggles these two methods to gate the login button on its own validation.
        /// </summary>
        public void EnableSubmitButton()
        {
            loginButton.Enabled = true;
        }

        public void DisableSubmitButton()
        {
            loginButton.Enabled = false;
        }

        public void HideKeyBoard()
        {
        }

        /// <summary>
        /// Depends on loadingDialog, which only the login button click assigns.
        /// </summary>
        public void ShowLoadingDialog()
        {
            loadingDialog.ShowDialog();
        }

        public void HideLoadingDialog()
        {
            loadingDialog.HideDialog();
        }

        public void ShowLoginErrorDialog(string errorMessage, string primaryButtonText)
        {
            // Single-button modal whose button closes it through the errorDialog field.
            errorDialog = new GenericModalDialog(errorMessage, primaryButtonText, () => { errorDialog.Dismiss(); });
            errorDialog.Show(Activity.SupportFragmentManager, TAG);
        }

        public void ShowLoginRegisterErrorDialog(string errorMessage, string primaryButtonText, string secundaryButtonText)
        {
            // Same modal with a second button that leads into registration.
            errorDialog = new GenericModalDialog(errorMessage, primaryButtonText, () => { errorDialog.Dismiss(); }, secundaryButtonText, NavigateToRegister);
            errorDialog.Show(Activity.SupportFragmentManager, TAG);
        }

        /// <summary>
        /// Opens the registration flow at the birth-date step and tags it with ORIGIN "REGISTER".
        /// </summary>
        void NavigateToRegister()
        {
            var arguments = new Bundle();
            arguments.PutString(ORIGIN, "REGISTER");
            navController.Navigate(Resource.Id.regisBirthDateFragment, arguments);
        }

        /// <summary>
        /// Saves the current switch state as the fingerprint preference and stamps the current time
        /// for automatic logoff, then navigates home. The pop-up-to inclusive on loginUserFragment
        /// removes the login screen from the back stack, so Back does not return here.
        /// </summary>
        public void NavigateToHome()
        {
            bool resultFingerprint = SwitchFingerPrint();

            ValidationUtility.UpdateFingerPrint(resultFingerprint);
            ValidationUtility.UpdateAutomaticLogoff(DateTimeOffset.Now);

            Navigate(Resource.Id.nav_sac)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(upTo: Resource.Id.loginUserFragment, inclusive: true)
                .Execute();
        }

        /// <summary>
        /// These navigation targets all use the ToLoadPage options and an empty bundle.
        /// </summary>
        public void NavigateToCompletionConsent()
        {
            navController.Navigate(Resource.Id.completionConsentFragment, new Bundle(), ToLoadPage());
        }

        /// <summary>
        /// Sends the user to the remaining-personal-data screen with ORIGIN "COMPLETIONCONSENTS",
        /// so that screen knows it was reached from the consent path.
        /// </summary>
        public void NavigateToCompletionConsentWithPreregister()
        {
            var arguments = new Bundle();
            arguments.PutString(ORIGIN, "COMPLETIONCONSENTS");
            navController.Navigate(Resource.Id.remainingPersonalDataFragment, arguments, ToLoadPage());
        }

        public void NavigateToCompletion()
        {
            navController.Navigate(Resource.Id.completionFragment, new Bundle(), ToLoadPage());
        }

        public void NavigateToMerge()
        {
            navController.Navigate(Resource.Id.socialProductMergeFragment, new Bundle(), ToLoadPage());
        }

        public void NavigateToReverseMerge()
        {
            navController.Navigate(Resource.Id.inverseSocialProductMergeFragment, new Bundle(), ToLoadPage());
        }

        /// <summary>
        /// Starts a social login. Google stays inside the app on socialLoginFragment. Facebook
        /// opens an external browser at a URL built by UserBusinessFacade.
        /// </summary>
        public void NavigateToSocialLogin(View v)
        {
            // Any view other than the Google button is treated as Facebook.
            var provider = v.Id == Resource.Id.btnLoginGoogle ? "google" : "facebook";
            var arguments = new Bundle();
            arguments.PutString("IDP", provider);
            // The provider is stored on DataManager before either branch runs, so later screens
            // can read which one was chosen.
            DataManager.socialProvider = provider;

            // The IDP bundle is used only in the Google branch. The Facebook branch passes the
            // provider inside the URL instead.
            if (provider.Equals("facebook"))
            {
                var url = UserBusinessFacade.GetURLFacebookForPlatform(provider, "RIO", "ANDROID");
                Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                StartActivity(browserIntent);
            }
            else
            {
                navController.Navigate(Resource.Id.socialLoginFragment, arguments, ToLoadPage());
            }
            // The registration step-one screen is tracked for both providers after the navigation
            // has been started.
            AdobeTrackRegisterStep1();
        }

        /// <summary>
        /// Both recovery screens are opened with no arguments.
        /// </summary>
        public void NavigateToPasswordRecovery()
        {
            navController.Navigate(Resource.Id.passwordRecoveryEmailFragment, null, ToLoadPage());
        }

        public void NavigateToUserRecovery()
        {
            navController.Navigate(Resource.Id.retrieveUsernameFragment, null, ToLoadPage());
        }

        /// <summary>
        /// These return localized texts from the app resources for the presenter. Reading Resources
        /// needs the fragment to be attached to its activity.
        /// </summary>
        public string ErrorSystemError()
        {
            return Resources.GetString(Resource.String.login_system_error);
        }

        public string ErrorInternetConection()
        {
            return Resources.GetString(Resource.String.login_internet_error);
        }

        public string ErrorRegister()
        {
            return Resources.GetString(Resource.String.no_register_login_register);
        }

        public string ErrorLogin()
        {
            return Resources.GetString(Resource.String.no_register_login_login);
        }

        public string ErrorNoRegisterLoginCancel()
        {
            return Resources.GetString(Resource.String.no_register_login_cancel);
        }

        public string ErrorNoRegisterLoginRegist()
        {
            return Resources.GetString(Resource.String.no_register_login_go_register);
        }

        public string AgreeTextButton()
        {
            return Resources.GetString(Resource.String.login_loggin);
        }

        /// <summary>
        /// Fills the spinner from the phone_identification string array using the platform's simple
        /// item layouts. It preselects index 1, the second entry, which GetCountry returns unless
        /// the user changes it.
        /// </summary>
        void LoadPhoneIdentificationSpinner(MaterialSpinner Spinner)
        {
            var adapter = ArrayAdapter<string>.CreateFromResource(
                    Activity, Resource.Array.phone_identification, Android.Resource.Layout.SimpleSpinnerItem);

            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(1);
        }

        public void HideEmailError()
        {
        }

        /// <summary>
        /// Full-screen modal that can't be cancelled with Back. Each of its actions, whether OK,
        /// recover username, recover password, register or close, dismisses it.
        /// </summary>
        public void InvalidDataError()
        {
            Dialog dialog = new Dialog(Activity, Resource.Style.FullscreenTheme);
            dialog.SetCancelable(false);
            dialog.SetContentView(Resource.Layout.invalid_user_modal);
            TextView btnOk = dialog.FindViewById<TextView>(Resource.Id.btnOk);

            LinearLayout linearClose = dialog.FindViewById<LinearLayout>(Resource.Id.linearclose);

            SpannableStringBuilder builderBtnOk = new SpannableStringBuilder();
            ForegroundColorSpan foregroundColorSpanBtnOk = new ForegroundColorSpan(Color.ParseColor("#FF0F64"));
            SpannableString btnOkText = new SpannableString(btnOk.Text);

            // Colours the first 11 characters of the OK text. That text must have at least 11
            // characters, or SetSpan throws.
            btnOkText.SetSpan(foregroundColorSpanBtnOk, 0, 11, SpanTypes.ExclusiveExclusive);
            btnOk.TextFormatted = btnOkText;

            btnOk.Click += delegate
        {
            dialog.Dismiss();
        };

            TextView recoveryUsername = dialog.FindViewById<TextView>(Resource.Id.recoveryUsername);
            TextView recoveryPassword = dialog.FindViewById<TextView>(Resource.Id.recoveryPassword);
            TextView doesntHaveFoy = dialog.FindViewById<TextView>(Resource.Id.doesntHaveFor);

            SpannableString recoveryUsernameSS = new SpannableString(recoveryUsername.Text);
            // Reuses the same colour span on the first 19 characters of the username-recovery
            // text, which must be at least that long.
            recoveryUsernameSS.SetSpan(foregroundColorSpanBtnOk, 0, 19, SpanTypes.ExclusiveExclusive);
            recoveryUsername.TextFormatted = recoveryUsernameSS;

            // The recovery links go through the presenter just like the main screen's links, and
            // then close the modal.
            recoveryUsername.Click += delegate
            {
                loginFragmentPresenter.OnRecoverUsernameButtonClicked();
                dialog.Dismiss();
            };
            recoveryPassword.Click += delegate
            {
                loginFragmentPresenter.OnRecoverPasswordButtonClicked();
                dialog.Dismiss();
            };
            doesntHaveFoy.Click += delegate
            {
                NavigateToRegister();
                dialog.Dismiss();
            };
            linearClose.Click += delegate
            {
                dialog.Dismiss();
            };
            dialog.Show();
        }

        /// <summary>
        /// Sends a fixed analytics state for registration step one, with the same page name used as
        /// the screen name. NavigateToSocialLogin calls it.
        /// </summary>
        private void AdobeTrackRegisterStep1()
        {
            Dictionary<string, string> analyticsMap = new Dictionary<string, string> {
                    {"digitalProperty", "app"},
                    {"server", "app-prelogin area"},
                    {"language", "pt"},
                    {"level1", "prelogin-home"},
                    {"level2", "registration"},
                    {"level3", "step1"},
                    {"copyPageName", "app:br:prelogin-home:registration:step1"},
                    {"userStatus", "not logged"},
                    {"processType", "transactional"},
                    {"processName", "registration"},
                    {"userType", ""},
                    {"processSubType", ""},
                    {"processVersion", ""},
                    {"processStepName", "step1"},
                    {"processStepNumber", "1"},
                    {"processEngagement", ""},
                };
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step1", analyticsMap);
        }

        public void NavigateToSslAlert()
        {
            // Delegates to the base fragment's SSL exception navigation with -1.
            NavigateToSslException(-1);
        }

        /// <summary>
        /// Read by NavigateToHome to store whether fingerprint login should be enabled.
        /// </summary>
        public bool SwitchFingerPrint()
        {
            return switchFingerPrint.Checked;
        }

        /// <summary>
        /// Pre-checks the switch when either the stored session has FingerPrint set or the
        /// "fingerPrintRegister" preference is true. It never unchecks the switch, and any
        /// exception leaves it as it was.
        /// </summary>
        public void GetFingerPrint()
        {
            try
            {
                var sharedPreferences = Preferences.GetDefaultSharedPreferences(Context);

                UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                if ((userSession != null && userSession.FingerPrint) || sharedPreferences.GetBoolean("fingerPrintRegister", false))
                {
                    switchFingerPrint.Checked = true;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// CheckedChange handler that mirrors the switch into resetSwitch, which the
        /// Verify…CompleteData methods write back.
        /// </summary>
        public void ResetSwitchFinger(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            resetSwitch = switchFingerPrint.Checked;
        }

        /// <summary>
        /// Applies the returning-user layout when a stored session with a non-empty Username
        /// exists. The identifier entry, social buttons, register link and username recovery are
        /// hidden. The saved identifier is shown masked, either with a fingerprint login button or
        /// with the password field. Without such a session nothing changes, and any exception ends
        /// the setup silently.
        /// </summary>
        public void ValidateUserAutomaticLogoffBiometric()
        {
            try
            {
                UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                // The gate checks Username, while the displayed and submitted value comes from
                // UsernameLogin.
                if (userSession != null && !userSession.Username.IsNullOrEmpty())
                {
                    // The password is cleared on every resume, so a returning user never sees a
                    // previous entry.
                    passwordEditText.Text = "";
                    isphone = userSession.IsPhoneLogin;

                    textInputLayout.Visibility = ViewStates.Gone;
                    btnLoginFacebook.Visibility = ViewStates.Gone;
                    btnLoginGoogle.Visibility = ViewStates.Gone;
                    btndonthaveloginButton.Visibility = ViewStates.Gone;
                    recoverusernameButton.Visibility = ViewStates.Gone;

                    // Both device eligibility and the session's FingerPrint flag are required. For
                    // example, an eligible device with FingerPrint false takes the password branch
                    // below.
                    if (CheckFingerprintEligibility() && userSession.FingerPrint)
                    {
                        switchFingerPrint.Checked = true;

                        linearPassword.Visibility = ViewStates.Gone;
                        btnLoginChange.Visibility = ViewStates.Visible;
                        loginButton.Visibility = ViewStates.Gone;
                        loginButtonFingerPrint.Visibility = ViewStates.Visible;
                        // Detaching before attaching keeps exactly one OnFingerPrintClick
                        // subscription on the fingerprint button and the image, however many times
                        // the screen resumes.
                        loginButtonFingerPrint.Click -= OnFingerPrintClick;
                        loginButtonFingerPrint.Click += OnFingerPrintClick;

                        fingerPrintImage.Click -= OnFingerPrintClick;
                        fingerPrintImage.Click += OnFingerPrintClick;

                        linearMailLoginBiometric.Visibility = ViewStates.Visible;

                        if (userSession.IsPhoneLogin)
                        {
                            // CallOnClick runs the phone-mode selector handler, which sets
                            // isphone, shows the spinner and clears the entry field. The spinner
                            // is then disabled so the stored number's country can't be changed.
                            btnPhoneSelect.CallOnClick();
                            string phone = AnonimizePhone(userSession?.UsernameLogin);
                            emailEditTextBiometric.Text = phone;
                            phoneidentificationspinner.Enabled = false;
                        }
                        else
                        {
                            string username = AnonimizeEmail(userSession?.UsernameLogin);
                            emailEditTextBiometric.Text = username;
                        }

                        btnPhoneSelect.Click += delegate
                        {
                            btnPhoneSelect.SetTextColor(Color.White);
                            btnMailSelect.SetTextColor(Color.Black);
                        };
                        btnMailSelect.Click += delegate
                        {
                            btnMailSelect.SetTextColor(Color.White);
                            btnPhoneSelect.SetTextColor(Color.Black);
                        };
                    }
                    else
                    {
                        if (userSession.IsPhoneLogin)
                        {
                            btnPhoneSelect.CallOnClick();
                            string phone = AnonimizePhone(userSession?.UsernameLogin);
                            emailEditTextNoBiometric.Text = phone;
                            phoneidentificationspinner.Enabled = false;
                        }
                        else
                        {
                            string username = AnonimizeEmail(userSession?.UsernameLogin);
                            emailEditTextNoBiometric.Text = username;
                        }

                        linearMailLoginWithoutBiometric.Visibility = ViewStates.Visible;

                        btnPhoneSelect.Click += delegate
                        {
                            btnPhoneSelect.SetTextColor(Color.White);
                            btnMailSelect.SetTextColor(Color.Black);
                        };
                        btnMailSelect.Click += delegate
                        {
                            btnMailSelect.SetTextColor(Color.White);
                            btnPhoneSelect.SetTextColor(Color.Black);
                        };
                    }
                    // Detaches the handler attached on the previous resume before a new one
                    // replaces it in the field.
                    changeUserImage.Click -= changeUserClick;
                    // Restores the full empty form, closes the stored session, and has the
                    // presenter re-validate the entry field in the current mode. After this,
                    // GetEmail returns the typed text because both stored-user rows are Gone.
                    changeUserClick = delegate
                    {
                        textInputLayout.Visibility = ViewStates.Visible;
                        linearPassword.Visibility = ViewStates.Visible;
                        switchFingerPrint.Visibility = ViewStates.Visible;
                        btnLoginFacebook.Visibility = ViewStates.Visible;
                        btnLoginGoogle.Visibility = ViewStates.Visible;
                        btndonthaveloginButton.Visibility = ViewStates.Visible;
                        recoverusernameButton.Visibility = ViewStates.Visible;
                        btnLoginChange.Visibility = ViewStates.Gone;
                        mailLoginBiometric.Visibility = ViewStates.Gone;
                        linearMailLoginWithoutBiometric.Visibility = ViewStates.Gone;
                        loginButton.Visibility = ViewStates.Visible;
                        loginButtonFingerPrint.Visibility = ViewStates.Gone;
                        linearMailLoginBiometric.Visibility = ViewStates.Gone;
                        phoneidentificationspinner.Enabled = true;
                        passwordEditText.Text = "";
                        CloseSession();
                        loginFragmentPresenter.OnEmailChanged(isphone, textInputLayout);
                    };
                    changeUserImage.Click += changeUserClick;

                    btnLoginChange.Click -= loginChangeClick;
                    // Same restore as the change-user link, reached from the link shown in
                    // fingerprint mode.
                    loginChangeClick = delegate
                    {
                        textInputLayout.Visibility = ViewStates.Visible;
                        linearPassword.Visibility = ViewStates.Visible;
                        switchFingerPrint.Visibility = ViewStates.Visible;
                        btnLoginFacebook.Visibility = ViewStates.Visible;
                        btnLoginGoogle.Visibility = ViewStates.Visible;
                        btndonthaveloginButton.Visibility = ViewStates.Visible;
                        recoverusernameButton.Visibility = ViewStates.Visible;
                        btnLoginChange.Visibility = ViewStates.Gone;
                        mailLoginBiometric.Visibility = ViewStates.Gone;
                        linearMailLoginWithoutBiometric.Visibility = ViewStates.Gone;
                        loginButton.Visibility = ViewStates.Visible;
                        loginButtonFingerPrint.Visibility = ViewStates.Gone;
                        linearMailLoginBiometric.Visibility = ViewStates.Gone;
                        phoneidentificationspinner.Enabled = true;
                        CloseSession();
                        passwordEditText.Text = "";

                        loginFragmentPresenter.OnEmailChanged(isphone, textInputLayout);
                    };
                    btnLoginChange.Click += loginChangeClick;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The value must contain "@"; without it emailParts[1] throws. Only the part before "@" is
        /// masked, and "*" becomes "x".
        /// </summary>
        private string AnonimizeEmail(string username)
        {
            if (!username.IsNullOrEmpty())
            {
                var emailParts = username.Split("@");
                var user = emailParts[0];
                var host = emailParts[1];
                user = ValidationsUtiils.Anonymize(user, 2, showFinalCharacters: false);
                user = user.Replace("*", "x");
                username = user + "@" + host;
                return username;
            }
            else
            {
                return username;
            }
        }

        /// <summary>
        /// Masks a stored phone number for display. If the value contains '+' anywhere, the first
        /// three characters are removed first: "+xy98765432" becomes "98765432". Null or empty
        /// input is returned unchanged.
        /// </summary>
        private string AnonimizePhone(string username)
        {
            if (!username.IsNullOrEmpty())
            {
                if (username.Contains("+"))
                {
                    username = username.Substring(3);
                }
                // The last argument is the length minus four, for example 4 for an 8-character
                // number. Any '*' the masking produces is then shown as 'x'.
                username = ValidationsUtiils.Anonymize(username, 2, username.Length - 4);
                username = username.Replace("*", "x");
                return username;
            }
            else
            {
                return username;
            }
        }

        /// <summary>
        /// Hands the activity and this fragment to AuthCallback before starting it with the saved
        /// bundle. This fragment's LoginFingerPrint and ShowErrorFingerPrintDialog are public, so
        /// the callback can report back through them.
        /// </summary>
        void CallFingerPrint()
        {
            AuthCallback callback = new AuthCallback();
            callback._activity = Activity;
            callback._loginUserFragment = this;
            callback.Start(BundleLogin);
        }

        /// <summary>
        /// A named handler, unlike the lambdas elsewhere, so ValidateUserAutomaticLogoffBiometric
        /// can remove it with -= before adding it again.
        /// </summary>
        private void OnFingerPrintClick(object sender, EventArgs e)
        {
            CallFingerPrint();
        }

        /// <summary>
        /// Full-screen fingerprint error modal that Back can't close. It shows the subtitle as its
        /// description. OK only dismisses it, while the other button dismisses it and switches the
        /// screen to password login via UsePasswordClick.
        /// </summary>
        public void ShowErrorFingerPrintDialog(string title, string subtitle)
        {
            Dialog customDialog = new Dialog(Activity, Resource.Style.FullscreenTheme);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.fingerprintblockedmodal);

            Button btnOk = customDialog.FindViewById<Button>(Resource.Id.btnOk);
            Button btnCancel = customDialog.FindViewById<Button>(Resource.Id.btnCancel);
            TextView tvdescricao = customDialog.FindViewById<TextView>(Resource.Id.nestle_tv_descriptionFingerErrorBlocked);
            tvdescricao.Text = subtitle;

            btnOk.SetTextColor(Activity.Resources.GetColor(Resource.Color.blueStateOrange));
            btnOk.Text = Activity.Resources.GetString(Resource.String.error_biometric_block);
            btnOk.Click += delegate
            {
                customDialog.Dismiss();
            };
            btnOk.Visibility = ViewStates.Visible;


            btnCancel.SetTextColor(Activity.Resources.GetColor(Resource.Color.blueStateOrange));
            btnCancel.Text = Activity.Resources.GetString(Resource.String.error_biometric_block_ok);
            btnCancel.Click += delegate
            {
                customDialog.Dismiss();
                UsePasswordClick();
            };
            customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// Moves from fingerprint to password login while keeping the masked stored identifier row
        /// visible. It shows the password field and normal login button, and hides the fingerprint
        /// button and image.
        /// </summary>
        public void UsePasswordClick()
        {
            linearMailLoginBiometric.Visibility = ViewStates.Visible;
            linearPassword.Visibility = ViewStates.Visible;
            switchFingerPrint.Visibility = ViewStates.Visible;
            btnLoginFacebook.Visibility = ViewStates.Visible;
            btnLoginGoogle.Visibility = ViewStates.Visible;
            btndonthaveloginButton.Visibility = ViewStates.Visible;
            recoverusernameButton.Visibility = ViewStates.Visible;

            btnLoginChange.Visibility = ViewStates.Gone;
            linearMailLoginWithoutBiometric.Visibility = ViewStates.Gone;
            loginButton.Visibility = ViewStates.Visible;
            loginButtonFingerPrint.Visibility = ViewStates.Gone;
            fingerPrintImage.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Goes through NavigateToHome, so the fingerprint preference and logoff time are saved
        /// just as in a password login.
        /// </summary>
        public void LoginFingerPrint()
        {
            NavigateToHome();
        }

        /// <summary>
        /// Returns true only when fingerprint hardware exists, at least one fingerprint is enrolled
        /// and the device has a secure lock screen. All three checks run. For example, hardware
        /// present but nothing enrolled gives false.
        /// </summary>
        public bool CheckFingerprintEligibility()
        {
            var fingerprintManager = FingerprintManagerCompat.From(Activity);
            bool IsAvailableFingerPrint = true;

            if (!fingerprintManager.IsHardwareDetected)
            {
                IsAvailableFingerPrint = false;
            }

            if (!fingerprintManager.HasEnrolledFingerprints)
            {
                IsAvailableFingerPrint = false;
            }

            KeyguardManager keyguardManager = (KeyguardManager)Activity.GetSystemService(Context.KeyguardService);
            if (!keyguardManager.IsKeyguardSecure)
            {
                IsAvailableFingerPrint = false;
            }

            return IsAvailableFingerPrint;
        }

        /// <summary>
        /// Closes the stored session and clears cached data, then unsubscribes from the push topic
        /// named after the first stored user. Any exception is swallowed, so a failed unsubscribe
        /// does not stop the switch to the empty form.
        /// </summary>
        void CloseSession()
        {
            try
            {
                ValidationUtility.CloseSession();
                DataUtils.Clear();
                var usersList = DataManager.RealmInstance.All<UserSession>();
                if (!usersList.IsNullOrEmpty())
                {
                    var userID = usersList.First().Username.Replace("@", "-");
                    FirebaseMessaging.Instance.UnsubscribeFromTopic(userID);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes the remembered switch state back and starts mirroring it through
        /// ResetSwitchFinger. It applies the stored-user layout only for a phone session whose
        /// UsernameLogin passes ValidatePhoneLogin. Any other stored session restores the full form
        /// with cleared masked fields. Exceptions are rethrown.
        /// </summary>
        private void VerifyIsPhoneCompleteData()
        {
            try
            {
                switchFingerPrint.Checked = resetSwitch;
                switchFingerPrint.CheckedChange += new EventHandler<CompoundButton.CheckedChangeEventArgs>(ResetSwitchFinger);
                UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                if (userSession != null && !userSession.Username.IsNullOrEmpty())
                {
                    if (userSession.IsPhoneLogin && CrossFunctionsUniqueId.ValidatePhoneLogin(userSession?.UsernameLogin))
                    {
                        string phone = AnonimizePhone(userSession?.UsernameLogin);
                        emailEditTextBiometric.Text = phone;
                        emailEditTextNoBiometric.Text = phone;

                        isphone = userSession.IsPhoneLogin;

                        textInputLayout.Visibility = ViewStates.Gone;
                        btnLoginFacebook.Visibility = ViewStates.Gone;
                        btnLoginGoogle.Visibility = ViewStates.Gone;
                        btndonthaveloginButton.Visibility = ViewStates.Gone;
                        recoverusernameButton.Visibility = ViewStates.Gone;
                        phoneidentificationspinner.Enabled = false;

                        // Same eligibility rule as on resume: fingerprint mode needs both device
                        // eligibility and the session's FingerPrint flag.
                        if (CheckFingerprintEligibility() && userSession.FingerPrint)
                        {
                            switchFingerPrint.Checked = true;
                            linearPassword.Visibility = ViewStates.Gone;
                            btnLoginChange.Visibility = ViewStates.Visible;
                            loginButton.Visibility = ViewStates.Gone;
                            loginButtonFingerPrint.Visibility = ViewStates.Visible;
                            linearMailLoginBiometric.Visibility = ViewStates.Visible;
                            mailLoginBiometric.Visibility = ViewStates.Visible;
                            emailEditTextBiometric.Visibility = ViewStates.Visible;
                            fingerPrintImage.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            linearMailLoginWithoutBiometric.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        emailEditTextBiometric.Text = "";
                        emailEditTextNoBiometric.Text = "";
                        textInputLayout.Visibility = ViewStates.Visible;
                        linearPassword.Visibility = ViewStates.Visible;
                        switchFingerPrint.Visibility = ViewStates.Visible;
                        btnLoginFacebook.Visibility = ViewStates.Visible;
                        btnLoginGoogle.Visibility = ViewStates.Visible;
                        btndonthaveloginButton.Visibility = ViewStates.Visible;
                        recoverusernameButton.Visibility = ViewStates.Visible;
                        btnLoginChange.Visibility = ViewStates.Gone;
                        mailLoginBiometric.Visibility = ViewStates.Gone;
                        linearMailLoginWithoutBiometric.Visibility = ViewStates.Gone;
                        loginButton.Visibility = ViewStates.Visible;
                        loginButtonFingerPrint.Visibility = ViewStates.Gone;
                        linearMailLoginBiometric.Visibility = ViewStates.Gone;
                        phoneidentificationspinner.Enabled = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mirror of VerifyIsPhoneCompleteData for email sessions. The stored-user layout is used
        /// only when the session is not a phone login and UsernameLogin does not pass
        /// ValidatePhoneLogin. Otherwise the full form is restored.
        /// </summary>
        private void VerifyIsEmailCompleteData()
        {
            try
            {
                switchFingerPrint.Checked = resetSwitch;
                switchFingerPrint.CheckedChange += new EventHandler<CompoundButton.CheckedChangeEventArgs>(ResetSwitchFinger);
                UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                if (userSession != null && !userSession.Username.IsNullOrEmpty())
                {
                    if (!userSession.IsPhoneLogin && !CrossFunctionsUniqueId.ValidatePhoneLogin(userSession?.UsernameLogin))
                    {
                        string username = AnonimizeEmail(userSession?.UsernameLogin);
                        emailEditTextBiometric.Text = username;
                        emailEditTextNoBiometric.Text = username;

                        isphone = userSession.IsPhoneLogin;

                        textInputLayout.Visibility = ViewStates.Gone;
                        btnLoginFacebook.Visibility = ViewStates.Gone;
                        btnLoginGoogle.Visibility = ViewStates.Gone;
                        btndonthaveloginButton.Visibility = ViewStates.Gone;
                        recoverusernameButton.Visibility = ViewStates.Gone;
                        phoneidentificationspinner.Enabled = false;

                        if (CheckFingerprintEligibility() && userSession.FingerPrint)
                        {
                            switchFingerPrint.Checked = true;
                            linearPassword.Visibility = ViewStates.Gone;
                            btnLoginChange.Visibility = ViewStates.Visible;
                            loginButton.Visibility = ViewStates.Gone;
                            loginButtonFingerPrint.Visibility = ViewStates.Visible;
                            linearMailLoginBiometric.Visibility = ViewStates.Visible;
                            mailLoginBiometric.Visibility = ViewStates.Visible;
                            emailEditTextBiometric.Visibility = ViewStates.Visible;
                            fingerPrintImage.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            linearMailLoginWithoutBiometric.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        emailEditTextBiometric.Text = "";
                        emailEditTextNoBiometric.Text = "";
                        textInputLayout.Visibility = ViewStates.Visible;
                        linearPassword.Visibility = ViewStates.Visible;
                        switchFingerPrint.Visibility = ViewStates.Visible;
                        btnLoginFacebook.Visibility = ViewStates.Visible;
                        btnLoginGoogle.Visibility = ViewStates.Visible;
                        btndonthaveloginButton.Visibility = ViewStates.Visible;
                        recoverusernameButton.Visibility = ViewStates.Visible;
                        btnLoginChange.Visibility = ViewStates.Gone;
                        mailLoginBiometric.Visibility = ViewStates.Gone;
                        linearMailLoginWithoutBiometric.Visibility = ViewStates.Gone;
                        loginButton.Visibility = ViewStates.Visible;
                        loginButtonFingerPrint.Visibility = ViewStates.Gone;
                        linearMailLoginBiometric.Visibility = ViewStates.Gone;
                        phoneidentificationspinner.Enabled = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lets the presenter read the current phone/mail mode.
        /// </summary>
        public bool GetIsPhone()
        {
            return isphone;
        }
    }
}
