/*
 * Sends two payment queries through the shared PaymentServiceDelegate singleton: historical
 * payments for a supply number over a date range, and payment points for a municipality, address
 * and type. Each public method checks ValidateCountryParams, pairs a header from PrepareHeader
 * with a body from a private builder, and awaits the delegate. The constructor sets the delegate's
 * SSL values on that same shared instance, which PaymentProfileFacade also sets.
 */
using Bussines.Base;
using Bussines.Properties;
using Data.models.Request;
using Data.models.Request.Payment.Retrieve;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class PaymentBusinessFacade : BusinessBase<PaymentBusinessFacade>
    {
        /// <summary>
        /// On iOS the keys from SecurityHelper.ReadAllKeys go to the delegate, and on other
        /// platforms null does. Because the delegate is a singleton, the facade constructed last
        /// decides the setting for every caller.
        /// </summary>
        public PaymentBusinessFacade() : base()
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

        public async Task<ServiceResponse> HistoricalPayments(string NumeroSuministro, string FechaInicio, string FechaFin)
        {
            var returnMsg = new ServiceResponse();
            // A true result means the country parameters are not enough. The method then returns a
            // failed response with ERROR_MINIMAL_PARAMS and never calls the service.
            var validateParams = ValidateCountryParams();
            if (validateParams)
            {
                returnMsg.Success = false;
                returnMsg.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return returnMsg;
            }
            var getHistoricalPaymentsRequest = new GetHistoricalPaymentsRequest();
            // Position 1 is passed here, while the payment-points call passes 0. What the position
            // selects is decided inside the base class's PrepareHeader.
            var head = PrepareHeader(methodName: "getHistoricalPayments", position: 1);
            var body = PrepareBodyHistoricalPayments(NumeroSuministro, FechaInicio, FechaFin);
            getHistoricalPaymentsRequest.Body = body;
            getHistoricalPaymentsRequest.Header = head;
            // The delegate's response replaces the local one, so the caller receives exactly what
            // the service call returns.
            returnMsg = await ServiceBase<PaymentServiceDelegate>.Instance.GetHistoricalPayment(getHistoricalPaymentsRequest);
            return returnMsg;
        }

        /// <summary>
        /// The three arguments are copied as given, nulls included. The company, municipality, city
        /// and district fields are always sent as empty strings.
        /// </summary>
        private static GetHistoricalPaymentsBody PrepareBodyHistoricalPayments(string NumeroSuministro, string FechaInicio, string FechaFin)
        {
            return new GetHistoricalPaymentsBody
            {
                NumeroSuministro = NumeroSuministro,
                FechaInicio = FechaInicio,
                FechaFin = FechaFin,
                CodigoEmpresa = string.Empty,
                CodigoMunicipio = string.Empty,
                Ciudad = string.Empty,
                Distrito = string.Empty,
            };
        }

        public async Task<ServiceResponse> GetPaymentPoints(string CodigoMunicipio, string Direccion, string Tipo)
        {
            var returnMsg = new ServiceResponse();
            var validateParams = ValidateCountryParams();
            if (validateParams)
            {
                returnMsg.Success = false;
                returnMsg.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return returnMsg;
            }
            var getPaymentPointsRequest = new GetPaymentPointsRequest();
            var head = PrepareHeader(methodName: "getPaymentPoints", position: 0);
            var body = PrepareBodyGetPaymentPoints(CodigoMunicipio, Direccion, Tipo);
            getPaymentPointsRequest.Body = body;
            getPaymentPointsRequest.Header = head;
            returnMsg = await ServiceBase<PaymentServiceDelegate>.Instance.GetPaymentPoints(getPaymentPointsRequest);
            return returnMsg;
        }

        private static GetPaymentPointsBody PrepareBodyGetPaymentPoints(string CodigoMunicipio, string Direccion, string Tipo)
        {
            // Unlike the historical body, null arguments become empty strings here. For example,
            // Tipo null gives an empty Tipo. Newtonsoft's ToObject then builds
            // GetPaymentPointsBody by matching these keys to its properties by name.
            var json = new JObject
            {
                ["CodigoMunicipio"] = CodigoMunicipio ?? string.Empty,
                ["Direccion"] = Direccion ?? string.Empty,
                ["Tipo"] = Tipo ?? string.Empty
            };
            return json.ToObject<GetPaymentPointsBody>();
        }
    }
}
