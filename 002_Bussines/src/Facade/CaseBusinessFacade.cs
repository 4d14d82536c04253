/*
 * Builds and sends case requests: new cases, Pix cases, reconnection, emergencies, street
 * lighting, meter readings, protocol updates, case lookups and automatic debit registration. Each
 * public method first calls ValidateCountryParams, and when it returns true it returns a failed
 * ServiceResponse with ERROR_MINIMAL_PARAMS. Otherwise it puts a body and a PrepareHeader header,
 * keyed by a BusinessConstants case key, into the matching request type. It then awaits the
 * matching CaseServiceDelegate.Instance method and returns that response unchanged. Several paths
 * fill evvanixID from the stored account, and some of them change the caller's body in place.
 */
using Bussines.Base;
using Bussines.Properties;
using Common.functions;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Case.Create;
using Data.models.Request.Case.Retrieve;
using Data.models.Request.Case.Update;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class CaseBusinessFacade : BusinessBase<CaseBusinessFacade>
    {
        #region CONSTRUCTOR
        /// <summary>
        /// Runs on every construction and sets SSL values on CaseServiceDelegate.Instance. On iOS
        /// it passes the keys from SecurityHelper.ReadAllKeys, and on any other platform it passes
        /// null. The setting goes to the delegate's Instance, not to this facade, and it is done
        /// before any method here can call the delegate.
        /// </summary>
        public CaseBusinessFacade()
        {
            if(DeviceInfo.Platform == DevicePlatform.iOS)
            {
                CaseServiceDelegate.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            }
            else
            {
                CaseServiceDelegate.Instance.SetSSLValues(null);
            }
        }
        #endregion

        #region setProtocoloBRRio
        /// <summary>
        /// Metodo setRequest BR_RIO
        /// </summary>
        /// <param name="setProtocoloBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> setRequest(SetProtocoloBodyBR_RIO setProtocoloBody)
        {
            bool validation = ValidateCountryParams();
            // The new response only carries a failure. On success it is replaced by the response
            // the delegate returns.
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var request = new SetProtocoloRequestBR_RIO();
            // Uses the setProtocolo key with the APP origin. The body is forwarded as given, with
            // no evvanixID added.
            Header header =PrepareHeader(BusinessConstants.CASE_UPDATE_SET_REQUESTS
                                        , BusinessConstants.ORIGIN_APP);
            request.Body = setProtocoloBody;
            request.Header = header;
            response = await CaseServiceDelegate.Instance.setProtocoloBR_RIO(request);
              
            return response;
        }
        #endregion

        #region NewCaseRequest

        /// <summary>
        /// New Case Request
        /// </summary>
        /// <param name="newCaseBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewRequest(NewCaseBody newCaseBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var newCaseRequest = new NewCaseRequest();
            // Only the key is passed here, unlike setRequest, GetRequests, NewCasePix and
            // NewRequestStreetLighting, which also pass an origin.
            Header header = PrepareHeader(BusinessConstants.CASE_CREATE_REQUESTS);
            NewCaseBody bodyNewCase = newCaseBody;
            // The caller's object is changed in place: evvanixID is overwritten on the same
            // instance that was passed in.
            bodyNewCase.evvanixID = BusinessConstants.EvvanixID();
            newCaseRequest.Body = bodyNewCase;
            newCaseRequest.Header = header;

            response = await CaseServiceDelegate.Instance.NewRequest(newCaseRequest);
              
            return response;
        }

        /// <summary>
        /// New Case Request
        /// </summary>
        /// <param name="newCasePixBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewCasePix(NewCasePixBody newCasePixBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var newCasePixRequest = new NewCasePixRequest();
            // Uses the newCase key rather than newRequest, together with OriginType.BR. The Pix
            // body is sent as given, with no evvanixID added.
            Header header = PrepareHeader(BusinessConstants.CASE_CREATE_NEW_CASE_REQUESTS
                                        , OriginType.BR);
            newCasePixRequest.Body = newCasePixBody;
            newCasePixRequest.Header = header;
            response = await CaseServiceDelegate.Instance.NewCasePix(newCasePixRequest);
              
            return response;
        }

        /// <summary>
        /// New Case Request Reconnection
        /// </summary>
        /// <param name="newCaseReconnectionBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewRequestReconnection(NewCaseReconnectionRequestBR_RIO.NewCaseReconnectionRequestBodyBR_RIO newCaseReconnectionBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var newCaseReconnectionRequestBR_RIO = new NewCaseReconnectionRequestBR_RIO();
            Header header = PrepareHeader(BusinessConstants.CASE_CREATE_REQUESTS);
            NewCaseReconnectionRequestBR_RIO.NewCaseReconnectionRequestBodyBR_RIO bodyNewCaseReconnection = newCaseReconnectionBody;
            // Overwrites evvanixID on the caller's body, the same way as NewRequest.
            bodyNewCaseReconnection.evvanixID = BusinessConstants.EvvanixID();
            newCaseReconnectionRequestBR_RIO.Body = bodyNewCaseReconnection;
            newCaseReconnectionRequestBR_RIO.Header = header;
            // Goes through the BR_RIO reconnection call, but the header key is newRequest, the
            // same key NewRequest uses.
            response = await CaseServiceDelegate.Instance.NewRequestReconnectionBR_RIO(newCaseReconnectionRequestBR_RIO);
            return response;
        }

        /// <summary>
        /// New Case Request Emergencies
        /// </summary>
        /// <param name="newCaseBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewRequestEmergencies(NewCaseBody newCaseBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var newCaseRequest = new NewCaseRequest();
            // Same flow as NewRequest, but with the newRequestEmergencies key and the delegate's
            // emergencies call. The caller's body is also changed in place just below.
            Header header = PrepareHeader(BusinessConstants.CASE_CREATE_REQUESTS_EMERGENCIES);
            NewCaseBody bodyNewCase = newCaseBody;
            bodyNewCase.evvanixID = BusinessConstants.EvvanixID();
            newCaseRequest.Body = bodyNewCase;
            newCaseRequest.Header = header;

            response = await CaseServiceDelegate.Instance.NewRequestEmergencies(newCaseRequest);
              
            return response;
        }
        #endregion

        #region CaseRetrieveRequest

        /// <summary>
        /// Get Case Retrieve Request
        /// </summary>
        /// <returns></returns>
        public async Task<ServiceResponse> GetRequests(string supplyNumber, string email, string numberProtocol = "")
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var caseRetrieveRequestBody = new CaseRetrieveRequest();
            // The only header here built with three arguments: the getRequests key, the APP origin
            // and OriginType.OH.
            Header header = PrepareHeader(BusinessConstants.CASE_GET_REQUESTS,BusinessConstants.ORIGIN_APP, OriginType.OH);
            CaseRetrieveBody body = PrepareBodyGetRequest(supplyNumber, email, numberProtocol);
            caseRetrieveRequestBody.Body = body;
            caseRetrieveRequestBody.Header = header;

            // DISTRICT ("RIO") is passed to the delegate next to the request, not inside the body.
            response = await CaseServiceDelegate.Instance.GetRequest(caseRetrieveRequestBody, BusinessConstants.DISTRICT);
            return response;
        }



        /// <summary>
        /// Get Case Retrieve Request
        /// </summary>
        /// <returns></returns>
        public async Task<ServiceResponse> GetRequestsBR_RIO(string numberProtocol)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var caseRetrieveRequest2BR_RIO = new CaseRetrieveRequest2BR_RIO();
            // Same getRequests key as GetRequests, but without the APP origin or OriginType.OH,
            // and without a district argument to the delegate.
            Header header = PrepareHeader(BusinessConstants.CASE_GET_REQUESTS);
            // Looks up by protocol number only, adding the current evvanixId and the company
            // code.
            CaseRetrieveBody2BR_RIO body = PrepareBodyGetRequestBR_RIO(numberProtocol);
            caseRetrieveRequest2BR_RIO.Body = body;
            caseRetrieveRequest2BR_RIO.Header = header;
            response = await CaseServiceDelegate.Instance.GetRequestBR_RIO(caseRetrieveRequest2BR_RIO);
            return response;
        }

        /// <summary>
        /// Reads the stored evvanixId again on each call, so the body carries whichever account is
        /// stored when the lookup is made.
        /// </summary>
        private static CaseRetrieveBody2BR_RIO PrepareBodyGetRequestBR_RIO(string numberProtocol)
        {
            return new CaseRetrieveBody2BR_RIO()
            {
                NumeroProtocolo = numberProtocol,
                EvvanixId = BusinessConstants.EvvanixID(),
                CodigoEmpresa = BusinessConstants.CODE_COMPANY
            };
        }

        /// <summary>
        /// Builds the lookup body for GetRequests. CodigoMunicipio is always sent empty, the
        /// caller's email goes into Username, and EvvanixId and CodigoEmpresa are filled here
        /// rather than by the caller.
        /// </summary>
        private static CaseRetrieveBody PrepareBodyGetRequest(string NumeroSuministro,
                                                              string email,
                                                              string numberProtocol = "")
        {
            return new CaseRetrieveBody()
            {
                NumeroSuministro = NumeroSuministro,
                CodigoMunicipio = string.Empty,
                NumeroProtocolo = numberProtocol == "" ? string.Empty : numberProtocol,
                Username = email,
                EvvanixId = BusinessConstants.EvvanixID(),
                CodigoEmpresa = BusinessConstants.CODE_COMPANY
            };
        }
        #endregion

        #region NewCaseRequestStreetLighting
        /// <summary>
        /// New Case Request to Street Lighting
        /// </summary>
        /// <param name="newCaseBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewRequestStreetLighting(NewCaseStreetLightingBody newCaseBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var newCaseStreetLightingRequest = new NewCaseStreetLightingRequest();
            // The header uses the newRequest key with OriginType.OH. The body is rewritten by
            // PrepareBodyNewRequestStreetLighting before it is attached.
            Header header = PrepareHeader(BusinessConstants.CASE_CREATE_REQUESTS, OriginType.OH);
            NewCaseStreetLightingBody bodyNewCaseStreetLighting = PrepareBodyNewRequestStreetLighting(newCaseBody);
            newCaseStreetLightingRequest.Body = bodyNewCaseStreetLighting;
            newCaseStreetLightingRequest.Header = header;

            response = await CaseServiceDelegate.Instance.NewRequestStreetLighting(newCaseStreetLightingRequest);
            return response;
        }

        /// <summary>
        /// Changes and returns the caller's object. Nota must be in the form
        /// "&lt;latlon&gt;#/#&lt;note&gt;". If either part is missing, or Nota is null, both parts
        /// become empty and the text is still rebuilt.
        /// </summary>
        private static NewCaseStreetLightingBody PrepareBodyNewRequestStreetLighting(NewCaseStreetLightingBody newCaseBody)
        {
            // No copy is made: this name refers to the caller's object, so every change below is
            // visible to the caller after the call.
            var bodyNewCaseStreetLighting = newCaseBody;

            string latlon = string.Empty;
            string nota = string.Empty;

            // Split runs twice on the same text. For "12.3,-4.5#/#broken lamp", latlon becomes
            // "12.3,-4.5" and nota becomes "broken lamp". For "a#/#b#/#c", the third part "c" is
            // dropped.
            try
            {
                latlon = bodyNewCaseStreetLighting.Nota.Split("#/#")[0];
                nota = bodyNewCaseStreetLighting.Nota.Split("#/#")[1];
            }
            catch (Exception)
            {
                latlon = string.Empty;
                nota = string.Empty;
            }

            // A seven-character secondary phone gets a leading "1", so "5551234" becomes
            // "15551234". Any other length is kept. This step is outside the try, so a null
            // TelefonoSecundario throws here.
            bodyNewCaseStreetLighting.TelefonoSecundario = bodyNewCaseStreetLighting.TelefonoSecundario.Length == 7 ? "1" + bodyNewCaseStreetLighting.TelefonoSecundario : bodyNewCaseStreetLighting.TelefonoSecundario;
            // evvanixID is overwritten with the stored account's id, or with an empty string if
            // none is stored.
            bodyNewCaseStreetLighting.evvanixID = BusinessConstants.EvvanixID();
            // With LocalidadX "10", LocalidadY "20", latlon "a", PuntoReferencia "shop" and nota
            // "b", Nota becomes "(10,20) / App / a / Ref: shop / Obs: b". DireccionXY and
            // InformacionDireccion must be set, or this throws.
            bodyNewCaseStreetLighting.Nota = "(" + bodyNewCaseStreetLighting.DireccionXY.LocalidadX + "," + bodyNewCaseStreetLighting.DireccionXY.LocalidadY + ") / " +
                "App / " + latlon + " / Ref: " + bodyNewCaseStreetLighting.InformacionDireccion.PuntoReferencia + " / Obs: " + nota;
            // Writes the same text into PuntoReferencia. It must run after Nota is built, because
            // it replaces the PuntoReferencia value that Nota embeds; in the reverse order, Nota
            // would embed the rebuilt text instead of the original reference.
            bodyNewCaseStreetLighting.InformacionDireccion.PuntoReferencia = "(" + bodyNewCaseStreetLighting.DireccionXY.LocalidadX + "," + bodyNewCaseStreetLighting.DireccionXY.LocalidadY + ") / " +
                "App / " + latlon + " / Ref: " + bodyNewCaseStreetLighting.InformacionDireccion.PuntoReferencia + " / Obs: " + nota;
            // Barrio, Lugar and TipoVia get fixed values for every street lighting case, replacing
            // whatever the caller sent.
            bodyNewCaseStreetLighting.InformacionDireccion.Barrio = "793002";
            bodyNewCaseStreetLighting.InformacionDireccion.Lugar = "ICL003";
            bodyNewCaseStreetLighting.InformacionDireccion.TipoVia = "CALLE";

            return bodyNewCaseStreetLighting;
        }
        #endregion

        #region NewCaseMeterReadingGo
        /// <summary>
        /// New Case Meter Reading
        /// </summary>
        /// <param name="meterReadingBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewMeterReading(MeterReadingBodyBRZendetor meterReadingBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var meterReadingRequestBRZendetor = new MeterReadingRequestBRZendetor();
            // Uses the newMeterReading key with no origin argument. NewMeterReadingBRRio uses the
            // same key.
            Header header = PrepareHeader(BusinessConstants.CASE_METER_READING);
            // Sends a fresh copy, not the caller's object, so unlike the new-case paths the input
            // is left unchanged.
            MeterReadingBodyBRZendetor bodymeterReadingRequestBRZendetor = PrepareBodyMeterReading(meterReadingBody);

            meterReadingRequestBRZendetor.Body = bodymeterReadingRequestBRZendetor;
            meterReadingRequestBRZendetor.Header = header;

            response = await CaseServiceDelegate.Instance.NewMeterReadingBRZendetor(meterReadingRequestBRZendetor);
              
            return response;
        }



        /// <summary>
        /// Copies only the listed fields into a new body, so any other field on the input is
        /// dropped. evvanixID comes from the stored account, not from the caller.
        /// </summary>
        private static MeterReadingBodyBRZendetor PrepareBodyMeterReading(MeterReadingBodyBRZendetor meterReadingBody)
        {
            return new MeterReadingBodyBRZendetor()
            {
                NumeroSuministro = meterReadingBody.NumeroSuministro,
                Lectura = meterReadingBody.Lectura,
                LecturaConfirmada = meterReadingBody.LecturaConfirmada,
                MesReferencia = meterReadingBody.MesReferencia,
                AnioReferencia = meterReadingBody.AnioReferencia,
                NombreRemitente = meterReadingBody.NombreRemitente,
                TelefonoRemitente = meterReadingBody.TelefonoRemitente,
                FechaLectura = meterReadingBody.FechaLectura,
                evvanixID = BusinessConstants.EvvanixID()
            };
        }


        #endregion

        #region NewMeterReadingBRRio
        /// <summary>
        /// New Case Meter Reading Br Rio
        /// </summary>
        /// <param name="meterReadingBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewMeterReadingBRRio(MeterReadingBodyBRRio meterReadingBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var meterReadingRequestBRRio = new MeterReadingRequestBRRio();
            // Same key as NewMeterReading; only the body type and the delegate call differ.
            Header header = PrepareHeader(BusinessConstants.CASE_METER_READING);
            MeterReadingBodyBRRio bodymeterReadingRequestBRRio = PrepareBodyMeterReadingRio(meterReadingBody);

            meterReadingRequestBRRio.Body = bodymeterReadingRequestBRRio;
            meterReadingRequestBRRio.Header = header;

            response = await CaseServiceDelegate.Instance.NewMeterReadingBRRio(meterReadingRequestBRRio);

            return response;
        }



        /// <summary>
        /// Rio variant with multiple reading fields and a Tipo; as with Zendetor, only these fields
        /// are copied.
        /// </summary>
        private static MeterReadingBodyBRRio PrepareBodyMeterReadingRio(MeterReadingBodyBRRio meterReadingBody)
        {
            return new MeterReadingBodyBRRio()
            {
                NumeroSuministro = meterReadingBody.NumeroSuministro,
                LecturaConsumida = meterReadingBody.LecturaConsumida,
                LecturaInjectada = meterReadingBody.LecturaInjectada,
                LecturaPunta = meterReadingBody.LecturaPunta,
                LecturaNoPunta = meterReadingBody.LecturaNoPunta,
                LecturaIntermedia = meterReadingBody.LecturaIntermedia,
                Tipo = meterReadingBody.Tipo,
                LecturaConfirmada = meterReadingBody.LecturaConfirmada,
                MesReferencia = meterReadingBody.MesReferencia,
                AnioReferencia = meterReadingBody.AnioReferencia,
                NombreRemitente = meterReadingBody.NombreRemitente,
                TelefonoRemitente = meterReadingBody.TelefonoRemitente,
                FechaLectura = meterReadingBody.FechaLectura,
                evvanixID = BusinessConstants.EvvanixID()
            };
        }


        #endregion

        #region ConsultaCaso
        /// <summary>
        /// Get Delegate Consulta Caso
        /// </summary>
        /// <returns></returns>
        public async Task<ServiceResponse> GetConsultaCaso(string caseNumber)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var GetConsultaCasoRequest = new GetConsultaCasoRequest();
            // getConsultaCaso key. The case number is the only input this lookup takes.
            Header header = PrepareHeader(BusinessConstants.CASE_SEARCH_REQUEST);
            GetConsultaCasoBody body = PrepareBodySearch(caseNumber);
            GetConsultaCasoRequest.Body = body;
            GetConsultaCasoRequest.Header = header;

            response = await CaseServiceDelegate.Instance.GetConsultaCaso(GetConsultaCasoRequest);
              
            return response;
        }

        /// <summary>
        /// Only the case number is sent. No evvanixId or company code is added, unlike the other
        /// lookups.
        /// </summary>
        private static GetConsultaCasoBody PrepareBodySearch(string NumeroCaso)
        {
            return new GetConsultaCasoBody()
            {
                NumeroCaso = NumeroCaso,
            };
        }
        #endregion

        #region NewRequestAutomaticDebitRegistration

        /// <summary>
        /// NewRequestAutomaticDebitRegistration.
        /// </summary>
        /// <param name="newRequestAutomaticDebitRegistrationBody"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> NewRequestAutomaticDebitRegistration(NewRequestAutomaticDebitRegistrationBody newRequestAutomaticDebitRegistrationBody)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            var newRequestAutomaticDebitRegistrationRequest = new NewRequestAutomaticDebitRegistrationRequest();

            // The caller's body is changed in place and then attached. The header uses the
            // newRequest key, the same one NewRequest uses.
            newRequestAutomaticDebitRegistrationRequest.Body = PrepareNewRequestAutomaticDebitRegistrationBody(newRequestAutomaticDebitRegistrationBody);
            newRequestAutomaticDebitRegistrationRequest.Header = PrepareHeader(BusinessConstants.CASE_CREATE_REQUESTS);

            response = await CaseServiceDelegate.Instance.NewRequestAutomaticDebitRegistration(newRequestAutomaticDebitRegistrationRequest);

            return response;
        }

        /// <summary>
        /// Writes over the caller's body in place. The request type "21" and the company code are
        /// fixed here.
        /// </summary>
        private static NewRequestAutomaticDebitRegistrationBody PrepareNewRequestAutomaticDebitRegistrationBody(NewRequestAutomaticDebitRegistrationBody body)
        {
            // CodigoPais takes COUNTRY and Canal takes CHANNEL_APP, not CHANNEL. Any values the
            // caller set in these four fields are replaced.
            body.CodigoPais = BusinessConstants.COUNTRY;
            body.TipoSolicitud = "21";
            body.CodigoEmpresa = BusinessConstants.CODE_COMPANY;
            body.Canal = BusinessConstants.CHANNEL_APP;

            return body;
        }

        #endregion
    }
}
