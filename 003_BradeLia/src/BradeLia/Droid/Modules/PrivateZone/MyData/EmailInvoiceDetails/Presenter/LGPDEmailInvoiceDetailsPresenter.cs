/*
 * Decides which of two states the email invoice screen shows. A DTO passed by the fragment is used
 * directly. Without one, the payment profile is fetched for the first stored user session's client
 * id and the first stored supply's code, and the response body's status and email become the DTO.
 * CallView then asks the view for the registration prompt when InvoiceEmailStatus is false, and
 * for the filled form otherwise.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Payment.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.EmailInvoiceDetails.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
namespace BradeLia.Droid.Modules.PrivateZone.MyData.EmailInvoiceDetails.Presenter
{
    public class LGPDEmailInvoiceDetailsPresenter : BasePresenter
    {
        private ILGPDEmailInvoiceDetailsView _view;
        SupplyPrincipal supply;
        UserSession userSession;
        public LGPDEmailInvoiceDetailsPresenter(ILGPDEmailInvoiceDetailsView view)
        {
            this._view = view;
            // Both records are read once at construction. If either is absent, the ?? fallbacks in
            // GetPaymentProfileService send empty strings.
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }
        private async Task<ServiceResponse> GetPaymentProfileService()
        {
            return await Bussines.Base.BusinessBase<PaymentProfileFacade>.Instance.PaymentProfile(userSession?.userData?.IdCliente ?? string.Empty, supply?.CodigoSuministro ?? string.Empty);
        }
        internal async Task CallGetPaymentProfile(EmailInvoiceDTO emailInvoiceDTO)
        {
            if (emailInvoiceDTO is null)
            {
                var response = await GetPaymentProfileService();
                // The view may have been released by OnDestroy while the request was pending, so
                // the result is dropped.
                if (_view == null)
                    return;
                if (!response.Success)
                {
                    _view.ShowError();
                    return;
                }
                var body = (response.ResponseBody as GetPaymentProfileResponse).Body;
                // The DTO built here goes through the same CallView path as one passed in by the
                // fragment.
                emailInvoiceDTO = new EmailInvoiceDTO(body.InvoiceEmailStatus, body.InvoiceEmail);
                CallView(emailInvoiceDTO);

            }
            else
                CallView(emailInvoiceDTO);
        }
        void CallView(EmailInvoiceDTO emailInvoiceDTO)
        {
            if (!emailInvoiceDTO.InvoiceEmailStatus)
                _view.RegisterEmailInvoice();
            else
                _view.ShowForm(emailInvoiceDTO.InvoiceEmail);
        }

        public override void OnDestroy()
        {
            // Nulling the view lets CallGetPaymentProfile stop once a late response arrives.
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
