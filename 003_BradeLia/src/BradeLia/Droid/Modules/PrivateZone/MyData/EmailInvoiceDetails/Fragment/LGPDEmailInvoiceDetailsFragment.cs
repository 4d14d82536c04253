/*
 * Shows the email-invoice state for the stored supply: either the registered email in a form, or a
 * message whose link leads to email invoice registration. OnViewCreated creates the presenter and
 * then GetPaymentProfileService, which reads an optional JSON EmailInvoiceDTO from the arguments.
 * It runs the presenter's load inside the view-state component. The presenter answers through the
 * IView methods. Each one switches the view-state to success or failure, and the success paths
 * reveal one of the first two children of the container layout.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.EmailInvoiceDetails.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.EmailInvoiceDetails.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.EmailInvoiceDetails.Fragment
{
    class LGPDEmailInvoiceDetailsFragment : BaseFragment, ILGPDEmailInvoiceDetailsView
    {
        LGPDEmailInvoiceDetailsPresenter presenter;
        CustomToolbar customToolbar;
        FinishProcess finishProcessComponent;
        ViewStateComponent viewStateComponent;
        PrincipalSupplyComponent principalSupplyComponent;
        EditText lgpdEmailInvoiceDetailsEmailEditText;
        LinearLayout lgpdEmailInvoiceDetailsContainerLayout;
        public override int ProvideLayoutId()
        {
            return Resource.Layout.lgpd_email_invoice_details_fragment;
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            ShowBottomNav(false);
            // The presenter has to exist before GetPaymentProfileService, whose lambda calls it.
            presenter = new LGPDEmailInvoiceDetailsPresenter(this);
            SetTitle();
            GetPaymentProfileService();
        }
        public override void FindViews(View view)
        {
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.lgpdEmailInvoiceDetailsViewState);
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.lgpdEmailInvoiceDetailsFinishProcess);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.lgpdEmailInvoiceDetailsSupplyComponent);
            lgpdEmailInvoiceDetailsEmailEditText = view.FindViewById<EditText>(Resource.Id.lgpdEmailInvoiceDetailsEmailEditText);
            lgpdEmailInvoiceDetailsContainerLayout = view.FindViewById<LinearLayout>(Resource.Id.lgpdEmailInvoiceDetailsContainerLayout);
        }
        private void SetTitle() => customToolbar.SetTitle(Resources.GetString(Resource.String.lgpd_email_invoice_details_title));

        private void GetPaymentProfileService()
        {
            var itemLGPD = Arguments?.GetString("EMAIL_INVOICE_DTO");
            // A missing argument yields null, which makes the presenter fetch the profile from the
            // service. A present one is used as is.
            var emailInvoiceDTO = itemLGPD is null ? null : JsonConvert.DeserializeObject<EmailInvoiceDTO>(itemLGPD);
            viewStateComponent.ExecuteMethod(()=> presenter.CallGetPaymentProfile(emailInvoiceDTO).ConfigureAwait(true));
        }
        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();
        public void ShowForm(string email)
        {
            viewStateComponent.ShowSuccessState();
            // This relies on child 0 of the container being the form block.
            lgpdEmailInvoiceDetailsContainerLayout.GetChildAt(0).Visibility = ViewStates.Visible;
            lgpdEmailInvoiceDetailsEmailEditText.Text = email;
        }
        public void RegisterEmailInvoice()
        {
            viewStateComponent.ShowSuccessState();
            // Child 1 must be a LinearLayout whose first child is a TextView, or the casts below
            // throw InvalidCastException.
            lgpdEmailInvoiceDetailsContainerLayout.GetChildAt(1).Visibility = ViewStates.Visible;
            var contentLayout = (LinearLayout)lgpdEmailInvoiceDetailsContainerLayout.GetChildAt(1);
            var textView = (TextView)contentLayout.GetChildAt(0);
            // Without LinkMovementMethod the clickable span would not receive taps.
            textView.MovementMethod = new LinkMovementMethod();
            textView.TextFormatted = HandleSpannableString("Não existe Adesão de Conta por e-mail ativa para esse cliente. Deseja cadastrar? Clique aqui.", new Color(ContextCompat.GetColor(Context, Resource.Color.colorPrimary)));
        }
        Android.Text.SpannableString HandleSpannableString(string text, Color colorPrimary)
        {
            var spannableString = new SpannableString(text);
            var span = new MyClickableSpan();
            span.Click += v => NavigateToRegisterEmailInvoice();
            // The range starts 12 characters from the end and stops before the last one. With the
            // text ending in "Clique aqui." (12 characters), the span covers "Clique aqui" and
            // leaves the period out. Changing the text means keeping that suffix length.
            spannableString.SetSpan(span, text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new ForegroundColorSpan(colorPrimary), text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new UnderlineSpan(), text.Length - 12, text.Length - 1, SpanTypes.ExclusiveExclusive);
            return spannableString;
        }
        /// <summary>
        /// Popping up to and including this fragment means Back from the registration screen skips
        /// this one.
        /// </summary>
        void NavigateToRegisterEmailInvoice() => Navigate(Resource.Id.privateZoneEmailInvoiceFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetPopUpTo(Resource.Id.lgpdEmailInvoiceDetailsFragment, true).Execute();
        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
