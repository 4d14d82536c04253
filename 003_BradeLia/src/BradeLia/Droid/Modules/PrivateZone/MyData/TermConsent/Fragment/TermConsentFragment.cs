/*
 * Android screen for the data-use consent terms. It shows two three-way radio choices (marketing
 * use and data sharing), eight topic checkboxes, the registered e-mail and phone, and a choice
 * between e-mailing or downloading the terms. It implements `ITermConsent` for
 * `TermConsentPresenter`: the presenter reads the user's answers through the getters and reports
 * back through `ShowForm`, `ShowError` and `ShowSucess`. `OnViewCreated` wires the events and
 * starts the load. The update button submits the answers. On success, the base64 PDFs the
 * presenter passes in are written to Downloads, a dialog is shown, and the form is reloaded.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.MyData.TermConsent.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.TermConsent.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using Data.models.Response.User.Retrieve;
using AndroidX.Core.Content;
using Xamarin.Essentials;
using Java.IO;
using System.IO;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.TermConsent.Fragment
{
    public class TermConsentFragment : BaseFragment, ITermConsent
    {
        #region Variables

        private CustomToolbar customToolbar;
        private RadioGroup radioGroupUse;
        private RadioGroup radioGroupShared;
        private RadioGroup radioGroupReport;

        /// <summary>
        /// Codes exchanged with the presenter: `GetOptInMarketing` and `GetOptInDataSharing` return
        /// the first three, `ShowForm` reads them back, and `GetReportConsentTerms` returns one of
        /// the last two.
        /// </summary>
        private const string CHECKED_YES = "4";
        private const string CHECKED_NO = "3";
        private const string CHECKED_REPLY_LATER = "5";
        private const string SEND_TERMS_BY_EMAIL = "1";
        private const string DOWNLOAD_TERMS = "2";

        private RadioButton radioButtonYesUse;
        private RadioButton radioButtonNoUse;
        private RadioButton radioButtonNoResponseUse;
        private RadioButton radioButtonYesShared;
        private RadioButton radioButtonNoShared;
        private RadioButton radioButtonNoResponseShared;
        private RadioButton radioButtonDownload;
        private RadioButton radioButtonEmail;

        private CheckBox flagInforms;
        private CheckBox flagMaintenance;
        private CheckBox flagSecurity;
        private CheckBox flagEconomy;
        private CheckBox flagEletricity;
        private CheckBox flagComunicacion;
        private CheckBox flagDebts;
        private CheckBox flagCampaing;

        private TextInputLayout emailLayout;
        private TextInputEditText emailInput;
        private TextInputEditText emailInput2;

        private AppCompatButton updateButton;
        private ViewStateComponent viewStateComponent;
        private TermConsentPresenter presenter = null;

        /// <summary>
        /// The fields `response`, `optInMarketing`, `optInDataSharing`, `reportConsentTerms` and
        /// `backButton` are assigned or declared here, but this code never reads them.
        /// </summary>
        private GetContractResponseBody response = null;
        private ImageView backButton;

        private string optInMarketing;
        private string optInDataSharing;
        private string reportConsentTerms;

        private TextInputEditText telInput;
        private TextView linkContato;
        private TextView linkContato1;

        private GenericModalDialog genericModalDialog;

        private AppCompatButton navigateToConsentTermsWeb;

        #endregion

        #region Base Implementations

        public override int ProvideLayoutId()
        {
            return Resource.Layout.term_consent;
        }

        public override void FindViews(View view)
        {
            radioGroupUse = view.FindViewById<RadioGroup>(Resource.Id.radioGroup2);
            radioGroupShared = view.FindViewById<RadioGroup>(Resource.Id.radioGroup3);
            radioGroupReport = view.FindViewById<RadioGroup>(Resource.Id.radioGroup);

            radioButtonYesUse = view.FindViewById<RadioButton>(Resource.Id.radioButtonYesUse);
            radioButtonNoUse = view.FindViewById<RadioButton>(Resource.Id.radioButtonNoUse);
            radioButtonNoResponseUse = view.FindViewById<RadioButton>(Resource.Id.radioButtonNoResponseUse);
            radioButtonYesShared = view.FindViewById<RadioButton>(Resource.Id.radioButtonYesShared);
            radioButtonNoShared = view.FindViewById<RadioButton>(Resource.Id.radioButtonNoShared);
            radioButtonNoResponseShared = view.FindViewById<RadioButton>(Resource.Id.radioButtonNoResponseShared);
            radioButtonDownload = view.FindViewById<RadioButton>(Resource.Id.radioButtonDownload);
            radioButtonEmail = view.FindViewById<RadioButton>(Resource.Id.radioButtonEmail);

            flagInforms = view.FindViewById<CheckBox>(Resource.Id.checkBox1);
            flagMaintenance = view.FindViewById<CheckBox>(Resource.Id.checkBox4);
            flagSecurity = view.FindViewById<CheckBox>(Resource.Id.checkBox16);
            flagEconomy = view.FindViewById<CheckBox>(Resource.Id.checkBox3);
            flagEletricity = view.FindViewById<CheckBox>(Resource.Id.checkBox2);
            flagComunicacion = view.FindViewById<CheckBox>(Resource.Id.checkBox5);
            flagDebts = view.FindViewById<CheckBox>(Resource.Id.checkBox6);
            flagCampaing = view.FindViewById<CheckBox>(Resource.Id.checkBox10);

            emailLayout = view.FindViewById<TextInputLayout>(Resource.Id.emailLayout);
            emailInput = view.FindViewById<TextInputEditText>(Resource.Id.emailInput);
            emailInput2 = view.FindViewById<TextInputEditText>(Resource.Id.emailInput2);

            updateButton = view.FindViewById<AppCompatButton>(Resource.Id.updateButton);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);

            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            // The back button is looked up inside the toolbar view, not the fragment root.
            backButton = customToolbar.FindViewById<ImageView>(Resource.Id.backButtonIv);

            telInput = view.FindViewById<TextInputEditText>(Resource.Id.promotionPhone);

            linkContato = view.FindViewById<TextView>(Resource.Id.linkContato);
            linkContato1 = view.FindViewById<TextView>(Resource.Id.linkContato1);

            navigateToConsentTermsWeb = view.FindViewById<AppCompatButton>(Resource.Id.navigateToConsentTermsWeb);
        }


        /// <summary>
        /// Order matters here. The presenter must exist before the update button or the load can
        /// reach it. Handlers are attached before the load, so when `ShowForm` later sets the
        /// checkboxes, `ButtonEnableStatus` runs and refreshes the button state.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);

            presenter = new TermConsentPresenter(this);

            ShowBottomNav(false);

            SetFieldsEvents();

            SetTitle();

            SetSpannableString();

            GetContractService(false);
        }
        private void SetFieldsEvents()
        {
            // Submitting goes through the view state component; the presenter then calls
            // `ShowSucess` or `ShowError`.
            updateButton.Click += (c, e) => SetTermConsentService();

            navigateToConsentTermsWeb.Click += (c, e) => NavigateToConsentTermsWeb();

            flagInforms.CheckedChange += (c, e) => ButtonEnableStatus();
            flagMaintenance.CheckedChange += (c, e) => ButtonEnableStatus();
            flagSecurity.CheckedChange += (c, e) => ButtonEnableStatus();
            flagEconomy.CheckedChange += (c, e) => ButtonEnableStatus();
            flagEletricity.CheckedChange += (c, e) => ButtonEnableStatus();
            flagComunicacion.CheckedChange += (c, e) => ButtonEnableStatus();
            flagDebts.CheckedChange += (c, e) => ButtonEnableStatus();
            flagCampaing.CheckedChange += (c, e) => ButtonEnableStatus();
            radioButtonYesUse.CheckedChange += (c, e) => ButtonEnableStatus();
            radioButtonNoUse.CheckedChange += (c, e) => ButtonEnableStatus();
            radioButtonNoResponseUse.CheckedChange += (c, e) => ButtonEnableStatus();
            radioButtonYesShared.CheckedChange += (c, e) => ButtonEnableStatus();
            radioButtonNoShared.CheckedChange += (c, e) => ButtonEnableStatus();
            radioButtonNoResponseShared.CheckedChange += (c, e) => ButtonEnableStatus();

            // E-mail is preselected, so `GetReportConsentTerms` returns the e-mail code unless the
            // user switches to download.
            radioButtonEmail.Checked = true;
        }

        private void ButtonEnableStatus()
        {
            // The two "reply later" buttons are deliberately absent. If both questions are set to
            // reply later and no topic is ticked, the button stays disabled; ticking any single
            // checkbox enables it.
            updateButton.Enabled = flagInforms.Checked ||
                                    flagMaintenance.Checked ||
                                    flagSecurity.Checked ||
                                    flagEconomy.Checked ||
                                    flagEletricity.Checked ||
                                    flagComunicacion.Checked ||
                                    flagDebts.Checked ||
                                    flagCampaing.Checked ||
                                    radioButtonYesUse.Checked ||
                                    radioButtonNoUse.Checked ||
                                    radioButtonYesShared.Checked ||
                                    radioButtonNoShared.Checked;
        }
        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.termo_consentimento_tratamento_de_dados_title));
        }
        private void GetContractService(bool reload = false)
        {

            viewStateComponent.ExecuteMethod(() =>
            {
                // The task is started inside `ExecuteMethod` and not awaited here. The result
                // reaches the screen only through `ShowForm` or `ShowError`.
                presenter.CallGetContract(null).ConfigureAwait(true);
            });
        }

        private void SetTermConsentService()
        {
            viewStateComponent.ExecuteMethod(() =>
            {
                presenter.CallSetConsentTerm().ConfigureAwait(true);
            });
        }
        #endregion

        #region Interface Implementations

        public void ShowForm(ConsentTermDTO consentTermDTO)
        {
            // The "reply later" option stays visible only while no answer is stored (reply-later
            // code or empty). Once yes or no is saved, it is hidden. For example, a stored "3"
            // hides it.
            radioButtonNoResponseUse.Visibility = (CHECKED_REPLY_LATER.Equals(consentTermDTO.OptInMarketing) || consentTermDTO.OptInMarketing.Equals(string.Empty)) ? ViewStates.Visible : ViewStates.Gone;
            radioButtonNoResponseShared.Visibility = (CHECKED_REPLY_LATER.Equals(consentTermDTO.OptInDataSharing) || consentTermDTO.OptInDataSharing.Equals(string.Empty)) ? ViewStates.Visible : ViewStates.Gone;

            // With a one-character constant, a stored "4" checks Yes and a stored "3" checks No.
            radioButtonYesUse.Checked = CHECKED_YES.Contains(consentTermDTO.OptInMarketing);
            radioButtonNoUse.Checked = CHECKED_NO.Contains(consentTermDTO.OptInMarketing);
            radioButtonNoResponseUse.Checked = (CHECKED_REPLY_LATER.Equals(consentTermDTO.OptInMarketing) || consentTermDTO.OptInMarketing.Equals(string.Empty)) ? true : false;
            radioButtonYesShared.Checked = CHECKED_YES.Contains(consentTermDTO.OptInDataSharing);
            radioButtonNoShared.Checked = CHECKED_NO.Contains(consentTermDTO.OptInDataSharing);
            radioButtonNoResponseShared.Checked = (CHECKED_REPLY_LATER.Equals(consentTermDTO.OptInDataSharing) || consentTermDTO.OptInDataSharing.Equals(string.Empty)) ? true : false;

            flagInforms.Checked = consentTermDTO.FlagInForms;
            flagMaintenance.Checked = consentTermDTO.FlagMaintenance;
            flagSecurity.Checked = consentTermDTO.FlagSecurity;
            flagEconomy.Checked = consentTermDTO.FlagEconomy;
            flagEletricity.Checked = consentTermDTO.FlagEletricity;
            flagComunicacion.Checked = consentTermDTO.FlagComunicacion;
            flagDebts.Checked = consentTermDTO.FlagDebts;
            flagCampaing.Checked = consentTermDTO.FlagCampaing;

            emailInput.Text = consentTermDTO.Email;
            // The first e-mail field always shows the stored value. The second, whose text
            // `GetEmailSendConsentTerm` returns as the destination, is left blank when the stored
            // value is empty or the form's default message.
            emailInput2.Text = consentTermDTO.Email.IsEmptyOrDefaultMessageForm() ? string.Empty : consentTermDTO.Email;
            // Placeholders are shown as they are. A real number is shown with its prefix, for
            // example prefix "11" and number "99999999" give "11 99999999".
            telInput.Text = consentTermDTO.PhoneNumber.IsEmptyOrDefaultMessageForm() ? consentTermDTO.PhoneNumber : (consentTermDTO.Prefix + ' ' + consentTermDTO.PhoneNumber);

            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// `new` hides the inherited `ShowError`; calls made through `ITermConsent` land here and
        /// show the fail state.
        /// </summary>
        public new void ShowError()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Downloads are attempted in a fixed order. If the first one throws, the second is
        /// skipped: a toast appears and the dialog shows only the base success message.
        /// </summary>
        public void ShowSucess(string termo64, string termoEvvanixX64)
        {
            string message = "Dados atualizados com sucesso!";
            try
            {
                if (!string.IsNullOrEmpty(termoEvvanixX64))
                {
                    DownloadBase64File(termoEvvanixX64, "EvvanixX_Aceitacao_Exclusao_Termos");
                }

                if (!string.IsNullOrEmpty(termo64))
                {
                    DownloadBase64File(termo64, "Evvanix_Aceitacao_Exclusao_Termos");
                }

                // The suffix depends on the delivery choice. E-mail names the text of the first
                // e-mail field, or "- -" if that text is null. Download mentions the Downloads
                // folder only if at least one file was returned. Otherwise nothing is added.
                string downloadMessageSucess = radioButtonEmail.Checked
                        ? ("\n\nTermo(s) enviado(s) para o e-mail " + (emailInput?.Text ?? "- -"))
                        : (!string.IsNullOrEmpty(termo64) || !string.IsNullOrEmpty(termoEvvanixX64)
                            ? ("\n\nTermo(s) armazenado(os) na pasta 'Downloads' do seu dispositivo")
                            : string.Empty);

                message += downloadMessageSucess;
            }
            catch (Exception)
            {
                Toast.MakeText(Context, "Erro ao fazer o download dos termos", ToastLength.Long).Show();
            }

            // The callback reads the field, which is assigned before `Show`, so it dismisses this
            // same dialog.
            genericModalDialog = new GenericModalDialog(message, "Ok", () =>
            {
                genericModalDialog.Dismiss();
            });

            genericModalDialog.Show(Activity.SupportFragmentManager, "");

            viewStateComponent.ShowSuccessState();
            // Reloading refreshes the form from the service so it shows the saved answers.
            GetContractService(true);
        }

        public void SetSpannableString()
        {
            // Without `LinkMovementMethod`, the clickable span set in `HandleSpannableString`
            // would not receive taps.
            linkContato.MovementMethod = new LinkMovementMethod();
            linkContato1.MovementMethod = new LinkMovementMethod();

            linkContato.TextFormatted = HandleSpannableString("Este é o dado que consta em seu cadastro. Para editá-lo, clique aqui.", new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.grey_15)));
            linkContato1.TextFormatted = HandleSpannableString("Este é o dado que consta em seu cadastro. Para editá-lo, clique aqui.", new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.grey_15)));

        }

        private SpannableString HandleSpannableString(string text, Color colorPrimary)
        {
            var underlinedText = new SpannableString(text);
            MyClickableSpan clickableSpanUpdateEmail = new MyClickableSpan();
            clickableSpanUpdateEmail.Click += v => NavigateToUpdateEmail();
            // The span covers the last twelve characters minus the final one. For a text ending in
            // "clique aqui.", it covers "clique aqui" without the period. Changing the text
            // without keeping that ending moves the link.
            underlinedText.SetSpan(clickableSpanUpdateEmail, text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);

            underlinedText.SetSpan(new StyleSpan(TypefaceStyle.Bold), text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);
            underlinedText.SetSpan(new ForegroundColorSpan(colorPrimary), text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);
            underlinedText.SetSpan(new UnderlineSpan(), text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);

            return underlinedText;
        }

        private void NavigateToUpdateEmail()
        {
            // The link opens the contract data screen, where the registered contact data is
            // edited.
            Navigate(Resource.Id.contractDataFragment)
                    .SetAnimation(AnimType.DEFAULT)
                    .Execute();
        }

        private void NavigateToConsentTermsWeb()
        {
            var url = "https://www.utility.example/pt/footer/termo-de-consentimento-para-fins-de-marketing.html";

            BrowserUtils.OpenBrowser(Activity, url);
        }

        public string GetOptInMarketing()
        {
            if (radioButtonYesUse.Checked) return CHECKED_YES;
            if (radioButtonNoUse.Checked) return CHECKED_NO;
            if (radioButtonNoResponseUse.Checked) return CHECKED_REPLY_LATER;
            else return string.Empty;
        }

        public string GetOptInDataSharing()
        {
            if (radioButtonYesShared.Checked) return CHECKED_YES;
            if (radioButtonNoShared.Checked) return CHECKED_NO;
            if (radioButtonNoResponseShared.Checked) return CHECKED_REPLY_LATER;
            else return string.Empty;
        }

        public bool GetFlagInforms()
        {
            return flagInforms.Checked;
        }

        public bool GetFlagMaintenance()
        {
            return flagMaintenance.Checked;
        }

        public bool GetFlagSecurity()
        {
            return flagSecurity.Checked;
        }

        public bool GetFlagEconomy()
        {
            return flagEconomy.Checked;
        }

        public bool GetFlagEletricity()
        {
            return flagEletricity.Checked;
        }

        public bool GetFlagComunicacion()
        {
            return flagComunicacion.Checked;
        }

        public bool GetFlagDebts()
        {
            return flagDebts.Checked;
        }

        public bool GetFlagCampaing()
        {
            return flagCampaing.Checked;
        }

        /// <summary>
        /// Any state other than e-mail checked is reported as download, including when neither
        /// button is checked.
        /// </summary>
        public String GetReportConsentTerms()
        {
            if (radioButtonEmail.Checked)
            {
                return SEND_TERMS_BY_EMAIL;
            }

            return DOWNLOAD_TERMS;
        }

        public string GetEmailSendConsentTerm()
        {
            return emailInput2.Text;
        }

        /// <summary>
        /// The value is base64 PDF content; Convert.FromBase64String throws FormatException on bad
        /// input, which ShowSucess catches.
        /// </summary>
        public void DownloadBase64File(string base64, string fileName)
        {
            // The timestamp has ten digits: day, month, two-digit year, hour and minute. Two saves
            // of the same name in the same minute use the same path.
            var currentDate = DateTime.Now.ToString("ddMMyyHHmm");
            var bytes = Convert.FromBase64String(base64);
            // Files go to the device's public Downloads directory as `fileName_<timestamp>.pdf`,
            // which matches the folder named in the success message.
            var documentsPath = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
            var filePath = System.IO.Path.Combine(documentsPath, fileName + "_" + currentDate + ".pdf");
            var writer = new FileOutputStream(new Java.IO.File(filePath));
            writer.Write(bytes);
            writer.Close();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }

        #endregion
    }
}
