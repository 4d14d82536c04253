/*
 * Builds and sends invoice and supply requests for the app. Each public action first calls the
 * inherited ValidateCountryParams, and when that returns true it returns a failed ServiceResponse
 * carrying ERROR_MINIMAL_PARAMS without contacting any service. Otherwise it builds a Header
 * through the inherited PrepareHeader and fills a body through a private static Prepare method. It
 * then sets both on a request object and awaits the matching call on
 * InvoiceServiceDelegate.Instance or SupplyServiceDelegate.Instance, returning that result
 * unchanged. The facade keeps no state of its own; the only setup is the constructor's SSL
 * configuration of the shared invoice delegate.
 */
using Bussines.Base;
using Bussines.Properties;
using Common.functions;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Invoice.Create;
using Data.models.Request.Invoice.Delete;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Request.Invoice.Update;
using Data.models.Request.Supply.Retrieve;
using Data.models.Request.Supply.Update;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class InvoiceBusinessFacade : BusinessBase<InvoiceBusinessFacade>
    {
        /// <summary>
        /// Configures the shared invoice service delegate at construction: on iOS it passes the
        /// keys read by SecurityHelper.ReadAllKeys to SetSSLValues, and on every other platform it
        /// passes null. Only the invoice delegate is configured here; ChangeSupplyOwner and
        /// SupplyGeneralData go through SupplyServiceDelegate, whose SSL values this constructor
        /// does not set.
        /// </summary>
        public InvoiceBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
                ServiceBase<InvoiceServiceDelegate>.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            else
                ServiceBase<InvoiceServiceDelegate>.Instance.SetSSLValues(null);
        }

        #region public Actions

        /// <summary>
        /// Fetches invoice history for one supply number between FechaInicio and FechaFin. The
        /// dates are forwarded as strings with no parsing or checking, Rango defaults to an empty
        /// string, and the delegate call receives the fixed second argument "UNDEFINED".
        /// </summary>
        public async Task<ServiceResponse> GetHistoricalInvoices(string NumeroSuministro, string FechaInicio, string FechaFin, string CodigoEmpresa = BusinessConstants.CODE_COMPANY, string Rango = "")
        {
            bool invalidParams = ValidateCountryParams();
            // In the failure branch this fresh response is what the caller gets; on the other
            // branch it is replaced by the delegate's response.
            ServiceResponse invoices = new ServiceResponse();
            if (invalidParams)
            {
                invoices.Success = false;
                invoices.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                GetHistoricalInvoicesRequest request = new GetHistoricalInvoicesRequest();
                Header headerRequest = null;

                headerRequest = PrepareHeader("getHistoricalInvoices", "APP", 3);
                var body = PrepareBodyGetHistoricalInvoicesRequest(NumeroSuministro, FechaInicio, FechaFin, CodigoEmpresa, Rango);

                request.Body = body;
                request.Header = headerRequest;
                // The delegate's ServiceResponse is returned as it is; this facade neither
                // inspects nor casts its body.
                invoices = await InvoiceServiceDelegate.Instance.GetHistoricalInvoices(request, "UNDEFINED");
            }
            return invoices;
        }

        /// <summary>
        /// Builds the concrete GetHistoricalInvoicesBRBody and returns it typed as
        /// GetHistoricalInvoicesBody; every argument is copied across unchanged, including a null
        /// or empty Rango.
        /// </summary>
        private static GetHistoricalInvoicesBody PrepareBodyGetHistoricalInvoicesRequest(string NumeroSuministro, string FechaInicio, string FechaFin, string CodigoEmpresa, string Rango)
        {
            GetHistoricalInvoicesBRBody getHistoricalInvoicesBRBody = new GetHistoricalInvoicesBRBody();

            getHistoricalInvoicesBRBody.NumeroSuministro = NumeroSuministro;
            getHistoricalInvoicesBRBody.CodigoEmpresa = CodigoEmpresa;
            getHistoricalInvoicesBRBody.FechaInicio = FechaInicio;
            getHistoricalInvoicesBRBody.FechaFin = FechaFin;
            getHistoricalInvoicesBRBody.Rango = Rango;
            return getHistoricalInvoicesBRBody;
        }

        /// <summary>
        /// Subscribes a supply to digital invoices. The body builder fills the supply, user, email,
        /// consent, subscriber name and document fields and adds the evvanixID; the request goes to
        /// SubcribeDigitalInvoiceBR.
        /// </summary>
        public async Task<ServiceResponse> SubcribeDigitalInvoice(string NumeroSuministro, string CodigoEmpresa, string Username, string EmailPrincipal, string Relacion, string BloqueoSuscripcion, string Consentimiento, string NombreSuscriptor, string TipoDocumento, string NumeroDocumento)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new SubscribeDigitalInvoiceRequestBR();
                var headerRequest = PrepareHeader("subscribeDigitalInvoice", "APP", 0);
                var body = PrepareBodySubCribeDigitalInvoice(NumeroSuministro, CodigoEmpresa, Username, EmailPrincipal, Relacion, BloqueoSuscripcion, Consentimiento, NombreSuscriptor, TipoDocumento, NumeroDocumento);

                request.Body = body;
                request.Header = headerRequest;

                response = await InvoiceServiceDelegate.Instance.SubcribeDigitalInvoiceBR(request);
            }
            return response;
        }

        /// <summary>
        /// evvanixID is requested from BusinessConstants.EvvanixID() each time a body is built, as
        /// in the other body builders that set it.
        /// </summary>
        private static SubscribeDigitalInvoiceBodyBR PrepareBodySubCribeDigitalInvoice(string NumeroSuministro, string CodigoEmpresa, string Username, string EmailPrincipal, string Relacion, string BloqueoSuscripcion, string Consentimiento, string NombreSuscriptor, string TipoDocumento, string NumeroDocumento)
        {
            return new SubscribeDigitalInvoiceBodyBR()
            {
                NumeroSuministro = NumeroSuministro,
                Username = Username,
                EmailPrincipal = EmailPrincipal,
                Consentimiento = Consentimiento,
                evvanixID = BusinessConstants.EvvanixID(),
                NombreSuscriptor = NombreSuscriptor,
                TipoDocumento = TipoDocumento,
                NumeroDocumento = NumeroDocumento,
                CodigoEmpresa = CodigoEmpresa
            };
        }

        /// <summary>
        /// Requests a grouped barcode for the invoices in ListaFacturasAPagar, with a header from
        /// the two-argument PrepareHeader overload. The lower-case getBarcodeGroup further down
        /// sends the same body type to the same delegate method.
        /// </summary>
        public async Task<ServiceResponse> GetBarcodeGroup(System.Collections.Generic.List<ListaFacturasAAgrupar> ListaFacturasAPagar, string CodigoEmpresa, string NumeroSuministro, string Tipo)
        {
            var invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new GetBarcodeGroupRequest();
                var headerRequest = PrepareHeader("getBarcodeGroup", 1);
                var body = PrepareBodyGetBarCodeGroupRequest(ListaFacturasAPagar, CodigoEmpresa, NumeroSuministro, Tipo);

                request.Body = body;
                request.Header = headerRequest;

                response = await InvoiceServiceDelegate.Instance.getBarcodeGroup(request);
            }
            return response;
        }
        /// <summary>
        /// Sends a caller-built ChangeSupplyOwnerBody through SupplyServiceDelegate rather than the
        /// invoice delegate, with a header from the two-argument PrepareHeader overload.
        /// </summary>
        public async Task<ServiceResponse> ChangeSupplyOwner(ChangeSupplyOwnerBody changeSupplyOwnerBody)
        {
            var invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new ChangeSupplyOwnerRequest();
                var headerRequest = PrepareHeader("changeSupplyOwner", 1);
                // The body supplied by the caller is sent as it is, with no evvanixID or company
                // code added.
                request.Body = changeSupplyOwnerBody;
                request.Header = headerRequest;
                response = await SupplyServiceDelegate.Instance.ChangeSupplyOwner(request);
            }
            return response;
        }

        /// <summary>
        /// The caller's list object itself is placed in the body, not a copy of it.
        /// </summary>
        private static GetBarCodeGroupBody PrepareBodyGetBarCodeGroupRequest(System.Collections.Generic.List<ListaFacturasAAgrupar> ListaFacturasAPagar, string CodigoEmpresa, string NumeroSuministro, string Tipo)
        {
            return new GetBarCodeGroupBody()
            {
                ListaFacturasAAgrupar = ListaFacturasAPagar,
                NumeroSuministro = NumeroSuministro,
                CodigoEmpresa = CodigoEmpresa,
                Tipo = Tipo,
            };

        }

        /// <summary>
        /// Changes the email or consent on an existing digital invoice subscription. This method
        /// takes NumeroSuministro before UserName, while PrepareUpdateDigitalInvoice takes UserName
        /// first, and the call below swaps them to match. Keep both orders in step when editing:
        /// both are strings, so a mismatch would still compile.
        /// </summary>
        public async Task<ServiceResponse> UpdateDigitalInvoice(string NumeroSuministro, string UserName, string EmailPrincipal, string Consentimiento)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new UpdateDigitalInvoiceRequest();
                var headerRequest = PrepareHeader("updateDigitalInvoice", "APP", 0);
                var body = PrepareUpdateDigitalInvoice(UserName, NumeroSuministro, EmailPrincipal, Consentimiento);

                request.Body = body;
                request.Header = headerRequest;

                response = await InvoiceServiceDelegate.Instance.UpdateDigitalInvoice(request);
            }
            return response;
        }

        private static UpdateDigitalInvoiceBody PrepareUpdateDigitalInvoice(string UserName, string NumeroSuministro, string EmailPrincipal, string Consentimiento)
        {
            // CodigoEmpresa is fixed at CODE_COMPANY here, unlike the other operations that let the
            // caller choose it.
            return new UpdateDigitalInvoiceBody()
            {
                NumeroSuministro = NumeroSuministro,
                Username = UserName,
                Consentimiento = Consentimiento,
                EmailPrincipal = EmailPrincipal,
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                evvanixID = BusinessConstants.EvvanixID()
            };
        }

        /// <summary>
        /// Cancels a digital invoice subscription for the given user, supply and email, sending the
        /// document number along with them.
        /// </summary>
        public async Task<ServiceResponse> UnSubcribeDigitalInvoice(string Username, string NumeroSuministro, string EmailPrincipal, string numeroDocumento)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new UnsubscribeDigitalInvoiceRequest();
                var headerRequest = PrepareHeader("unsubscribeDigitalInvoice", "APP", 0);
                var body = PrepareBodyUnsubCribeDigitalInvoice(Username, NumeroSuministro, EmailPrincipal, numeroDocumento);

                request.Body = body;
                request.Header = headerRequest;

                response = await InvoiceServiceDelegate.Instance.UnsubscribeDigitalInvoice(request);
            }
            return response;
        }

        private static UnsubscribeDigitalInvoiceBody PrepareBodyUnsubCribeDigitalInvoice(string Username, string NumeroSuministro, string EmailPrincipal, string numeroDocumento)
        {
            // Canal is always "CAN002", and CodigoEmpresa is not set in this body, unlike the
            // subscribe and update bodies.
            return new UnsubscribeDigitalInvoiceBody()
            {
                NumeroSuministro = NumeroSuministro,
                EmailPrincipal = EmailPrincipal,
                Username = Username,
                evvanixID = BusinessConstants.EvvanixID(),
                NumeroDocumento = numeroDocumento,
                Canal = "CAN002"
            };
        }

        /// <summary>
        /// Reads the digital invoice subscription state for a user and supply, with CodigoEmpresa
        /// defaulting to CODE_COMPANY. The delegate method and the request and body types use the
        /// plural form GetDigitalInvoicesStatus.
        /// </summary>
        public async Task<ServiceResponse> GetDigitalInvoiceStatus(string Username, string NumeroSuministro, string CodigoEmpresa = BusinessConstants.CODE_COMPANY)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new GetDigitalInvoicesStatusRequest();
                var headerRequest = PrepareHeader("getDigitalInvoicesStatus", "APP", 0);
                var body = PrepareBodyGetDigitalInvoiceStatus(Username, NumeroSuministro, CodigoEmpresa);

                request.Body = body;
                request.Header = headerRequest;

                response = await InvoiceServiceDelegate.Instance.GetDigitalInvoicesStatus(request);
            }
            return response;
        }

        private static GetDigitalInvoicesStatusBody PrepareBodyGetDigitalInvoiceStatus(string Username, string NumeroSuministro, string CodigoEmpresa)
        {
            return new GetDigitalInvoicesStatusBody()
            {
                Username = Username,
                NumeroSuministro = NumeroSuministro,
                CodigoEmpresa = CodigoEmpresa,
                evvanixID = BusinessConstants.EvvanixID()
            };
        }

        /// <summary>
        /// Loads general data for a supply through SupplyServiceDelegate. The supply number is
        /// first passed through ValidationUtility.SupplyCOLCast, before the parameter check, so the
        /// converted value is what reaches the body. The delegate also receives the fixed second
        /// argument "UNDEFINED".
        /// </summary>
        public async Task<ServiceResponse> SupplyGeneralData(string NumeroSuministro, string CodigoEmpresa = "9")
        {
            NumeroSuministro = ValidationUtility.SupplyCOLCast(NumeroSuministro);
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new SupplyGeneralDataRequest();
                var headerRequest = PrepareHeader("getSupplyGeneralData", "APP", 1);
                var body = PrepareBodySupplyGeneralData(NumeroSuministro);

                request.Body = body;
                request.Header = headerRequest;

                response = await SupplyServiceDelegate.Instance.GetGeneralData(request, "UNDEFINED");
            }
            return response;
        }

        /// <summary>
        /// Rango is always "DEBIT" for this request; only the supply number comes from outside.
        /// </summary>
        private static SupplyGeneralDataBody PrepareBodySupplyGeneralData(string NumeroSuministro)
        {
            return new SupplyGeneralDataBody()
            {
                NumeroSuministro = NumeroSuministro,
                evvanixID = BusinessConstants.EvvanixID(),
                Rango = "DEBIT"
            };
        }

        /// <summary>
        /// Second barcode-group entry point. It differs from GetBarcodeGroup in parameter order, in
        /// defaulting CodigoEmpresa to CODE_COMPANY, and in its header, which is built with "BR" as
        /// the second PrepareHeader argument.
        /// </summary>
        public async Task<ServiceResponse> getBarcodeGroup(string Tipo, string NumeroSuministro, System.Collections.Generic.List<ListaFacturasAAgrupar> ListaFacturasAAgrupar, string CodigoEmpresa = BusinessConstants.CODE_COMPANY)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new GetBarcodeGroupRequest();
                var headerRequest = PrepareHeader("getBarcodeGroup", "BR", 1);
                var body = PrepareBodygetBarcodeGroup(Tipo, NumeroSuministro, CodigoEmpresa, ListaFacturasAAgrupar);
                request.Body = body;
                request.Header = headerRequest;
                response = await InvoiceServiceDelegate.Instance.getBarcodeGroup(request);
            }
            return response;
        }

        private static GetBarCodeGroupBody PrepareBodygetBarcodeGroup(string Tipo, string NumeroSuministro, string CodigoEmpresa, System.Collections.Generic.List<ListaFacturasAAgrupar> ListaFacturasAAgrupar)
        {
            return new GetBarCodeGroupBody()
            {
                Tipo = Tipo,
                NumeroSuministro = NumeroSuministro,
                CodigoEmpresa = CodigoEmpresa,
                ListaFacturasAAgrupar = ListaFacturasAAgrupar,
            };
        }

        /// <summary>
        /// Requests a boleta for a list of invoices. The header comes from the two-argument
        /// PrepareHeader overload, and its SistemaOrigen is then overwritten with "BR". That
        /// assignment comes after PrepareHeader so that "BR" is the value sent, whatever
        /// PrepareHeader put there.
        /// </summary>
        public async Task<ServiceResponse> GetBoleta(System.Collections.Generic.List<ListaFacturas> ListaFacturas, string idCliente, string CodigoSuministro, string CodigoEmpresa = BusinessConstants.CODE_COMPANY)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new GetBoletaRequest();
                var headerRequest = PrepareHeader("getBoleta", 2);
                headerRequest.SistemaOrigen = "BR";

                var body = PrepareBodyGetBoleta(CodigoEmpresa, ListaFacturas, idCliente, CodigoSuministro);

                request.Body = body;
                request.Header = headerRequest;

                response = await InvoiceServiceDelegate.Instance.GetBoleta(request);
            }
            return response;
        }

        /// <summary>
        /// Tipo depends on the invoice count: more than one invoice gives "29", otherwise "03". A
        /// null list counts as 1 through ?? 1, so null, an empty list and a single invoice all give
        /// "03", while a list of 3 gives "29". CodigoSuministro becomes AccountID and idCliente
        /// becomes ClientID; CodigoEmpresa is this builder's first parameter, not its last as in
        /// GetBoleta.
        /// </summary>
        private static GetBoletaBody PrepareBodyGetBoleta(string CodigoEmpresa, System.Collections.Generic.List<ListaFacturas> ListaFacturas, string idCliente, string codigoSuministro)
        {
            return new GetBoletaBody()
            {
                Tipo = ((ListaFacturas?.Count ?? 1) > 1) ? "29" : "03",
                AccountID = codigoSuministro,
                ClientID = idCliente,
                CodigoEmpresa = CodigoEmpresa,
                ListaFacturas = ListaFacturas
            };
        }
        #endregion
    }
}
