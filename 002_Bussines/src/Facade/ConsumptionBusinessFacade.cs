using System;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Properties;
using Data.models.Request;
using Data.models.Request.Consumption.Retrieve;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class ConsumptionBusinessFacade : BusinessBase<ConsumptionBusinessFacade>
    {
        /// <summary>
        /// As with the other facades, constructing this class rewrites the SSL values on the shared
        /// ConsumptionServiceDelegate.Instance for every caller.
        /// </summary>
        public ConsumptionBusinessFacade()
        {
            if(DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Se sobreescribe la instancia del base para configurar los valores SSL
                ConsumptionServiceDelegate.Instance.SetSSLValues(Common.functions.Security.SecurityHelper.ReadAllKeys());
            }
            else
            {
                // Passing default on non-iOS platforms resets the pinning configuration instead of
                // leaving an earlier value in place.
                ConsumptionServiceDelegate.Instance.SetSSLValues(default);
            }
        }

        /// <summary>
        /// Realiza la consulta de consumos históricos bimestrales
        /// </summary>
        /// <param name="NumeroSuministro">
        /// Cadena de texto que indica el suministro al cual se hara la consulta
        /// </param>
        /// <param name="PeriodoInicio">
        /// Cadena de texto que indica la fecha en formato ddMMyyyy que indica el periodo
        /// Inicial para generar el grafico de los consumos
        /// </param>
        /// <param name="PeriodoFin">
        /// Cadena de texto que indica la fecha en formato ddMMyyyy que indica el periodo
        /// Final para generar el grafico de los consumos
        /// </param>
        /// <returns>
        /// Success:    True:   Cuando el servicio respondio Success y trae la información para mostrar,
        ///             True:   Cuando hubo un error con el servicio ó falla la invocación del metodo TOO MANY REQUEST,
        ///             False:  Cuando hubo una falla en alguna validación del pais o se invoco sin los parámetros mínimos
        /// </returns>
        public async Task<ServiceResponse> GetHistoricalConsumption(string NumeroSuministro, string PeriodoInicio, string PeriodoFin)
        {
            // Se llama al método de la clase BusinessBase que valida que el pais no este NULL
            bool invalidParams = ValidateCountryParams();

            var response = new ServiceResponse();

            // Si no se selecciona un país 
            if (invalidParams)
            {
                // Se pasa como parametro, la respuesta del servicio en caso de no tener 
                // los paramétros suficientes
                response.Success = false;
                // A true result from ValidateCountryParams signals a missing country, so this
                // branch returns before any network call is made.
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new GetHistoricalConsumptionsRequest();
                // The header carries a country code and the number 3, while the body below still
                // uses the fixed company code, so both must change together.
                var header = PrepareHeader("getHistoricalConsumptions", "BR", 3);
                // The period strings are forwarded unparsed; an invalid or reversed range is not
                // detected here and surfaces only through the service response.
                var body = PrepareBodyGetHistoricalConsumption(NumeroSuministro, PeriodoInicio, PeriodoFin);

                request.Body = body;
                request.Header = header;

                // The second argument is a fixed literal passed to the delegate on every call, so
                // all requests made from here share that value.
                response = await ConsumptionServiceDelegate.Instance.HistoricalConsumptions(request, "UNDEFINED");
            }

            return response;
        }


        /// <summary>
        /// Prepara los campos requeridos para realizar la consulta de consumo histórico
        /// que retorna el historial de consumos por requests trimestrales
        /// </summary>
        /// <param name="NumeroSuministro">
        /// Cadena de texto que indica el suministro al cual se hara la consulta
        /// </param>
        /// <param name="PeriodoInicio">
        /// Cadena de texto que indica la fecha en formato ddMMyyyy que indica el periodo
        /// Inicial para generar el grafico de los consumos
        /// </param>
        /// <param name="PeriodoFin">
        /// Cadena de texto que indica la fecha en formato ddMMyyyy que indica el periodo
        /// Final para generar el grafico de los consumos
        /// </param>
        /// <returns>
        /// GetHistoricalConsumptionsBody con los campos necesarios para realizar la consulta
        /// de consumo históricos trimestrales almacenada en CARE
        /// </returns>
        private static GetHistoricalConsumptionsBody PrepareBodyGetHistoricalConsumption(string NumeroSuministro, string PeriodoInicio, string PeriodoFin)
        {
            // Every value except the supply number and the two periods is fixed here, so the chart
            // type is sent as an empty string and meter and consumption type are both sent as "0".
            return new GetHistoricalConsumptionsBody
            {
                NumeroSuministro = NumeroSuministro,
                TipoGrafico = string.Empty,
                PeriodoInicio = PeriodoInicio,
                PeriodoFin = PeriodoFin,
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                TipoMedidor = "0",
                TipoConsumo = "0"
            };
        }
    }
}
