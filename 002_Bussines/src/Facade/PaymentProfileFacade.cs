/*
 * Requests a payment profile for a document number and installation number through the shared
 * PaymentServiceDelegate singleton. It follows the same flow as PaymentBusinessFacade: check the
 * country parameters, build the header and body, then await the delegate.
 */
using Bussines.Base;
using Bussines.Properties;
using Data.models.Request;
using Data.models.Request.Payment.Retrieve;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class PaymentProfileFacade : BusinessBase<PaymentProfileFacade>
    {
        /// <summary>
        /// Sets the delegate's SSL values as PaymentBusinessFacade does, with the key set on iOS
        /// and null elsewhere. This overwrites whatever another facade set on the shared instance.
        /// </summary>
        public PaymentProfileFacade() : base()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                ServiceBase<PaymentServiceDelegate>.Instance.SetSSLValues(Common.functions.Security.SecurityHelper.ReadAllKeys());
            }
            else
            {
                ServiceBase<PaymentServiceDelegate>.Instance.SetSSLValues(null);
            }
        }

        public async Task<ServiceResponse> PaymentProfile(string docNumber, string installationNumber)
        {
            var returnMsg = new ServiceResponse();
            // When this returns true, the request is refused locally with ERROR_MINIMAL_PARAMS and
            // no service call is made.
            var validateParams = ValidateCountryParams();
            if (validateParams)
            {
                returnMsg.Success = false;
                returnMsg.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return returnMsg;
            }

            var getPaymentProfileRequest = new GetPaymentProfileRequest();
            var head = PrepareHeader(methodName: "getPaymentProfile", position: 0);
            var body = PrepareBodyPaymentsProfile(docNumber, installationNumber);
            getPaymentProfileRequest.Body = body;
            getPaymentProfileRequest.Header = head;
            returnMsg = await ServiceBase<PaymentServiceDelegate>.Instance.GetPaymentProfile(getPaymentProfileRequest);
            return returnMsg;
        }

        /// <summary>
        /// The company code comes from BusinessConstants, not from the caller. Both identifiers are
        /// passed unchanged, with no null substitution.
        /// </summary>
        private static GetPaymentProfileBody PrepareBodyPaymentsProfile(string docNumber, string installationNumber)
        {
            return new GetPaymentProfileBody
            {
                codigoEmpresa = BusinessConstants.CODE_COMPANY,
                docNumber = docNumber,
                installationNumber = installationNumber
            };
        }
    }
}
