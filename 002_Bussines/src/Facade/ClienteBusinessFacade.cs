using System;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Properties;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Client;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    /// <summary>
    /// Clase de negocio que interactua con los servicios de Cliente para todos los paises
    /// </summary>
    public class ClienteBusinessFacade : BusinessBase<ClienteBusinessFacade>
    {
        /// <summary>
        /// Each construction reconfigures the shared ClientServiceDelegate.Instance, so the SSL
        /// values seen by every caller are those set by the most recently created facade.
        /// </summary>
        public ClienteBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Se sobreescribe la instancia del base para configurar los valores SSL
                ClientServiceDelegate.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            }
            else
            {
                // On platforms other than iOS the delegate receives the default value, which
                // clears any key set an earlier iOS-path construction left on the shared instance.
                ClientServiceDelegate.Instance.SetSSLValues(default);
            }
        }

        /// <summary>
        /// Se obtiene la información de Municipios
        /// Ya no se obtine el país del LocalDB puesto que el servicio de Municipios retorna un CÓD de país de 3 dígitos
        /// Añadiendo que existen servicios de país del que aun dependen algunos Formularios
        /// </summary>
        /// <returns>
        /// Success -> False:   Cuando fueron enviados los parametros y el pais
        ///            True:    Cuando el servicio respondio Success
        ///            True:    Cuando el servicio falla, el campo Data estara vació, por eso se puede validar con Message == null
        ///                     para saber que fue una excepción
        /// Message -> null:    Cuando no hay error y se recibe Data
        ///            "":      Cuando no fue enviado el pais o los parametros necesarios
        ///         ó  Auth:    Cuando es necesaria la autenticación
        ///            Message: Las excepciones que responde el servicio
        /// Data:      ServiceResponse: Cuando no fue enviado el pais, los parametros necesarios o no se realizó con éxito la invocación
        /// </returns>
        public async Task<ServiceResponse> GetMunicipalities()
        {
            // Se llama al método de la clase BusinessBase que valida que el pais no este NULL
            bool invalidParams = ValidateCountryParams();

            // The response is created up front so both branches return the same object shape; on
            // the early exit Data is left unset.
            var response = new ServiceResponse();

            // Si no se selecciona un país 
            if (invalidParams)
            {
                // Se pasa como parametro, la respuesta del servicio en caso de no tener 
                // los paramétros suficientes
                response.Success = false;
                // A true result from ValidateCountryParams means the country is missing, so no
                // request is sent and Success is false.
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new MunicipalitiesRequest();
                // The header is built with only an operation name and a numeric argument, unlike
                // getClient, which also passes a source system and an application code.
                var header = PrepareHeader("getMunicipalities", 1);
                // The company code is fixed in the body, so municipalities are never filtered by
                // the selected country even after the country check passes.
                var body = new MunicipalitiesBody { CodigoEmpresa = BusinessConstants.CODE_COMPANY };

                request.Body = body;
                request.Header = header;

                // Whatever the delegate returns replaces the local response, including its Success
                // and Message values; nothing here inspects or wraps it.
                response = await ClientServiceDelegate.Instance.GetMunicipalities(request);
            }

            return response;
        }

        /// <summary>
        /// Se consume el servicio getClient envíando 
        /// el número de documento y cuenta contrato asociado del cliente
        /// </summary>
        /// <param name="numeroDocumento">
        /// Cadena de texto con el documento que contiene el número de contrato de suministro
        /// asociado a la cuenta Cliente
        /// </param>
        /// <param name="numeroSuministro">
        /// Cadena de texto con el numero de contrato para hacer la consulta
        /// en caso de tener más de una cuenta asociada a un mismo documento
        /// </param>
        /// <returns>
        /// Success -> False:   Cuando fueron enviados los parametros y el pais
        ///            True:    Cuando el servicio respondio Success
        ///            True:    Cuando el servicio falla, el campo Data estara vació, por eso se puede validar con Message == null
        ///                     para saber que fue una excepción
        /// Message -> null:    Cuando no hay error y se recibe Data
        ///            "":      Cuando no fue enviado el pais o los parametros necesarios
        ///         ó  Auth:    Cuando es necesaria la autenticación
        ///            Message: Las excepciones que responde el servicio
        /// Data:      ServiceResponse: Cuando no fue enviado el pais, los parametros necesarios o no se realizó con éxito la invocación
        /// </returns>
        public async Task<ServiceResponse> GetClientInfo(string numeroDocumento, string numeroSuministro)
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
                // Callers can tell this local failure from a service result because only this path
                // sets Success to false together with ERROR_MINIMAL_PARAMS.
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new ClientInfoRequest();
                // This overload passes a source system, a zero, an empty string and an application
                // tag; the other facades use the shorter PrepareHeader forms.
                var header = PrepareHeader("getClient", "RIOIVR", 0, string.Empty, "APP-GETCLIENT");
                // Both identifiers are passed through unchecked, so null or empty values reach the
                // service and any rejection comes back in the delegate's response.
                var body = new ClientInfoBody { CodigoEmpresa = BusinessConstants.CODE_COMPANY, CuentaContrato = numeroSuministro, NumeroDocumento = numeroDocumento };

                request.Body = body;
                request.Header = header;

                response = await ClientServiceDelegate.Instance.GetClientInfo(request);
            }

            return response;
        }
    }
}
