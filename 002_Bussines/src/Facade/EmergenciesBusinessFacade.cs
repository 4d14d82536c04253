using System;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Properties;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Emergency.Retrieve;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using Xamarin.Essentials;


namespace Bussines.Facade
{
    public class EmergenciesBusinessFacade : BusinessBase<EmergenciesBusinessFacade>
    {
        /// <summary>
        /// Each construction resets the SSL values on the shared EmergencyServiceDelegate.Instance,
        /// which both emergency calls rely on.
        /// </summary>
        public EmergenciesBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Se sobreescribe la instancia del base para configurar los valores SSL
                EmergencyServiceDelegate.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            }
            else
            {
                // default clears any pinning keys on non-iOS platforms, so the delegate never
                // keeps iOS settings after a non-iOS construction.
                EmergencyServiceDelegate.Instance.SetSSLValues(default);
            }
        }

        /// <summary>
        /// Se consume el servicio de emergencias cubaEnerDeadline, para conocer los tiempos de espera 
        /// de restablecimiento de la energía por baja tensión en Brasil
        /// </summary>
        /// <param name="supplyNumber"> Número de suministro </param>
        /// <returns> ServiceResponse el cual contiene Success, Message y Data con la respuesta </returns>
        public async Task<ServiceResponse> GetDeadlineLackLight(string supplyNumber)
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
                // A true result from ValidateCountryParams means the country is missing, so
                // neither emergency service is called and Success is false.
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new DeadlineLackLightRequest();
                var requestHeader = new DeadlineLackLightHeader();
                var requestBody = new DeadlineLackLightBody();

                // Se llaman a los métodos que preparan el header y el body
                request.Header = PrepareBodyEmergencyRequestHeader(requestHeader);
                // The builders fill in and return the same DTO instances created just above, so
                // each request owns fresh header and body objects and never shares them.
                request.Body = PrepareBodyEmergencyRequestBody(requestBody, supplyNumber);

                // The delegate's response fully replaces the local one; any error from the
                // deadline service reaches the caller unchanged.
                response = await EmergencyServiceDelegate.Instance.GetDeadlineLackLight(request);
            }
            return response;
        }

        /// <summary>
        /// Se preparan los datos para poder ser obtenidos por la BAC
        /// </summary>
        /// <param name="body"> Clase DTO con los datos requeridos para pasar a la BAC</param>
        /// <param name="supplyNumber"> Número de suministro </param>
        /// <returns> Clase DTO con los datos necesarios para que puedan ser obtenidos por la BAC </returns>
        private static DeadlineLackLightBody PrepareBodyEmergencyRequestBody(DeadlineLackLightBody body, string supplyNumber)
        {
            // The body values are fixed, so the deadline lookup always targets the same channel,
            // company and country, and only the installation number varies.
            body.AtendCanal = "URA";
            body.CompanyID = "RJ";
            body.Country = "BR";
            body.InstallationNumber = supplyNumber;

            return body;
        }

        /// <summary>
        /// Se preparan los datos para poder ser obtenidos por la BAC
        /// </summary>
        /// <param name="header"> Clase DTO con los datos requeridos para pasar a la BAC</param>
        /// <returns> Clase DTO con los datos necesarios para que puedan ser obtenidos por la BAC </returns>
        private static DeadlineLackLightHeader PrepareBodyEmergencyRequestHeader(DeadlineLackLightHeader header)
        {
            // The date-time and request ID are always sent as empty strings; whether the backend
            // accepts that depends on the service, not on this code.
            header.DateTime = "";
            header.Funcionality = "Emergencia";
            header.IdPeticion = "";
            header.SourceSystem = "IVR";
            header.SystemCode = "AMPSYN";

            return header;
        }

        /// <summary>
        /// Se consume el servicio de emergencias que recibirá el Número de suministro y países que desean obtener 
        /// los numero telefónicos de contacto.
        /// </summary>
        /// <param name="supplyNumber"> Número de suministro </param>
        /// <returns> ServiceResponse el cual contiene Success, Message y Data con la respuesta </returns>
        public async Task<ServiceResponse> GetEmergencies(string supplyNumber)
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
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new EmergenciesRequest();
                var requestHeader = new EmergenciesHeader();
                var requestBody = new EmergenciesBody();

                // Se llaman a los métodos que preparan el header y el body
                request.Header = PrepareBodyEmergenciesRequestHeader(requestHeader);
                // The supply number is the only value taken from the caller; everything else in
                // both header and body is constant.
                request.Body = PrepareBodyEmergenciesRequestBody(requestBody, supplyNumber);

                response = await EmergencyServiceDelegate.Instance.GetEmergencies(request);
            }
            return response;
        }

        /// <summary>
        /// Se preparan los datos para poder ser obtenidos por la BAC
        /// </summary>
        /// <param name="body"> Clase DTO con los datos requeridos para pasar a la BAC</param>
        /// <param name="supplyNumber"> Número de suministro </param>
        /// <returns> Clase DTO con los datos necesarios para que puedan ser obtenidos por la BAC </returns>
        private static EmergenciesBody PrepareBodyEmergenciesRequestBody(EmergenciesBody body, string supplyNumber)
        {
            // The country field is filled with a fixed code instead of the country that
            // ValidateCountryParams checked, so the result never depends on that selection.
            body.CodPais = "AMP";
            body.Suministro = supplyNumber;

            return body;
        }

        /// <summary>
        /// Se preparan los datos para poder ser obtenidos por la BAC
        /// </summary>
        /// <param name="header"> Clase DTO con los datos requeridos para pasar a la BAC</param>
        /// <returns> Clase DTO con los datos necesarios para que puedan ser obtenidos por la BAC </returns>
        private static EmergenciesHeader PrepareBodyEmergenciesRequestHeader(EmergenciesHeader header)
        {
            header.CodSistema = "SFDC";
            header.SistemaOrigen = "APP";
            header.Funcionalidad = "getEmergencies";
            // The timestamp is a fixed literal rather than the current time, so every request
            // sends the same value.
            header.FechaHora = "2023-03-21T00:00:00";

            return header;
        }
    }
}
