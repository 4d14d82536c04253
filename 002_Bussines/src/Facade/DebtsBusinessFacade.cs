using System;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Properties;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Debt.Retrieve;
using Data.models.Request.Debt.Update;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class DebtsBusinessFacade : BusinessBase<DebtsBusinessFacade>
    {
        /// <summary>
        /// Constructing this facade resets the SSL values on the shared
        /// DebtServiceDelegate.Instance, which also affects requests already using that delegate.
        /// </summary>
        public DebtsBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Se sobreescribe la instancia del base para configurar los valores SSL
                DebtServiceDelegate.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            }
            else
            {
                // Non-iOS platforms receive default, which overwrites any keys left on the
                // singleton by an earlier iOS-path construction.
                DebtServiceDelegate.Instance.SetSSLValues(default);
            }
        }

        /// <summary>
        /// Realiza la invocacion al microServicio cfpGetDebtsParcelOptions que consulta en CARE
        /// las deudas parceladas del suministro 
        /// </summary>
        /// <param name="SupplyNumber">
        /// Cadena de texto que indica el suministro del cual se desea saber la deuda
        /// parcelada almacenada en CARE
        /// </param>
        /// <returns>
        /// ServiceResponse con la respuesta del servicio incluyendo la validación de pais
        /// </returns>
        public async Task<ServiceResponse> DebtsParcelOptions(string SupplyNumber)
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
                // When ValidateCountryParams returns true the country is missing, and Success is
                // false with ERROR_MINIMAL_PARAMS.
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new GetDebtsParcelOptionsRequestBR_RIO();
                // The query and the creation of an installment plan use the same "APP" source and
                // the number 2, so changing one without the other makes their headers differ.
                var header = PrepareHeader("getDebtsParcelOptions", "APP", 2);
                var body = PrepareBodyGetDebtsParcelOptions(SupplyNumber);

                request.Body = body;
                request.Header = header;

                response = await DebtServiceDelegate.Instance.GetDebtsParcelOptions(request);
            }

            return response;
        }


        /// <summary>
        /// Realiza la invocacion al MS cfpSetDebtsParcelOptions que almacenará y configurará
        /// en CARE la deuda parcelada del suministro enviada como parámetro
        /// </summary>
        /// <param name="DebtsParcel">
        /// Clase DTO con la información necesaria para poder crear la deuda parcelada en CARE 
        /// </param>
        /// <returns>
        /// ServiceResponse con la respuesta del servicio incluyendo la validación de pais
        /// </returns>
        public async Task<ServiceResponse> SetDebtsParcelOptions(SetDebtsParcelOptionsBodyBR_RIO DebtsParcel)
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
                // No installment plan is created on this path, so callers must check Success
                // before treating the plan as stored.
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new SetDebtsParcelOptionsRequestBR_RIO();
                // The operation name is singular ("setDebtsParcelOption"), while the query uses
                // the plural form; keep the exact strings the service expects.
                var header = PrepareHeader("setDebtsParcelOption", "APP", 2);
                // A null DebtsParcel would throw a NullReferenceException inside the body builder,
                // because there is no null check before its fields are read.
                var body = PrepareBodySetDebtsParcelOptions(DebtsParcel);

                request.Body = body;
                request.Header = header;

                // The call may also run as a simulation, depending on the IndicadorSimulacion
                // copied from the caller; this method handles both cases the same way.
                response = await DebtServiceDelegate.Instance.SetDebtsParcelOptions(request);
            }

            return response;
        }

        /// <summary>
        /// Prepara los campos requeridos para realizar la consulta de deuda parcelada
        /// que retorna el detalle de la deuda almacenada en CARE para el suministro enviado
        /// como parámetro
        /// </summary>
        /// <param name="SupplyNumber">
        /// Cadena de texto que indica el suministro del cual se desea saber la deuda
        ///  parcelada almacenada en CARE
        /// </param>
        /// <returns>
        /// GetDebtsParcelOptionsBodyBR_RIO con los campos necesarios para realizar la consulta
        /// de la deuda parcelada almacenada en CARE
        /// </returns>
        private static GetDebtsParcelOptionsBodyBR_RIO PrepareBodyGetDebtsParcelOptions(string SupplyNumber)
        {
            // The channel is read from position 2 of SERVICE_CHANNEL, so reordering that array
            // changes the channel sent by both debt requests.
            return new GetDebtsParcelOptionsBodyBR_RIO
            {
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                CodigoCanalAtencion = BusinessConstants.SERVICE_CHANNEL[2],
                CuentaContrato = SupplyNumber
            };
        }


        /// <summary>
        /// Prepara los campos requeridos para realizar la creacion de deuda parcelada
        /// y retorna el resultado de crearla en CARE para el suministro enviado
        /// como parámetro
        /// </summary>
        /// <param name="DebtsParcel">
        /// Clase DTO con la información necesaria para poder crear la deuda parcelada en CARE 
        /// </param>
        /// <returns>
        /// SetDebtsParcelOptionsBodyBR_RIO con los campos necesarios para realizar la consulta
        /// de la deuda parcelada almacenada en CARE
        /// </returns>
        private static SetDebtsParcelOptionsBodyBR_RIO PrepareBodySetDebtsParcelOptions(SetDebtsParcelOptionsBodyBR_RIO DebtsParcel)
        {
            // A new body is built instead of forwarding the caller's object, so the caller's
            // CodigoEmpresa and CodigoCanalAtencion are always replaced with the fixed values.
            return new SetDebtsParcelOptionsBodyBR_RIO
            {
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                CuentaContrato = DebtsParcel.CuentaContrato,
                CodigoCanalAtencion = BusinessConstants.SERVICE_CHANNEL[2],
                CodigoCampana = DebtsParcel.CodigoCampana,
                IndicadorSimulacion = DebtsParcel.IndicadorSimulacion,
                ValorEntrada = DebtsParcel.ValorEntrada,
                CantidadCuotas = DebtsParcel.CantidadCuotas,
                DiaVencimientoCuota = DebtsParcel.DiaVencimientoCuota,
                ValorTotalCuotas = DebtsParcel.ValorTotalCuotas,
                CorrelativoFactura = DebtsParcel.CorrelativoFactura,
                CorrelativoReFactura = DebtsParcel.CorrelativoReFactura,
                EmailSolicitante = DebtsParcel.EmailSolicitante
            };
        }
    }
}
