/*
 * Builds and sends three client-search requests (the getClientProfile, sendOtp and checkOtp
 * operations) through the UserServiceDelegate returned by ServiceBase. Each public method first
 * calls ValidateCountryParams(); when that returns true, it returns a failed ServiceResponse
 * carrying BusinessConstants.ERROR_MINIMAL_PARAMS and no request is built. Otherwise it pairs a
 * Header from PrepareHeader, keyed by the operation name, with a body from a private static
 * builder, then awaits the delegate. The constructor sets the delegate's SSL values, so they are
 * in place before any of these methods can run.
 */
using Bussines.Base;
using Bussines.Properties;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.SearchClient.CheckCode;
using Data.models.Request.SearchClient.GetClientProfile;
using Data.models.Request.SearchClient.SendCode;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class SearchSupplyBusinessFacade : BusinessBase<SearchSupplyBusinessFacade>
    {
        /// <summary>
        /// On iOS the delegate gets the keys read by SecurityHelper.ReadAllKeys(); on every other
        /// platform it gets null.
        /// </summary>
        public SearchSupplyBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
                ServiceBase<UserServiceDelegate>.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            else
                ServiceBase<UserServiceDelegate>.Instance.SetSSLValues(null);
        }

        public async Task<ServiceResponse> GetClientProfile(string IdClient, string name)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            // A true result counts as the failure case here. The service is never contacted, and
            // the caller gets Success false with the constant message.
            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                GetProfileRequest getProfileRequest = new GetProfileRequest();
                Header header = PrepareHeader("getClientProfile");
                GetProfileRequestBody getProfileRequestBody = PrepareBodyGetCLientProfile(IdClient, name);
                getProfileRequest.Body = getProfileRequestBody;
                getProfileRequest.Header = header;
                // The placeholder response is replaced by whatever the delegate returns, and it
                // goes back to the caller without further changes.
                serviceResponse = await ServiceBase<UserServiceDelegate>.Instance.GetClientProfile(getProfileRequest);
            }
            return serviceResponse;
        }

        private static GetProfileRequestBody PrepareBodyGetCLientProfile(string IdClient, string name)
        {
            // Only IdCliente and Nombre come from the caller; NumeroSuministro is always sent as
            // an empty string.
            return new GetProfileRequestBody
            {
                IdCliente = IdClient,
                Nombre = name,
                NumeroSuministro = ""
            };
        }

        /// <summary>
        /// Each contact value arrives twice, once plain and once in its Cript form, and each goes
        /// to its own body field. Nothing here derives one from the other, so the caller must pass
        /// all eight values, and matching pairs.
        /// </summary>
        public async Task<ServiceResponse> SendCodeVerification(string IdClient, string firstEmail, string secondEmail, string firstCell,
            string secondCell, string firstEmailCript, string secondEmailCript, string firstCellCript, string secondCellCript)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                SendCodeRequest sendCodeRequest = new SendCodeRequest();
                Header header = PrepareHeader("sendOtp");
                SendCodeRequestBody sendCodeRequestBody = PrepareBodySendCodeVerification(IdClient, firstEmail, secondEmail, firstCell, secondCell,
                    firstEmailCript, secondEmailCript, firstCellCript, secondCellCript);
                sendCodeRequest.Body = sendCodeRequestBody;
                sendCodeRequest.Header = header;
                serviceResponse = await ServiceBase<UserServiceDelegate>.Instance.SendCodeVerification(sendCodeRequest);
            }
            return serviceResponse;
        }

        private static SendCodeRequestBody PrepareBodySendCodeVerification(string IdClient, string firstEmail, string secondEmail,
            string firstCell, string secondCell, string firstEmailCript, string secondEmailCript, string firstCellCript, string secondCellCript)
        {
            // evvanixID is always empty for this request, while the supply requests fill it from
            // BusinessConstants.EvvanixID().
            return new SendCodeRequestBody
            {
                IdCliente = IdClient,
                Email = firstEmail,
                EmailSecundario = secondEmail,
                TelefonoPrincipal = firstCell,
                TelefonoSecundario = secondCell,
                Email_cript = firstEmailCript,
                EmailSecundario_cript = secondEmailCript,
                TelefonoPrincipal_cript = firstCellCript,
                TelefonoSecundario_cript = secondCellCript,
                evvanixID = ""
            };
        }


        /// <summary>
        /// The verdict on the code comes from the delegate's response; this method only packages
        /// the code with the client id.
        /// </summary>
        public async Task<ServiceResponse> CheckCodeVerification(string IdClient, string code)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                CheckCodeRequest checkCodeRequest = new CheckCodeRequest();
                Header header = PrepareHeader("checkOtp");
                // The body holds just IdCliente and Codigo, taken unchanged from the arguments.
                CheckCodeBody checkCodeRequestBody = PrepareBodyCheckCodeVerification(IdClient, code);
                checkCodeRequest.Body = checkCodeRequestBody;
                checkCodeRequest.Header = header;
                serviceResponse = await ServiceBase<UserServiceDelegate>.Instance.CheckCodeVerification(checkCodeRequest);
            }
            return serviceResponse;
        }

        private static CheckCodeBody PrepareBodyCheckCodeVerification(string IdClient, string code)
        {
            return new CheckCodeBody
            {
                IdCliente = IdClient,
                Codigo = code
            };
        }
    }
}
