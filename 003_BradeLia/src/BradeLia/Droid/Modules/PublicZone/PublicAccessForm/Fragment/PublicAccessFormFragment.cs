/*
 * Runs a public, pre-login form where the user enters a CPF or CNPJ document and, in non-register
 * flows, a supply number. The "ORIGIN" argument sets the titles, the document selector mode, which
 * validation runs and which fields are visible. Field events and the next button pass the input to
 * PublicAccessFormPresenter. The presenter calls back through IPublicAccessForm to enable the
 * button, show errors or move to the payment, no-light, registration or help screens. Each
 * navigation writes its keys into one shared bundle, which is the fragment's own Arguments object.
 * The registration steps also send screen-tracking data through AdobeHelper, including an error
 * step built from a ServiceResponse.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;
using Google.Android.Material.Button;
using Google.Android.Material.TextField;
using Data.models.Home;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.DocumentSelector.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.PublicAccessForm.IView;
using BradeLia.Droid.Modules.PublicZone.PublicAccessForm.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using static BradeLia.Droid.Modules.Utils.ValidationAndroid;

namespace BradeLia.Droid.Modules.PublicZone.PublicAccessForm.Fragment
{
    /// <summary>
    /// IOnClickListener is used only for the supply field's end icon (see OnClick).
    /// IPublicAccessForm is the surface that the presenter calls back into.
    /// </summary>
    public class PublicAccessFormFragment : BaseFragment, View.IOnClickListener, IPublicAccessForm
    {
        /// <summary>
        /// GetExtras replaces this with Arguments, so every later PutString writes into the
        /// fragment's own arguments. Keys are never removed: after NavigateToReportNoLight, for
        /// example, SUPPLY_OBJ is still there when NavigateToUsernameRecovery sends the same
        /// bundle.
        /// </summary>
        private Bundle bundle = new Bundle();
        private PublicAccessFormPresenter presenter;
        
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;

        private TextView titleTextView;
        private TextView subTitleTextView;
        private TextView supplySearchButton;
        private TextView registerCNPJ;

        private DocumentSelector typeDocumentSelector;
        private EditText supplyNumberEditText;
        private TextInputLayout supplyNumberTextInputLayout;
        private Button publicAccessFormNextButton;

        /// <summary>
        /// Read once from the "ORIGIN" argument and must not be null, because OnViewCreated calls
        /// origin.Equals and SetFieldEvents calls origin.Contains on it.
        /// </summary>
        private string origin;
        
        
        private static Context context;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.public_access_form;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);

            titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            subTitleTextView = view.FindViewById<TextView>(Resource.Id.subTitleTextView);
            supplySearchButton = view.FindViewById<TextView>(Resource.Id.supplySearchButton);
            supplyNumberTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.supplyNumberTextInputLayout);

            typeDocumentSelector = view.FindViewById<DocumentSelector>(Resource.Id.typeDocumentSelector);
            supplyNumberEditText = view.FindViewById<EditText>(Resource.Id.supplyNumberEditText);
            publicAccessFormNextButton = view.FindViewById<Button>(Resource.Id.publicAccessFormNextButton);
            registerCNPJ = view.FindViewById<TextView>(Resource.Id.registerCNPJ);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter is created before SetFieldEvents because the focus and text handlers
            // call it directly.
            presenter = new PublicAccessFormPresenter(this);
            context = Activity.BaseContext;

            SetNavController(view);
            // GetExtras must run before SetUpTitle, SetFieldEvents and SetOriginNavigationFrom,
            // because all three read origin.
            GetExtras();
            SetUpTitle();
            SetFieldEvents();
            SetDocumentSelectorValues();
            // The step 1 screen is tracked every time the view is created. A separate event is
            // sent as well when the caller passed a non-empty ADOBE_TRANSACTION argument.
            AdobeTrackRegisterStep1();
            if (!string.IsNullOrEmpty(Arguments.GetString("ADOBE_TRANSACTION")))
            {
                AdobeHelper.TrackEvent(true, Arguments.GetString("ADOBE_TRANSACTION"));
            }
            SetOriginNavigationFrom();
            // Only the exact value "REGISTER" makes the CNPJ hint text clickable.
            // "REGISTER_COMPANY" fails this check, even though it counts as a register flow in the
            // Contains checks in SetFieldEvents.
            if (origin.Equals("REGISTER"))
            {
                EventNavigateToRegisterCPNJ(view, registerCNPJ);
            }
        }

        private void GetExtras()
        {
            bundle = Arguments;
            origin = Arguments.GetString("ORIGIN");
        }

        private void SetOriginNavigationFrom()
        {
            // Uses exact matches. "REGISTER" starts the selector in CPF mode, "REGISTER_COMPANY"
            // uses SetDocumentTypeInit, and every other origin, including payment and no-light,
            // offers both CPF and CNPJ.
            switch (origin)
            {
                case "REGISTER":
                    typeDocumentSelector.SetDocumentTypeCPFInit();
                    break;
                case "REGISTER_COMPANY":
                    typeDocumentSelector.SetDocumentTypeInit();
                    break;
                default:
                    typeDocumentSelector.SetDocumentTypeCPFCNPJInit();
                    break;
            }
        }

        private void SetUpTitle()
        {
            // Only "REGISTER" hides the main title and shows the registerCNPJ text. "COMPLETION",
            // "COMPLETIONCONSENTS" and unknown origins all get the same three strings.
            switch (origin)
            {
                case "PUBLIC_REPORT_NO_LIGHT":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.public_zone_view_title_no_light));
                    titleTextView.Text = Resources.GetString(Resource.String.no_light_access_form_title);
                    subTitleTextView.Text = Resources.GetString(Resource.String.no_light_access_form_subtitle);
                    break;

                case "PUBLIC_PAYMENT":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.payment_home_toolbar));
                    titleTextView.Text = Resources.GetString(Resource.String.private_payment_home_title);
                    subTitleTextView.Text = Resources.GetString(Resource.String.private_payment_home_subtitle);
                    break;

                case "REGISTER":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.register_public_view_title));
                    titleTextView.Text = Resources.GetString(Resource.String.register_home_title);
                    titleTextView.Visibility = ViewStates.Gone;
                    subTitleTextView.Text = Resources.GetString(Resource.String.register_home_subtitle);
                    registerCNPJ.Visibility = ViewStates.Visible;
                    break;

                case "COMPLETION":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.register_public_view_title));
                    titleTextView.Text = Resources.GetString(Resource.String.register_home_title);
                    subTitleTextView.Text = Resources.GetString(Resource.String.register_completition_home_subtitle);
                    break;

                case "COMPLETIONCONSENTS":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.register_public_view_title));
                    titleTextView.Text = Resources.GetString(Resource.String.register_home_title);
                    subTitleTextView.Text = Resources.GetString(Resource.String.register_completition_home_subtitle);
                    break;

                default:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.register_public_view_title));
                    titleTextView.Text = Resources.GetString(Resource.String.register_home_title);
                    subTitleTextView.Text = Resources.GetString(Resource.String.register_completition_home_subtitle);
                    break;
            }
        }

        private void SetFieldEvents()
        {
            typeDocumentSelector.SetActionOnLostFocus(() =>
                    {
                        // Any origin containing "REGISTER" (for example "REGISTER_COMPANY") gets
                        // the registration validation when the selector loses focus. Every other
                        // origin gets the plain form validation.
                        if (origin.Contains("REGISTER"))
                            presenter.ValidateFormRegister();
                        else
                            presenter.ValidateForm();
                    });
            
            // Typing undoes the red text and field error that the ShowSupplyError methods set,
            // then revalidates. This always calls ValidateForm, even in register flows.
            supplyNumberEditText.TextChanged += (c, e) => { 
                supplyNumberEditText.SetTextColor(Color.Black);
                supplyNumberTextInputLayout.Error = null;
                presenter.ValidateForm(); 
            };
                
            supplySearchButton.Click += (c, e) => {
                // Register flows pass "SEARCH_SUPPLY" as the origin to the search screen, and
                // SupplyNumberHelpFragment has its own title case for that value. Other flows pass
                // their origin through unchanged.
                if (origin.Contains("REGISTER"))
                    bundle.PutString("ORIGIN", "SEARCH_SUPPLY");
                else
                    bundle.PutString("ORIGIN", origin);
                // These are the same VALUE, TYPE and VALID keys that SetDocumentSelectorValues
                // reads to prefill the selector.
                bundle.PutString("VALUE", typeDocumentSelector.Value);
                bundle.PutString("TYPE", typeDocumentSelector.DocumentTypeSelected);
                bundle.PutBoolean("VALID", typeDocumentSelector.IsValidValue());

                Navigate(Resource.Id.action_publicAccessFormFragment_to_cpfSearchFragment)
                    .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                    .SetExtra(bundle)
                    .Execute();
            };

            // Tapping the end icon on the supply field reaches OnClick and opens the help screen.
            supplyNumberTextInputLayout.SetEndIconOnClickListener(this);

            // The presenter call goes through the view state component instead of being called
            // directly. Each result callback then sets that component's state: success in the
            // error paths, fail in ShowServiceError.
            publicAccessFormNextButton.Click += (c, e) => viewStateComponent.ExecuteMethod(SendDataSupply);

            // Register flows hide the supply number input and the search link, and clear the text.
            // As a result, SendDataSupply and NavigateToRegister pass an empty supply number
            // there.
            if (origin.Contains("REGISTER"))
            {
                supplyNumberTextInputLayout.Visibility = ViewStates.Gone;
                supplyNumberEditText.Text = null;
                supplySearchButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The presenter receives the current document value, the supply text and the origin. It
        /// reports its outcome through the IPublicAccessForm callbacks below.
        /// </summary>
        public void SendDataSupply() => presenter.ValidateSupply(typeDocumentSelector.Value, supplyNumberEditText.Text, origin);
        public string GetSupplyNumber() => supplyNumberEditText.Text;
        public bool GetValidTypeDocument() => typeDocumentSelector.IsValidValue();

        /// <summary>
        /// Called by the presenter after validation, so the next button's enabled state follows the
        /// presenter's rules rather than local checks.
        /// </summary>
        public void SetEnableForm(bool flag) => publicAccessFormNextButton.Enabled = flag;
        
        public void OnClick(View v) => ShowSupplyNumberHelp();
        
        public void ShowSupplyNumberHelp()
        {
            // Passes the current origin and document state so the help screen can choose its title
            // from ORIGIN.
            bundle.PutString("ORIGIN", origin);
            bundle.PutString("VALUE", typeDocumentSelector.Value);
            bundle.PutString("TYPE", typeDocumentSelector.DocumentTypeSelected);
            bundle.PutBoolean("VALID", typeDocumentSelector.IsValidValue());

            Navigate(Resource.Id.action_publicFormFragment_to_supplyNumberHelpFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
            
        }

        /// <summary>
        /// The supply is stored as a JSON string under SUPPLY_OBJ. CLIENT_ID and VALUE both receive
        /// the same document value.
        /// </summary>
        public void NavigateToReportNoLight(ListaSuministro supply)
        {
            bundle.PutString("ORIGIN", origin);
            bundle.PutString("SUPPLY_OBJ", JsonConvert.SerializeObject(supply));
            bundle.PutString("CLIENT_ID", typeDocumentSelector.Value);
            bundle.PutString("VALUE", typeDocumentSelector.Value);
            bundle.PutString("TYPE", typeDocumentSelector.DocumentTypeSelected);
            bundle.PutBoolean("VALID", typeDocumentSelector.IsValidValue());

            Navigate(Resource.Id.action_publicFormFragment_to_publicNoLightHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToPayment()
        {
            bundle.PutString("ORIGIN", origin);
            bundle.PutString("CLIENT_ID", typeDocumentSelector.Value);
            // The raw supply text goes under SUPPLY_NUMBER. Register navigation uses the key
            // SUPPLYNUM for the same field, so the two destinations read different keys.
            bundle.PutString("SUPPLY_NUMBER", supplyNumberEditText.Text);
            bundle.PutString("VALUE", typeDocumentSelector.Value);
            bundle.PutString("TYPE", typeDocumentSelector.DocumentTypeSelected);
            bundle.PutBoolean("VALID", typeDocumentSelector.IsValidValue());

            Navigate(Resource.Id.action_publicAccessForm_to_paymentHomeFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToRegister(string nameUsr, string surname, string email, string phone)
        {
            // When CNPJ is selected, this opens the external registration page in a browser and
            // returns early. In that case no user data is stored, step 2 is not tracked and no
            // in-app navigation happens.
            if (typeDocumentSelector.DocumentTypeSelected == "CNPJ")
            {
                BrowserUtils.OpenBrowser(Activity, "https://www.utility.example/pt/servico/cadastre-se.html?agios=true");
                return;
            }
            bundle.PutString("ORIGIN", origin);
            bundle.PutString("USER", nameUsr);
            bundle.PutString("PHONE", phone);
            bundle.PutString("SURNAME", surname);
            bundle.PutString("EMAIL", email);
            bundle.PutString("VALUE", typeDocumentSelector.Value);
            bundle.PutString("SUPPLYNUM", supplyNumberEditText.Text);
            bundle.PutBoolean("VALID", typeDocumentSelector.IsValidValue());
            // Step 2 is tracked only for the CPF path, right before moving to the data preparation
            // screen.
            AdobeTrackRegisterStep2();
            Navigate(Resource.Id.action_publicFormFragment_to_prepareDataFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        public void ShowSupplyError()
        {
            // For CNPJ or CPF, this tracks a failed step with a fixed 400 response carrying the
            // same text as the dialog, then shows that dialog. If neither type is set, no tracking
            // or dialog happens, but the field is still marked as invalid below.
            if (typeDocumentSelector.IsCnpj())
            {
                AdobeTrackRegisterStepKO(new Data.services.Result.ServiceResponse() { Message = "CNPJ ou número do cliente não identificados, por favor, incluir CNPJ do titular da conta e número do cliente correspondente para criação do cadastro.", StatusCode = 400 });
                ValidationAndroid.EventDialogDialogRegister(Activity, "CNPJ ou número do cliente não identificados, por favor, incluir CNPJ do titular da conta e número do cliente correspondente para criação do cadastro.", Common_Android.CrossSectionalComponents.CrossViewControllers.MessageActionDismissDialog.TYPE_OK);
            }
                
            if (typeDocumentSelector.IsCpf())
            {
                AdobeTrackRegisterStepKO(new Data.services.Result.ServiceResponse() { Message = "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B\r\n\r\n\u200BCaso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B", StatusCode = 400 });
                ValidationAndroid.EventDialogDialogRegisterClickableCPFNotFound(Activity, "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B\r\n\r\n\u200BCaso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B", Common_Android.CrossSectionalComponents.CrossViewControllers.MessageActionDismissDialog.TYPE_OK);
            }
                    
            // The success state is set instead of the fail state, so the form stays in place with
            // the inline error. Color.Rgb(230, 20, 0) is the red that the TextChanged handler
            // resets to black.
            viewStateComponent.ShowSuccessState();
            supplyNumberTextInputLayout.Error = GetString(Resource.String.public_access_form_error_supply);
            supplyNumberEditText.SetTextColor(Color.Rgb(230, 20, 0));
            
        }

        /// <summary>
        /// Unlike the overload above, this tracks the failure using the response from the
        /// presenter, once and before the type check, so the logged status and message come from
        /// the service.
        /// </summary>
        public void ShowSupplyError(Data.services.Result.ServiceResponse response)
        {
            AdobeTrackRegisterStepKO(response);
            if (typeDocumentSelector.IsCnpj())
                ValidationAndroid.EventDialogDialogRegister(Activity, "CNPJ ou número do cliente não identificados, por favor, incluir CNPJ do titular da conta e número do cliente correspondente para criação do cadastro.", Common_Android.CrossSectionalComponents.CrossViewControllers.MessageActionDismissDialog.TYPE_OK);
            if (typeDocumentSelector.IsCpf())
                ValidationAndroid.EventDialogDialogRegisterClickableCPFNotFound(Activity, "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B\r\n\r\n\u200BCaso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B", Common_Android.CrossSectionalComponents.CrossViewControllers.MessageActionDismissDialog.TYPE_OK);
                    
            viewStateComponent.ShowSuccessState();
            supplyNumberTextInputLayout.Error = GetString(Resource.String.public_access_form_error_supply);
            supplyNumberEditText.SetTextColor(Color.Rgb(230, 20, 0));
            
        }

        private void NavigateToOptionAlreadyRegister()
        {
            // Overwrites ORIGIN in the shared bundle with "REGISTER" for the option screen,
            // whatever this form's origin was.
            bundle.PutString("ORIGIN", "REGISTER");

            Navigate(Resource.Id.action_publicaccessFormFragment_to_optionAlreadyRegisterFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// For an account that already exists, CNPJ gets a dialog with the shared existing-user
        /// message, while CPF moves on to the already-registered options screen. Both cases still
        /// run the field error styling below.
        /// </summary>
        public void ShowSupplyAccountAlreadyRegister(Data.services.Result.ServiceResponse response)
        {
            AdobeTrackRegisterStepKO(response);
            if (typeDocumentSelector.IsCnpj())
                ValidationAndroid.EventDialogDialogRegister(Activity, global::Common.functions.CommonsConstantsBR_RIO.MESSAGE_DIALOG_USER_EXISTING_FIELDS, Common_Android.CrossSectionalComponents.CrossViewControllers.MessageActionDismissDialog.TYPE_OK);
            if (typeDocumentSelector.IsCpf())
                NavigateToOptionAlreadyRegister();

            viewStateComponent.ShowSuccessState();
            supplyNumberTextInputLayout.Error = GetString(Resource.String.public_access_form_error_supply);
            supplyNumberEditText.SetTextColor(Color.Rgb(230, 20, 0));
        }

        /// <summary>
        /// This is the only path that puts the view state component into its fail state. The
        /// validation errors above all use the success state.
        /// </summary>
        public void ShowServiceError()
        {
            viewStateComponent.ShowFailState();
        }

        private void SetDocumentSelectorValues()
        {
            // The form is prefilled only when VALID is true and TYPE is exactly "CNPJ" or "CPF".
            // Any other combination leaves the selector empty.
            if (Arguments.GetBoolean("VALID"))
            {
                if (Arguments.GetString("TYPE") == "CNPJ")
                    typeDocumentSelector.SetCNPJValue = Arguments.GetString("VALUE");
                else if (Arguments.GetString("TYPE") == "CPF")
                    typeDocumentSelector.SetCPFValue = Arguments.GetString("VALUE");
            }
        }

        private void AdobeTrackRegisterStep1()
        {
            // The step 1, step 2 and KO methods build the same keys. Only level3, copyPageName,
            // processStepName and processStepNumber change, and the page name passed to
            // TrackScreen must match copyPageName.
            Dictionary<string, string> adobeData = new Dictionary<string, string>();
            adobeData.Add("digitalProperty", "app");
            adobeData.Add("server", "app-prelogin area");
            adobeData.Add("language", "pt");
            adobeData.Add("level1", "prelogin-home");
            adobeData.Add("level2", "registration");
            adobeData.Add("level3", "step1");
            adobeData.Add("copyPageName", "app:br:prelogin-home:registration:step1");
            adobeData.Add("userStatus", "not logged");
            adobeData.Add("processType", "transactional");
            adobeData.Add("processName", "registration");
            adobeData.Add("userType", "");
            adobeData.Add("processSubType", "");
            adobeData.Add("processVersion", "");
            adobeData.Add("processStepName", "step1");
            adobeData.Add("processStepNumber", "1");
            adobeData.Add("processEngagement", "");

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step1", adobeData);
        }
        private void AdobeTrackRegisterStep2()
        {
            Dictionary<string, string> adobeData = new Dictionary<string, string>();
            adobeData.Add("digitalProperty", "app");
            adobeData.Add("server", "app-prelogin area");
            adobeData.Add("language", "pt");
            adobeData.Add("level1", "prelogin-home");
            adobeData.Add("level2", "registration");
            adobeData.Add("level3", "step2");
            adobeData.Add("copyPageName", "app:br:prelogin-home:registration:step2");
            adobeData.Add("userStatus", "not logged");
            adobeData.Add("processType", "transactional");
            adobeData.Add("processName", "registration");
            adobeData.Add("userType", "");
            adobeData.Add("processSubType", "");
            adobeData.Add("processVersion", "");
            adobeData.Add("processStepName", "step2");
            adobeData.Add("processStepNumber", "2");
            adobeData.Add("processEngagement", "");

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step2", adobeData);
        }

        /// <summary>
        /// response must not be null, because StatusCode and Message are read from it without a
        /// check.
        /// </summary>
        private void AdobeTrackRegisterStepKO(Data.services.Result.ServiceResponse response)
        {
            Dictionary<string, string> adobeData = new Dictionary<string, string>();
            adobeData.Add("digitalProperty", "app");
            adobeData.Add("server", "app-prelogin area");
            adobeData.Add("language", "pt");
            adobeData.Add("level1", "prelogin-home");
            adobeData.Add("level2", "registration");
            adobeData.Add("level3", "stepKO");
            adobeData.Add("copyPageName", "app:br:prelogin-home:registration:stepKO");
            adobeData.Add("userStatus", "not logged");
            adobeData.Add("processType", "transactional");
            adobeData.Add("processName", "registration");
            adobeData.Add("userType", "");
            adobeData.Add("processSubType", "");
            adobeData.Add("processVersion", "");
            adobeData.Add("processStepName", "stepKO");
            adobeData.Add("processStepNumber", "KO");
            adobeData.Add("processEngagement", "");

            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
                adobeData.Add("errorCode", response.StatusCode.ToString());
            else
                adobeData.Add("errorCode", 400.ToString());

            // errorMessage uses the first non-empty value: the Message, then the ResponseBody
            // text, then a fixed placeholder. For example, a response with no Message and a body
            // whose text is "timeout" logs "timeout".
            if (!string.IsNullOrEmpty(response.Message))
                adobeData.Add("errorMessage", response.Message);
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
                adobeData.Add("errorMessage", response.ResponseBody.ToString());
            else
                adobeData.Add("errorMessage", "Sin Información");

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", adobeData);
        }

        public void NavigateToSslAlert() => NavigateToSslException(-1);
        
        /// <summary>
        /// Unlike the ShowSupplyError methods, this sets no inline error on the supply layout and
        /// only colours the text red, which the next TextChanged turns back to black.
        /// </summary>
        public void ShowDuplicatedUserError() {

            ValidationAndroid.EventDialogDialogRegister(
                Activity,
                global::Common.functions.CommonsConstantsBR_RIO.MESSAGE_DIALOG_USER_EXISTING_FIELDS,
                Common_Android.CrossSectionalComponents.CrossViewControllers.MessageActionDismissDialog.TYPE_OK
            );
            viewStateComponent.ShowSuccessState();
            supplyNumberEditText.SetTextColor(Color.Rgb(230, 20, 0));
        }

        /// <summary>
        /// This is static, so the link opens the browser through Xamarin.Essentials' current
        /// activity rather than a fragment instance.
        /// </summary>
        private static void EventNavigateToRegisterCPNJ(View view, TextView registerCNPJ)
        {
            try
            {
                string txttocreate = registerCNPJ.Text.ToString();
                SpannableString span = new SpannableString(txttocreate);
                string textclickable = "clique aqui";
                // Finds the clickable phrase inside the hint text. If the hint is "Empresa? clique
                // aqui", intStart is 9 and intEnd is 20. If the phrase is missing, IndexOf returns
                // -1, SetSpan throws, the catch ignores the error, and the text stays plain.
                int intStart = txttocreate.IndexOf(textclickable);
                int intEnd = intStart + textclickable.Length;

                MyClickableSpan clickableSpan = new MyClickableSpan();
                clickableSpan.Click += v =>
                {
                    BrowserUtils.OpenBrowser(Xamarin.Essentials.Platform.CurrentActivity, "https://www.utility.example/pt/servico/cadastre-se.html?agios=true");
                };

                span.SetSpan(clickableSpan, intStart, intEnd, SpanTypes.ExclusiveExclusive);
                // The colour span covers the same range as the click span, so only the phrase
                // looks like a link.
                span.SetSpan(new Android.Text.Style.ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(view.Context, Resource.Color.evvanix_blue))), intStart, intEnd, SpanTypes.ExclusiveExclusive);
                registerCNPJ.TextFormatted = span;
                // Without LinkMovementMethod the TextView does not send touches to the
                // ClickableSpan, so the phrase would be coloured but not tappable.
                registerCNPJ.MovementMethod = new Android.Text.Method.LinkMovementMethod();
            }
            catch (Exception ex)
            {
            }
        }
       
        private void EventDialogRegister(AndroidX.Fragment.App.FragmentActivity activity, string message)
        {
            try
            {
                Android.App.Dialog customDialog = null;

                customDialog = new Android.App.Dialog(activity, Resource.Style.ThemeOverlay_MaterialComponents_Dialog_Alert);
                customDialog.SetCancelable(true);
                customDialog.SetContentView(Resource.Layout.ErrorAlertNoPermissions);

                //UI
                TextView txtMessage = customDialog.FindViewById<TextView>(Resource.Id.txtMessage);
                Button BtnCancel = customDialog.FindViewById<Button>(Resource.Id.btnCancel);
                Button btnOk = customDialog.FindViewById<Button>(Resource.Id.btnOk);
                Button btnOkErrorType1 = customDialog.FindViewById<Button>(Resource.Id.btnOkErrorType1);
                LinearLayout containerErrorType1 = customDialog.FindViewById<LinearLayout>(Resource.Id.containerErrorType1);

                txtMessage.Text = message;
                txtMessage.Gravity = GravityFlags.Left;

                btnOkErrorType1.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanix_blue));
                btnOkErrorType1.Visibility = ViewStates.Visible;
                btnOk.Visibility = Android.Views.ViewStates.Gone;
                BtnCancel.Visibility = ViewStates.Gone;
                btnOkErrorType1.Text = "Ok";

                btnOkErrorType1.Click += delegate
                {
                    customDialog.Dismiss();
                };


                containerErrorType1.Click += delegate
                {
                    //close modal
                    customDialog.Dismiss();
                };


                //Tratando link

                string strString = message;
                SpannableString spanString = new SpannableString(strString);
                string textoescolhido = global::Common.functions.CommonsConstantsBR_RIO.MESSAGE_DIALOG_USER_EXISTING_FIELDS_REGISTER_CLICK;
                int iindex = strString.IndexOf(textoescolhido);


                int closeIndex = iindex + textoescolhido.Length;

                spanString.SetSpan(new CustomClickableSpan(activity.BaseContext,
                () =>
                {
                    NavigateToUsernameRecovery();
                    customDialog.Dismiss();
                }
                ), iindex, closeIndex, SpanTypes.ExclusiveExclusive);
                spanString.SetSpan(new Android.Text.Style.ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity.BaseContext, Resource.Color.evvanix_blue))), iindex, closeIndex, SpanTypes.ExclusiveExclusive);
                txtMessage.TextFormatted = spanString;
                txtMessage.MovementMethod = new Android.Text.Method.LinkMovementMethod();


                customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
                customDialog.Show();

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Sends the whole shared bundle, with every key that earlier navigations left in
        /// Arguments.
        /// </summary>
        public void NavigateToUsernameRecovery()
        {
            Navigate(Resource.Id.action_publicFormFragment_to_usernameRecoveryFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }


    }
}
