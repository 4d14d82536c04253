/*
 * Reads the first stored supply and user session once, in the constructor, and uses their
 * installation code and customer id in both service calls. CallGetContract shows a DTO it is
 * given, or else fetches the contract, builds a DTO from its body and shows that.
 * CallSetConsentTerm collects every answer from the view into one request and passes the two
 * returned terms to the view. A failed response shows the view's error and stops. OnDestroy clears
 * the view, and the error and result calls check it for null.
 */
using System.Linq;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.User.Update;
using Data.models.Response.User.Retrieve;
using Data.models.Response.User.Update;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.MyData.TermConsent.IView;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.TermConsent.Presenter
{
    /// <summary>
    /// Loads the consent answers from the contract and saves the ones the form holds.
    /// </summary>
    public class TermConsentPresenter : BasePresenter
    {
        ITermConsent _view;
        SupplyPrincipal supply;
        UserSession userSession;

        public TermConsentPresenter(ITermConsent view)
        {
            _view = view;
            // FirstOrDefault gives null when nothing is stored; the null-conditional chains below
            // then send empty strings for the installation code and the customer id.
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        /// <summary>
        /// A DTO passed in skips the call; otherwise the contract is read again.
        /// </summary>
        internal async Task CallGetContract(ConsentTermDTO consentTermDTO)
        {
            // A non-null DTO goes straight to ShowForm, with no service call.
            if (consentTermDTO == null)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetContract(userSession?.userData?.IdCliente ?? string.Empty, supply?.CodigoSuministro ?? string.Empty);
                if (!response.Success)
                {
                    _view?.ShowError();
                    return;
                }
                var body = (response.ResponseBody as GetContractResponse).Body;
                // HandlePrefix gets the raw number and the stored prefix, and HandlePhoneNumber
                // gets the raw number alone; their results become the DTO's last two values.
                consentTermDTO = new ConsentTermDTO(body.optInMarketing, body.optInDataSharing, body.flagInforms, body.flagMaintenance, body.flagSecurity, body.flagEconomy, body.flagEletricity, body.flagComunicacion, body.flagDebts, body.flagCampaing, body.email,
                    LGPDHelper.HandlePrefix(body.phoneNumber, body.prefix), LGPDHelper.HandlePhoneNumber(body.phoneNumber));
            }
            _view?.ShowForm(consentTermDTO);
        }

        internal async Task CallSetConsentTerm()
        {
            // The installation code and document come from the stored supply and session. Every
            // consent flag, and the two report fields, are read from the view's controls at the
            // moment of the call.
            var body = new SetConsentTermBody
            {
                installationNumber = supply?.CodigoSuministro ?? string.Empty,
                docNumber = userSession?.userData?.IdCliente ?? string.Empty,
                optInMarketing = _view.GetOptInMarketing(),
                optInDataSharing = _view.GetOptInDataSharing(),
                flagInforms = _view.GetFlagInforms(),
                flagMaintenance = _view.GetFlagMaintenance(),
                flagSecurity = _view.GetFlagSecurity(),
                flagEconomy = _view.GetFlagEconomy(),
                flagEletricity = _view.GetFlagEletricity(),
                flagComunicacion = _view.GetFlagComunicacion(),
                flagDebts = _view.GetFlagDebts(),
                flagCampaing = _view.GetFlagCampaing(),
                reportConsentTerms = _view.GetReportConsentTerms(),
                emailSendConsentTerm = _view.GetEmailSendConsentTerm()
            };
            var response = await BusinessBase<UserBusinessFacade>.Instance.SetConsentTerm(body);
            if (!response.Success)
            {
                _view?.ShowError();
                return;
            }
            var result = (response.ResponseBody as SetConsentTermResponse).Body;
            // The two terms returned by the service go to the view unchanged.
            _view?.ShowSucess(result.termo, result.termoEvvanixX);
        }

        public override void OnDestroy()
        {
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
