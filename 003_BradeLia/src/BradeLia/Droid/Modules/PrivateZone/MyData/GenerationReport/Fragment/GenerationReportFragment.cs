/*
 * An Android fragment where the user chooses which personal data fields go into a generated
 * report, picks download or e-mail delivery, and submits the request. When the view is created, it
 * builds the presenter, fetches the contract to prefill the e-mail field, and wires up the
 * checkboxes. Checkboxes form two tiers: a master box drives eight group boxes, and each group box
 * drives its own field flags. The submit button first sets reportConsentTerms from the radio
 * buttons, then passes all 47 flag states, that code and the e-mail text to the presenter. A
 * ReportGenerationResponseBody result is decoded from Base64 into a PDF in Downloads, and a modal
 * dialog reports the outcome.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Navigation;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.GenerationReport.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.GenerationReport.Presenter;
using Google.Android.Material.Snackbar;
using Google.Android.Material.TextField;
using Java.IO;
using Enviroment = System.Environment;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.GenerationReport.Fragment
{
    public class GenerationReportFragment : BaseFragment, IGenerationReport
    {
        GenerationReportPresenter presenter;

        CustomToolbar customToolbar;
        NavController navController;
        RadioButton radioButtonDownload;
        RadioButton radioButtonEmail;
        /// <summary>
        /// Every flag is read in SetReport and set by exactly one group method below, so a new flag
        /// has to be added in all three places: this field list, FindViews and the SetReport call.
        /// </summary>
        CheckBox    checkAll, checkAllCadastro, checkAllContato, checkAllImoveis,    
                    checkAllBancario, checkAllCobranca, checkAllEmail, checkAllSocial, checkAllVital,
                    flagClientName, flagAddress, flagCpf, flagDocumentType, flagDocumentNumber, flagMothersName, flagBirthDate, flagAttorney, flagAttorneyCpf,
                    flagMembersName, flagMembersCpf, flagSpousesName, flagSpousesCpf, flagClientNumber, flagReferencePoint,
                    flagCepProperty, flagPropertyClass, flagCnae, flagRuralRegistration, flagTel1, flagTel2, flagTel3, flagTel4, flagTel5,
                    flagMainEmail, flagAlternativeEmail, flagBank, flagAgency, flagAccount, flagCepBillingAddress, flagLogradouro,
                    flagNumberBillingAddress, flagComplement, flagDistrict, flagUf, flagCounty, flagEmailAccount, flagSocialregistrySocialBenefit,
                    flagEssentialServiceClassification, flagBeneficiary, flagNis, flagRani, flagFamilyIncome, flagRacialEthnicOrigin,
                    flagAmountOfPeople, flagSocialRegistryVitalClient, flagMedicalCertificate;
        
        TextInputLayout emailLayout;
        TextInputEditText emailInput;
        AppCompatButton updateButton;
        ViewStateComponent viewStateComponent;
        /// <summary>
        /// The two codes sent to the presenter as reportConsentTerms: "1" when the e-mail radio is
        /// chosen, "2" for download.
        /// </summary>
        private const string SEND_TERMS_BY_EMAIL = "1";
        private const string DOWNLOAD_TERMS = "2";
        /// <summary>
        /// Stays null until IsCheckedDownloadsOrEmailOptionsSelect finds a checked radio button; if
        /// neither is checked, it keeps whatever value it had before.
        /// </summary>
        private string reportConsentTerms;
        /// <summary>
        /// Kept in a field so the dismiss lambda can reach the dialog instance created in the same
        /// statement.
        /// </summary>
        private GenericModalDialog genericModalDialog;
        public GenerationReportFragment() { }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            updateButton = view.FindViewById<AppCompatButton>(Resource.Id.buttonAntecipation);
            emailInput = view.FindViewById<TextInputEditText>(Resource.Id.emailInput);
            emailLayout = view.FindViewById<TextInputLayout>(Resource.Id.emailLayout);
            radioButtonDownload = view.FindViewById<RadioButton>(Resource.Id.radioButtonDownload);
            radioButtonEmail = view.FindViewById<RadioButton>(Resource.Id.radioButtonEmail);

            flagClientName = view.FindViewById<CheckBox>(Resource.Id.flagClientName);
            flagAddress = view.FindViewById<CheckBox>(Resource.Id.flagAddress);
            flagCpf = view.FindViewById<CheckBox>(Resource.Id.flagCpf);
            flagDocumentType = view.FindViewById<CheckBox>(Resource.Id.flagDocumentType);
            flagDocumentNumber = view.FindViewById<CheckBox>(Resource.Id.flagDocumentNumber);
            flagMothersName = view.FindViewById<CheckBox>(Resource.Id.flagMothersName);
            flagBirthDate = view.FindViewById<CheckBox>(Resource.Id.flagBirthDate);
            flagAttorney = view.FindViewById<CheckBox>(Resource.Id.flagAttorney);
            flagAttorneyCpf = view.FindViewById<CheckBox>(Resource.Id.flagAttorneyCpf);
            flagMembersName = view.FindViewById<CheckBox>(Resource.Id.flagMembersName);
            flagMembersCpf = view.FindViewById<CheckBox>(Resource.Id.flagMembersCpf);
            flagSpousesName = view.FindViewById<CheckBox>(Resource.Id.flagSpousesName);
            flagSpousesCpf = view.FindViewById<CheckBox>(Resource.Id.flagSpousesCpf);
            flagClientNumber = view.FindViewById<CheckBox>(Resource.Id.flagClientNumber);
            flagReferencePoint = view.FindViewById<CheckBox>(Resource.Id.flagReferencePoint);
            flagCepProperty = view.FindViewById<CheckBox>(Resource.Id.flagCepProperty);
            flagPropertyClass = view.FindViewById<CheckBox>(Resource.Id.flagPropertyClass);
            flagCnae = view.FindViewById<CheckBox>(Resource.Id.flagCnae);
            flagRuralRegistration = view.FindViewById<CheckBox>(Resource.Id.flagRuralRegistration);
            flagTel1 = view.FindViewById<CheckBox>(Resource.Id.flagTel1);
            flagTel2 = view.FindViewById<CheckBox>(Resource.Id.flagTel2);
            flagTel3 = view.FindViewById<CheckBox>(Resource.Id.flagTel3);
            flagTel4 = view.FindViewById<CheckBox>(Resource.Id.flagTel4);
            flagTel5 = view.FindViewById<CheckBox>(Resource.Id.flagTel5);
            flagMainEmail = view.FindViewById<CheckBox>(Resource.Id.flagMainEmail);
            flagAlternativeEmail = view.FindViewById<CheckBox>(Resource.Id.flagAlternativeEmail);
            flagBank = view.FindViewById<CheckBox>(Resource.Id.flagBank);
            flagAgency = view.FindViewById<CheckBox>(Resource.Id.flagAgency);
            flagAccount = view.FindViewById<CheckBox>(Resource.Id.flagAccount);
            flagCepBillingAddress = view.FindViewById<CheckBox>(Resource.Id.flagCepBillingAddress);
            flagLogradouro = view.FindViewById<CheckBox>(Resource.Id.flagLogradouro);
            flagNumberBillingAddress = view.FindViewById<CheckBox>(Resource.Id.flagNumberBillingAddress);
            flagComplement = view.FindViewById<CheckBox>(Resource.Id.flagComplement);
            flagDistrict = view.FindViewById<CheckBox>(Resource.Id.flagDistrict);
            flagUf = view.FindViewById<CheckBox>(Resource.Id.flagUf);
            flagCounty = view.FindViewById<CheckBox>(Resource.Id.flagCounty);
            flagEmailAccount = view.FindViewById<CheckBox>(Resource.Id.flagEmailAccount);
            flagSocialregistrySocialBenefit = view.FindViewById<CheckBox>(Resource.Id.flagSocialregistrySocialBenefit);
            flagEssentialServiceClassification = view.FindViewById<CheckBox>(Resource.Id.flagEssentialServiceClassification);
            flagBeneficiary = view.FindViewById<CheckBox>(Resource.Id.flagBeneficiary);
            flagNis = view.FindViewById<CheckBox>(Resource.Id.flagNis);
            flagRani = view.FindViewById<CheckBox>(Resource.Id.flagRani);
            flagFamilyIncome = view.FindViewById<CheckBox>(Resource.Id.flagFamilyIncome);
            flagRacialEthnicOrigin = view.FindViewById<CheckBox>(Resource.Id.flagRacialEthnicOrigin);
            flagAmountOfPeople = view.FindViewById<CheckBox>(Resource.Id.flagAmountOfPeople);
            flagSocialRegistryVitalClient = view.FindViewById<CheckBox>(Resource.Id.flagSocialRegistryVitalClient);
            flagMedicalCertificate = view.FindViewById<CheckBox>(Resource.Id.flagMedicalCertificate);

            checkAll = view.FindViewById<CheckBox>(Resource.Id.checkAll);
            checkAllCadastro = view.FindViewById<CheckBox>(Resource.Id.checkAllCadastro);
            checkAllContato = view.FindViewById<CheckBox>(Resource.Id.checkAllContato);
            checkAllImoveis = view.FindViewById<CheckBox>(Resource.Id.checkAllImoveis);
            checkAllBancario = view.FindViewById<CheckBox>(Resource.Id.checkAllBancario);
            checkAllCobranca = view.FindViewById<CheckBox>(Resource.Id.checkAllCobranca);
            checkAllEmail = view.FindViewById<CheckBox>(Resource.Id.checkAllEmail);
            checkAllSocial = view.FindViewById<CheckBox>(Resource.Id.checkAllSocial);
            checkAllVital = view.FindViewById<CheckBox>(Resource.Id.checkAllVital);
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_generation_report;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            navController = Navigation.FindNavController(view);

            presenter = new GenerationReportPresenter(this);

            this.ShowBottomNav(false);
            this.SetTitle();

            // Runs once per view creation. Only the e-mail field is prefilled from the contract.
            this.viewStateComponent.ExecuteMethod(() => GetContract());
            // Setting emailInput.Text in GetContract also raises this event, so the prefilled
            // address is validated straight away, not only after typing.
            emailInput.TextChanged += (c, e) => this.SetValidError();
            updateButton.Click += (c, e) => this.viewStateComponent.ExecuteMethod(() => this.SetReport());
            // Cascade: setting a group box here raises that box's CheckedChange, which then sets
            // its flags, so one tap on checkAll reaches all 47 flags. Android raises CheckedChange
            // only on a real state change. A group box already in the target state therefore
            // leaves its flags alone, even if the user changed some of them by hand.
            checkAll.CheckedChange += (c, e) => this.CheckAll(checkAll.Checked);
            checkAllCadastro.CheckedChange += (c, e) => this.CheckCadastro(checkAllCadastro.Checked);
            checkAllContato.CheckedChange += (c, e) => this.CheckContato(checkAllContato.Checked);
            checkAllImoveis.CheckedChange += (c, e) => this.CheckImovel(checkAllImoveis.Checked);
            checkAllBancario.CheckedChange += (c, e) => this.CheckBanco(checkAllBancario.Checked);
            checkAllCobranca.CheckedChange += (c, e) => this.CheckCobranca(checkAllCobranca.Checked);
            checkAllEmail.CheckedChange += (c, e) => this.CheckContaEmail(checkAllEmail.Checked);
            checkAllSocial.CheckedChange += (c, e) => this.CheckBeneficioSocial(checkAllSocial.Checked);
            checkAllVital.CheckedChange += (c, e) => this.CheckClienteVital(checkAllVital.Checked);
        }

        void SetTitle()
        {
            this.customToolbar.SetTitle(this.GetString(Resource.String.title_generation_report));
        }

        /// <summary>
        /// async void means callers cannot await or observe failures. Any result that is not a
        /// GetContractResponseBody, null included, leaves the e-mail field unchanged.
        /// </summary>
        public async void GetContract()
        {
            if (await this.presenter.GetContract() is GetContractResponseBody response)
            {
                emailInput.Text = response.email;

            }
        }

        /// <summary>
        /// The report result is used only when it is a ReportGenerationResponseBody. Other outcomes are
        /// left to the presenter and view callbacks such as ShowError.
        /// </summary>
        public async void SetReport()
        {
            // Must run before the presenter call, because reportConsentTerms is read as an
            // argument of that call.
            this.IsCheckedDownloadsOrEmailOptionsSelect();

            // Arguments are positional booleans, so their order must match the presenter's
            // parameter list exactly; swapping two flags would silently send the wrong field
            // selection.
            if(await this.presenter.SetReport(flagClientName.Checked, flagAddress.Checked, flagCpf.Checked, flagDocumentType.Checked,
                        flagDocumentNumber.Checked, flagMothersName.Checked, flagBirthDate.Checked, flagAttorney.Checked, flagAttorneyCpf.Checked,
                        flagMembersName.Checked, flagMembersCpf.Checked, flagSpousesName.Checked, flagSpousesCpf.Checked, flagClientNumber.Checked,
                        flagReferencePoint.Checked, flagCepProperty.Checked, flagPropertyClass.Checked, flagCnae.Checked, flagRuralRegistration.Checked,
                        flagTel1.Checked, flagTel2.Checked, flagTel3.Checked, flagTel4.Checked, flagTel5.Checked, flagMainEmail.Checked,
                        flagAlternativeEmail.Checked, flagBank.Checked, flagAgency.Checked, flagAccount.Checked, flagCepBillingAddress.Checked,
                        flagLogradouro.Checked, flagNumberBillingAddress.Checked, flagComplement.Checked, flagDistrict.Checked, flagUf.Checked,
                        flagCounty.Checked, flagEmailAccount.Checked, flagSocialregistrySocialBenefit.Checked, flagEssentialServiceClassification.Checked,
                        flagBeneficiary.Checked, flagNis.Checked, flagRani.Checked, flagFamilyIncome.Checked, flagRacialEthnicOrigin.Checked,
                        flagAmountOfPeople.Checked, flagSocialRegistryVitalClient.Checked, flagMedicalCertificate.Checked,
                        reportConsentTerms, emailInput.Text) is ReportGenerationResponseBody response)
            {
                ShowSucess(response.pdfReport);
            }
        }

        public void ShowSucess(string report)
        {
            var sucessMsg = "Solicitação realizada com sucesso!";
            
            try
            {
                // Runs in both delivery modes, so an e-mail request also writes the PDF locally. A
                // null report makes Convert.FromBase64String throw and lands in the catch below.
                DownloadBase64File(report, "Relatório");

                // E-mail mode appends the e-mail line, with "- -" when the text is null. Otherwise
                // the Downloads line is added only for a non-empty report. For example, download
                // mode with report "" decodes to zero bytes, writes an empty file and adds no
                // extra line.
                sucessMsg += radioButtonEmail.Checked ? "\n\nRelatório enviado para o e-mail "+ (emailInput?.Text ?? "- -") : !string.IsNullOrEmpty(report) ? "\n\nRelatório armazenado na pasta 'Downloads' do seu dispositivo" : string.Empty;
            }
            catch (Exception)
            {
                // Any failure from decoding or writing skips the suffix line, so the dialog below
                // still opens with just the base success message.
                Toast.MakeText(Context, "Erro ao fazer o download dos termos", ToastLength.Long).Show();

            }

            
            // The lambda reads the field when it is clicked, so it dismisses the dialog assigned
            // here.
            this.genericModalDialog = new GenericModalDialog(sucessMsg, "Ok",() => this.genericModalDialog.Dismiss());
            this.genericModalDialog.Show(this.Activity.SupportFragmentManager, "");

            // The success state is shown even if the download failed above, because that exception
            // is caught locally.
            this.viewStateComponent.ShowSuccessState();
        }

        public void DownloadBase64File(string base64, string fileName)
        {
            // Ten digits: day, month, two-digit year, hour, minute. Two reports saved in the same
            // minute get the same name, and the second overwrites the first, because
            // FileOutputStream(File) truncates an existing file.
            var dateTimeNow = DateTime.Now.ToString("ddMMyyHHmm");

            // Input that is not valid Base64 throws a FormatException to the caller.
            byte[] decodedByteArray = Convert.FromBase64String(base64);

            // Writes to the shared public Downloads folder, not app-private storage, so the file
            // stays after the app is removed.
            string extStorageDirectory = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
            var path = System.IO.Path.Combine(extStorageDirectory, fileName + dateTimeNow + ".pdf");

            var os = new FileOutputStream(new Java.IO.File(path));
            os.Write(decodedByteArray);

            os.Close();
        }
        /// <summary>
        /// Download is checked first, so it wins if both radios are somehow checked. If neither is
        /// checked, the field is left as it was.
        /// </summary>
        void IsCheckedDownloadsOrEmailOptionsSelect()
        {
            if (radioButtonDownload.Checked)
            {
                this.reportConsentTerms = DOWNLOAD_TERMS;
                return;
            }

            if (radioButtonEmail.Checked)
            {
                this.reportConsentTerms = SEND_TERMS_BY_EMAIL;
                return;
            }
        }
        /// <summary>
        /// Called from outside this class; only switches the view state component to its fail
        /// state.
        /// </summary>
        public void ShowError()
        {
            this.viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Despite the name, only restores the success state of the view state component.
        /// </summary>
        public void ShowReconnectionData()
        {
            this.viewStateComponent.ShowSuccessState();
        }

        void SetValidError()
        {
            // When the address becomes valid, ErrorEnabled = false hides the message; the Error
            // text itself is left in place.
            if (!IsValidEmail())
            {
                emailLayout.ErrorEnabled = true;
                emailLayout.Error = "E-mail inválido";
            }
            else
            {
                emailLayout.ErrorEnabled = false;
            }
        }

        bool IsValidEmail()
        {
            var email = emailInput.Text;

            if (string.IsNullOrWhiteSpace(email))
                return false;

            // Use IdnMapping class to convert Unicode domain names.
            try
            {
                // "(@)(.+)$" matches from the first '@' to the end, so only that tail is passed to
                // DomainMapper.
                email = Regex.Replace(email, @"(@)(.+)$", this.DomainMapper, RegexOptions.None, TimeSpan.FromMilliseconds(200));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                // IdnMapping.GetAscii throws ArgumentException for a domain it cannot convert,
                // which is treated as invalid rather than rethrown.
                return false;
            }

            // Return true if email is in valid e-mail format.
            try
            {
                // Each part excludes '@' and whitespace, so a second '@' or a space anywhere makes
                // the address invalid.
                return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
        }

        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            var idn = new IdnMapping();

            var domainName = idn.GetAscii(match.Groups[2].Value);

            // Group 1 is the literal '@', added back so the replacement keeps the original local
            // part and separator.
            return match.Groups[1].Value + domainName;
        }

        /// <summary>
        /// Unlike DownloadBase64File, this hands a URL to the system DownloadManager. Android
        /// fetches the file in the background, saves it as fileName.pdf in public Downloads and
        /// shows a notification when it finishes. Any exception while building or queueing the
        /// request only shows a toast.
        /// </summary>
        private void DownloadsViewUrl(string termo, string fileName)
        {
            try
            {
                var downManager = DownloadManager.FromContext(Application.Context);

                var request = new DownloadManager.Request(Android.Net.Uri.Parse(termo));
                request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, fileName + ".pdf");
                request.SetTitle("Termo Evvanix");
                request.SetDescription("Termo Evvanix");



                var refId = downManager.Enqueue(request);

                // The toast only confirms that the request was queued, not that the download
                // finished.
                Toast.MakeText(Context, "Download", ToastLength.Long).Show();
            }
            catch
            {
                Toast.MakeText(Context, "Nāo foi possível fazer o download.", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Sets only the eight group boxes; the individual flags change through those boxes'
        /// CheckedChange handlers wired in OnViewCreated.
        /// </summary>
        void CheckAll(bool value)
        {
            checkAllCadastro.Checked = value;
            checkAllContato.Checked = value;
            checkAllImoveis.Checked = value;
            checkAllBancario.Checked = value;
            checkAllCobranca.Checked = value;
            checkAllEmail.Checked = value;
            checkAllSocial.Checked = value;
            checkAllVital.Checked = value;
        }
        /// <summary>
        /// Covers 13 registration flags. The eight group methods together touch each of the 47
        /// flags exactly once.
        /// </summary>
        void CheckCadastro(bool value)
        {
            flagClientName.Checked = value;
            flagAddress.Checked = value;
            flagCpf.Checked = value;
            flagDocumentType.Checked = value;
            flagDocumentNumber.Checked = value;
            flagMothersName.Checked = value;
            flagBirthDate.Checked = value;
            flagAttorney.Checked = value;
            flagAttorneyCpf.Checked = value;
            flagMembersName.Checked = value;
            flagMembersCpf.Checked = value;
            flagSpousesName.Checked = value;
            flagSpousesCpf.Checked = value;
        }
        void CheckContato(bool value)
        {
            flagTel1.Checked = value;
            flagTel2.Checked = value;
            flagTel3.Checked = value;
            flagTel4.Checked = value;
            flagTel5.Checked = value;
            flagMainEmail.Checked = value;
            flagAlternativeEmail.Checked = value;
        }
        /// <summary>
        /// Sets the property group, which includes flagClientNumber and flagReferencePoint even
        /// though their field declarations sit among the registration flags.
        /// </summary>
        void CheckImovel(bool value)
        {
            flagClientNumber.Checked = value;
            flagReferencePoint.Checked = value;
            flagCepProperty.Checked = value;
            flagCnae.Checked = value;
            flagRuralRegistration.Checked = value;
            flagPropertyClass.Checked = value;
        }
        void CheckCobranca(bool value)
        {
            flagCepBillingAddress.Checked = value;
            flagLogradouro.Checked = value;
            flagNumberBillingAddress.Checked = value;
            flagComplement.Checked = value;
            flagDistrict.Checked = value;
            flagUf.Checked = value;
            flagCounty.Checked = value;
        }
        void CheckContaEmail(bool value)
        {
            flagEmailAccount.Checked = value;
        }
        void CheckBeneficioSocial(bool value)
        {
            flagSocialregistrySocialBenefit.Checked = value;
            flagEssentialServiceClassification.Checked = value;
            flagBeneficiary.Checked = value;
            flagNis.Checked = value;
            flagRani.Checked = value;
            flagFamilyIncome.Checked = value;
            flagRacialEthnicOrigin.Checked = value;
            flagAmountOfPeople.Checked = value;
        }
        void CheckClienteVital(bool value)
        {
            flagMedicalCertificate.Checked = value;
            flagSocialRegistryVitalClient.Checked = value;
        }
        void CheckBanco(bool value)
        {
            flagBank.Checked = value;
            flagAgency.Checked = value;
            flagAccount.Checked = value;
        }

        /// <summary>
        /// Reads the radio directly instead of the reportConsentTerms field. When neither radio is
        /// checked, this returns the download code, while the field keeps its previous value.
        /// </summary>
        public string GetReportConsentTerms()
        {
            if (!radioButtonEmail.Checked)
                return DOWNLOAD_TERMS;

            return SEND_TERMS_BY_EMAIL;
        }

        public void NavigateToSslAlert() => this.NavigateToSslException(-1);
    }
}
