/*
 * Last step of the installment agreement: shows the client, supply and negotiated terms, requires
 * the terms checkbox, and sends the request through StepFiveDebtValidationPresenter. The fragment
 * is that presenter's view. It supplies request values from the bundle and invoice correlatives
 * built from the PARCEL_INVOICE JSON. It exposes SetContent, NavigateToResult, ShowFinishView,
 * ShowRetryError and NavigateToSslAlert for the outcome. On success the FinishProcess component
 * gets a protocol number, a document download and payment-code actions. Known error codes get an
 * explanation and an exit button.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Payment.Fragment;
using BradeLia.Droid.Modules.Utils;
using Xamarin.Essentials;
using Data.models.Response.Debt.Retrieve;
using Data.models.Request.Debt.Update;
using Newtonsoft.Json;
using Android.Text;
using Android.Views.InputMethods;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step5_DebtValidation.Fragment
{
    /// <summary>
    /// Implements IStepFiveDebtValidationView so the presenter created in OnViewCreated can read
    /// bundle values and update the screen.
    /// </summary>
    public class StepFiveDebtValidationFragment : BaseFragment, IStepFiveDebtValidationView
    {
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        /// <summary>
        /// Arguments from the previous step. Every getter and SetContent read from it, so it must
        /// be set before they are used.
        /// </summary>
        private Bundle bundle;
        private StepFiveDebtValidationPresenter presenter;

        private TextView clientTextView;
        private TextView supplyNumberTextView;
        private TextView addressTextView;
        private TextView editQuotesTextView;

        private TextView paymentWayTextView;
        private TextView amountTobePaidNowTextView;
        private TextView negotiationQuotesTextView;

        public GetDebtsParcelOptionsListaFactura selectedItemRow = new GetDebtsParcelOptionsListaFactura();

        private AppCompatCheckBox acceptTemsCheckbox;
        private TextView acceptTemsTextView;
        private AppCompatButton debtDivisionAcceptAppCompatButton;
        private TextView debtDivisionBackTextView;

        /// <summary>
        /// Filled by SetCorrelativos with one entry per invoice in each list, and handed out by the
        /// getters without copying.
        /// </summary>
        List<CorrelativoFacturaBR_RIO> ListCorrelativoFactura = new List<CorrelativoFacturaBR_RIO>();
        List<CorrelativoReFacturaBR_RIO> ListCorrelativoReFactura = new List<CorrelativoReFacturaBR_RIO>();

        public string entrada;
        public string quotes;
        public string quotevalue;

        FinishProcess finishProcessComponent;

        public override int ProvideLayoutId() => Resource.Layout.fragment_step_five_debt_validation;

        /// <summary>
        /// The presenter is created only after the views are found. GetExtras runs before
        /// GetDebtDivisionData so the bundle is ready for anything that call reaches.
        /// SetCorrelativos runs last, so the lists are empty until then.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            FindViews(view);
            presenter = new StepFiveDebtValidationPresenter(this);
            ShowBottomNav(false);
            SetUpTitle();
            GetExtras();
            SetFieldEvents();
            presenter.GetDebtDivisionData();
            SetCorrelativos();
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewState);
            clientTextView = view.FindViewById<TextView>(Resource.Id.clientTextView);
            supplyNumberTextView = view.FindViewById<TextView>(Resource.Id.supplyNumberTextView);
            addressTextView = view.FindViewById<TextView>(Resource.Id.addressTextView);

            paymentWayTextView = view.FindViewById<TextView>(Resource.Id.paymentWayTextView);
            amountTobePaidNowTextView = view.FindViewById<TextView>(Resource.Id.amountTobePaidNowTextView);
            negotiationQuotesTextView = view.FindViewById<TextView>(Resource.Id.negotiationQuotesTextView);

            acceptTemsCheckbox = view.FindViewById<AppCompatCheckBox>(Resource.Id.acceptTemsCheckbox);
            acceptTemsTextView = view.FindViewById<TextView>(Resource.Id.acceptTemsTextView);
            debtDivisionAcceptAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.debtDivisionAcceptAppCompatButton);
            debtDivisionBackTextView = view.FindViewById<TextView>(Resource.Id.debtDivisionBackTextView);
            editQuotesTextView = view.FindViewById<TextView>(Resource.Id.editQuotesTextView);

            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcessComponent);
        }

        private void GetExtras()
        {
            bundle = Arguments;
        }

        private void SetFieldEvents()
        {
            // Each user toggle updates the send button, so its enabled state follows the checkbox.
            acceptTemsCheckbox.Click += (object sender, EventArgs args) =>
            {
                SetStatusButton();
            };

            acceptTemsTextView.Click += (sender, args) =>
            {
                // Opens the terms document through Openbrowser.
                Openbrowser("https://terms.example/termo-de-adesao/Termo%20de%20parcelamento.pdf");
            };

            debtDivisionAcceptAppCompatButton.Click += (sender, args) =>
            {
                // The send handler is passed to the view state component instead of being called
                // directly.
                viewStateComponent.ExecuteMethod(presenter.OnClickedSendButton);
            };

            debtDivisionBackTextView.Click += (sender, args) =>
            {
                Activity.OnBackPressed();
            };

            editQuotesTextView.Click += (c, e) =>
            {
                // Goes back to installment selection with the current bundle, so the earlier
                // choices come along.
                EditQuotes();
            };

        }

        private void SetUpTitle()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.transaction_title));
        }

        /// <summary>
        /// Rebuilds both lists from the JSON array under PARCEL_INVOICE. Clearing first stops
        /// repeated calls from adding duplicates. Each invoice adds its Correlativo to both lists,
        /// so invoices with correlatives 7 and 9 give [7, 9] in each, in the same order. The key
        /// must hold a JSON array: a missing key passes null to JsonConvert, which throws.
        /// </summary>
        private void SetCorrelativos()
        {
            ListCorrelativoFactura.Clear();
            ListCorrelativoReFactura.Clear();
            List<GetDebtsParcelOptionsListaFactura> facturas = JsonConvert.DeserializeObject<List<GetDebtsParcelOptionsListaFactura>>(bundle.GetString("PARCEL_INVOICE"));
            foreach (GetDebtsParcelOptionsListaFactura factura in facturas)
            {

                ListCorrelativoFactura.Add(new CorrelativoFacturaBR_RIO()
                {
                    Correlativo = factura.Correlativo
                });

                ListCorrelativoReFactura.Add(new CorrelativoReFacturaBR_RIO()
                {
                    Correlativo = factura.Correlativo
                });
            }
        }

        public bool GetCheckedTems()
        {
            return acceptTemsCheckbox.Checked;
        }

        /// <summary>
        /// Client, supply and address come from the caller; the payment values come from the
        /// bundle. With QUOTES 3, the installment line reads "3X " followed by the formatted
        /// QUOTES_AMOUNT. INPUT_VALUE is currency-formatted as stored, while QUOTES_AMOUNT first
        /// goes through NumberFormat.StringWithPoint.
        /// </summary>
        public void SetContent(string clientName, string supplyNumber, string address)
        {
            clientTextView.Text = clientName;
            supplyNumberTextView.Text = supplyNumber;
            addressTextView.Text = address;
            paymentWayTextView.Text = bundle.GetString("PAYMENT_WAY");
            amountTobePaidNowTextView.Text = CurrencyUtils.FormattedCurrency(bundle.GetString("INPUT_VALUE"));
            negotiationQuotesTextView.Text = bundle.GetInt("QUOTES").ToString() + "X " +
                                        CurrencyUtils.FormattedCurrency(NumberFormat.StringWithPoint(bundle.GetString("QUOTES_AMOUNT")));
        }

        /// <summary>
        /// These getters return bundle values as strings: the entry through
        /// NumberFormat.StringWithPoint, the installment count converted from its int, the
        /// installment amount as stored, and the due day from EXPIRATION_DAY. A missing string key
        /// gives null, and a missing QUOTES gives "0".
        /// </summary>
        public string GetEntrada()
        {
            return NumberFormat.StringWithPoint(bundle.GetString("INPUT_VALUE"));
        }

        public string GetQuotes()
        {
            return bundle.GetInt("QUOTES").ToString();
        }

        public string GetQuoteValue()
        {
            return bundle.GetString("QUOTES_AMOUNT");
        }

        public string GetVencimiento()
        {
            return bundle.GetString("EXPIRATION_DAY");
        }

        public void SetStatusButton()
        {
            // Enabled exactly when the terms are accepted.
            debtDivisionAcceptAppCompatButton.Enabled = acceptTemsCheckbox.Checked;
        }

        /// <summary>
        /// Returns the field itself, so a later SetCorrelativos call changes the list the caller
        /// holds.
        /// </summary>
        public List<CorrelativoFacturaBR_RIO> GetCorrelativoFactura()
        {
            return ListCorrelativoFactura;
        }

        public List<CorrelativoReFacturaBR_RIO> GetCorrelativoReFactura()
        {
            return ListCorrelativoReFactura;
        }

        public void EditQuotes()
        {
            // Uses the DEFAULT animation, unlike the forward moves here and in the summary step,
            // which use FROM_LOAD_PAGE.
            Navigate(Resource.Id.StepThreeSelectQuotesFragment)
             .SetAnimation(NavigationAnims.AnimType.DEFAULT)
             .SetExtra(bundle)
             .Execute();
        }

        /// <summary>
        /// Switches to the success state, then builds the result. With a QR code, two more
        /// secondary buttons follow: one copies the code and one shows it in a modal. Without it,
        /// only the bar code copy is offered. Both branches add the same extras layout, and
        /// SetButtonsBank runs afterwards either way.
        /// </summary>
        public void NavigateToResult(string protocolNumber, string urlPDF, string barCode, string qrcode)
        {
            viewStateComponent.ShowSuccessState();

            if (qrcode != null)
            {
                finishProcessComponent
                .SetTitle(Resources.GetString(Resource.String.tv_renegotiate_save_generated_invoice_success))
                .SetSuccessIcon()
                .AddText(Resources.GetString(Resource.String.tv_renegotiate_save_generated_invoice_success_proto, protocolNumber), true)
                .AddText(Resources.GetString(Resource.String.tv_renegotiate_save_generated_invoice_success_text), false)
                .AddTextButton(Resources.GetString(Resource.String.tv_renegotiate_save_tc), () =>
                        {
                            Openbrowser("https://terms.example/termo-de-adesao/Termo%20de%20parcelamento.pdf");
                        })
                .AddTextButton(Resources.GetString(Resource.String.tv_renegotiate_save_download_invoice), () =>
                {
                    Openbrowser(urlPDF);
                })
                .AddSecondaryButton(Resources.GetString(Resource.String.tv_renegotiate_save_copy_code), () =>
                {
                    CopyClipboard(barCode);
                }).AddExtras(Resource.Layout.component_renegotiation_pix_reference)
                .AddSecondaryButton(Resources.GetString(Resource.String.tv_renegotiate_save_copy_code_pix), () =>
                {
                    CopyPixClipboard(qrcode);
                })
                .AddSecondaryButton(Resources.GetString(Resource.String.tv_renegotiate_save_view_code_pix), () =>
                {
                    modalQrCode(qrcode);
                })
                .Show(false);
            }
            else
            { 
            finishProcessComponent
                .SetTitle(Resources.GetString(Resource.String.tv_renegotiate_save_generated_invoice_success))
                .SetSuccessIcon()
                .AddText(Resources.GetString(Resource.String.tv_renegotiate_save_generated_invoice_success_proto, protocolNumber), true)
                .AddText(Resources.GetString(Resource.String.tv_renegotiate_save_generated_invoice_success_text), false)
                .AddTextButton(Resources.GetString(Resource.String.tv_renegotiate_save_tc), () =>
                {
                    Openbrowser("https://terms.example/termo-de-adesao/Termo%20de%20parcelamento.pdf");
                })
                .AddTextButton(Resources.GetString(Resource.String.tv_renegotiate_save_download_invoice), () =>
                {
                    Openbrowser(urlPDF);
                })
                .AddSecondaryButton(Resources.GetString(Resource.String.tv_renegotiate_save_copy_code), () =>
                {
                    CopyClipboard(barCode);
                }).AddExtras(Resource.Layout.component_renegotiation_pix_reference)
                .Show(false);
            }

            SetButtonsBank();
        }

        private void SetButtonsBank()
        { 
            // Looks up four image views across the whole fragment view after the result is shown.
            // An id that is not present returns null, and adding its handler would then throw.
            // Each call adds another handler to each image.
            ImageView imageViewBb =  View.FindViewById<ImageView>(Resource.Id.ImageViewBbCopyCode);
            ImageView imageViewItau = View.FindViewById<ImageView>(Resource.Id.ImageViewItauCopyCode);
            ImageView imageViewBradesco = View.FindViewById<ImageView>(Resource.Id.ImageViewBradescoCopyCode);
            ImageView imageViewCaixa = View.FindViewById<ImageView>(Resource.Id.ImageViewCaixaCopyCode);

            // Each image opens its own fixed web page.
            imageViewBb.Click += (c, e) =>
            {
                Openbrowser("https://www.bb.com.br/pbb/pagina-inicial#/");
            };

            imageViewItau.Click += (c, e) =>
            {
                Openbrowser("https://www.itau.com.br/");
            };

            imageViewBradesco.Click += (c, e) =>
            {
                Openbrowser("https://banco.bradesco/html/classic/index.shtm");
            };

            imageViewCaixa.Click += (c, e) =>
            {
                Openbrowser("https://www.caixa.gov.br/");
            };
        }

        private void Openbrowser(string Url)
        {
            // Delegates to BrowserUtils with the hosting activity.
            BrowserUtils.OpenBrowser(Activity, Url);
        }

        public async void CopyClipboard(string barCode)
        {
            // The confirmation appears only after the clipboard write completes.
            await Xamarin.Essentials.Clipboard.SetTextAsync(barCode);
            ShowCodeCopiedToast();
        }

        public async void CopyPixClipboard(string qrcode)
        {
            await Xamarin.Essentials.Clipboard.SetTextAsync(qrcode);
            ShowCodeCopiedToast();
        }

        public void modalQrCode(string qrcode)
        {
            FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
            PaymentQrcodePixModalFragment newFragment = PaymentQrcodePixModalFragment.NewInstance(qrcode);
            // Shows the QR dialog through the child fragment manager under the tag
            // "payment_modal", so it belongs to this fragment.
            newFragment.Show(ChildFragmentManager, "payment_modal");
        }

        private void ShowCodeCopiedToast()
        {
            var message = Resources.GetString(Resource.String.tv_renegotiate_save_copy_code_success);

            // Anchors a short Snackbar to the activity's content view, then centers both the bar
            // and its text.
            var snackbar = Google.Android.Material.Snackbar.Snackbar.Make(RequireActivity().FindViewById(Android.Resource.Id.Content),
                message, Google.Android.Material.Snackbar.Snackbar.LengthShort);

            var parent = snackbar.View;
            var snackbarLayout = (Google.Android.Material.Snackbar.Snackbar.SnackbarLayout)snackbar.View;

            TextView textView = (TextView)parent.FindViewById(Resource.Id.snackbar_text);
            parent.TextAlignment = Android.Views.TextAlignment.Center;
            textView.TextAlignment = Android.Views.TextAlignment.Center;

            snackbar.Show();
        }

        public void ShowFinishView(string code)
        {
            // Fills the finish component for known result codes. ERR041 adds a primary button that
            // runs NavigateSecondWay, ERR040 and ERR047 share the generic server error, and "004"
            // shows only a title. Any other code leaves the component unfilled, but the view state
            // is still set to success.
            switch (code)
            {
                case "002":
                    finishProcessComponent
                    .SetTitle(Resources.GetString(Resource.String.response_002_title))
                    .AddText(Resources.GetString(Resource.String.response_002))
                    .AddExitButton()
                    .Show(false);
                    break;

                case "003":
                    finishProcessComponent
                   .SetTitle(Resources.GetString(Resource.String.response_003_title))
                   .AddText(Resources.GetString(Resource.String.response_003))
                   .AddExitButton()
                   .Show(false);
                    break;

                case "004":
                    finishProcessComponent
                   .SetTitle(Resources.GetString(Resource.String.response_004_title))
                   .AddExitButton()
                   .Show(false);
                    break;

                // VAL169 uses the response_017 title and text.
                case "VAL169":
                    finishProcessComponent
                   .SetTitle(Resources.GetString(Resource.String.response_017_title))
                   .AddText(Resources.GetString(Resource.String.response_017))
                   .AddExitButton()
                   .Show(false);
                    break;
                case ErrorResponsesUpdate.ERROR_CODE_ERR041:
                    finishProcessComponent
                   .SetTitle(Resources.GetString(Resource.String.response_018_title))
                   .AddText(Resources.GetString(Resource.String.response_018))
                   .AddPrimaryButton(Resources.GetString(Resource.String.response_018_button), NavigateSecondWay)
                   .AddExitButton()
                   .Show(false);
                    break;
                case ErrorResponsesUpdate.ERROR_CODE_ERR040:
                case ErrorResponsesUpdate.ERROR_CODE_ERR047:
                    finishProcessComponent
                   .SetTitle(Resources.GetString(Resource.String.generic_server_error_title))
                   .AddExitButton()
                   .Show(false);
                    break;
            }
            viewStateComponent.ShowSuccessState();
        }

        public void ShowRetryError()
        {
            // Shows the failure state with the back button enabled.
            viewStateComponent
               .ActivateBackButton()
               .ShowFailState();
        }

        private void NavigateSecondWay()
        {
            // Navigates without passing the bundle.
            Navigate(Resource.Id.SecondViaMotivesFragment)
             .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
             .Execute();
        }


        public override void OnDestroy()
        {
            // Informs the presenter before the base teardown. The presenter exists only once
            // OnViewCreated has run.
            presenter.OnDestroy();
            base.OnDestroy();
        }

        public void NavigateToSslAlert()
        {
            // Connects the view interface to the base class's SSL exception navigation.
            NavigateToSslException();
        }
    }
}
