/*
 * Queries a payment service for a customer's debts and for the available payment methods, and
 * returns each result as a ServiceResponse. Both public calls take the same path as the
 * notification delegate: network check, service model looked up by runtime type, token, prepared
 * HttpClient, JSON post, then a reading of the reply's return code. GetDebts also rewrites the
 * debt list or swaps in a placeholder body from NotDebt or PymentInProgress, depending on the
 * company id and the code. On a 401 both calls blank this type's cached token and pass a retry of
 * themselves to RetryUnauthorized.
 */
using Data.models.Environment;
using Data.models.Request.Payment_method.Retrieve;
using Data.models.Response.Payment_method.Retrieve;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    public sealed class PaymentMethodServiceDelegate : ServiceBase<PaymentMethodServiceDelegate>
    {
        #region Constructor
        private PaymentMethodServiceDelegate() { }
        #endregion

        #region Consult Debts
        /// <summary>
        /// Fetches debts and maps the service's codigo_retorno to a ServiceResponse for each
        /// company id. StatusCode 0 means debts were returned, 5 means no current debt, 17 or 108
        /// means a payment in progress, and -100 is a reply handled by GetDebtsErrorResponse. All
        /// of these set Success true except -100 replies whose description lacks the no-debt text.
        /// </summary>
        public async Task<ServiceResponse> GetDebts(GetDebtsRequest request)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var model = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string token = await CallToken(model);
                    // A null or empty token returns result as created, without posting.
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);
                        StringContent requestEntity = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Debts are requested through the model's UPDATE_PATH, not RETRIEVE_PATH.
                        HttpResponseMessage requestPaymentMethodRetrieve = await HttpClient.PostAsync(getURLServices(model, ObjetctModelEnvironment.UPDATE_PATH), requestEntity);
                        string content = await requestPaymentMethodRetrieve.Content.ReadAsStringAsync();
                        if (requestPaymentMethodRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject deserializeJSON = JObject.Parse(content);
                            // The return code is read for every company before the id is checked,
                            // so any reply without return.codigo_retorno throws into the catch.
                            string codReturnGetDebts = deserializeJSON["return"]["codigo_retorno"].ToString();
                            // The three company checks are separate ifs, but id_empresa can equal
                            // only one of "1", "2" and "3". Any other id, null included, leaves
                            // result as created.
                            if (request.id_empresa == "1")
                            {
                                if ("000".Equals(codReturnGetDebts))
                                {
                                    JArray debtsArr = new JArray();
                                    // foreach casts each child of return.Deuda to JObject, so a
                                    // missing Deuda or an entry that is not an object throws into
                                    // the catch.
                                    foreach (JObject item in deserializeJSON["return"]["Deuda"])
                                    {
                                        // Company 1 amounts with a dot have every dot removed and
                                        // then everything from the decimal comma on dropped before
                                        // being parsed as int. Example: "12.345,0" becomes "12345,0" and then
                                        // 12345.
                                        if (item["monto_deuda"].ToString().Contains("."))
                                        {
                                            item["monto_deuda"] = item["monto_deuda"].ToString().Replace(".", "");
                                            item["monto_deuda"] = int.Parse( item["monto_deuda"].ToString().Split(',')[0].Trim());
                                        }
                                        // Every amount left is cast to a JSON integer. The
                                        // explicit int conversion of a JToken parses a string such
                                        // as "1500", and a value it cannot convert throws into the
                                        // outer catch, which fails the whole call.
                                        item["monto_deuda"] = item["monto_deuda"] != null ? (int)item["monto_deuda"] : item["monto_deuda"];
                                        debtsArr.Add(item);
                                    }
                                    // Deuda is replaced with debtsArr, which holds the items as
                                    // edited in the loop, so the tree now carries the integer
                                    // amounts.
                                    deserializeJSON["return"].SelectToken("Deuda").Replace(debtsArr);

                                    // Reading from the edited JObject rather than from the raw
                                    // content string is what carries the amount changes into
                                    // GetDebtsResponse.
                                    GetDebtsResponse responseObj = deserializeJSON.ToObject<GetDebtsResponse>();
                                    result.Message = requestPaymentMethodRetrieve.StatusCode.ToString();
                                    result.ResponseBody = responseObj;
                                    result.StatusCode = 0;
                                    result.Success = true;
                                }
                                else if ("005".Equals(codReturnGetDebts) || "003".Equals(codReturnGetDebts) || "103".Equals(codReturnGetDebts) || "109".Equals(codReturnGetDebts))
                                {
                                    result.Message = "SIN DEUDA VIGENTE.";
                                    result.ResponseBody = NotDebt();
                                    result.StatusCode = 5;
                                    result.Success = true;
                                }
                                else
                                {
                                    // Any other company 1 code goes to GetDebtsErrorResponse,
                                    // whose body is the description string rather than a
                                    // GetDebtsResponse.
                                    result = GetDebtsErrorResponse(result, deserializeJSON);
                                }
                            }
                            if (request.id_empresa == "2")
                            {
                                if ("000".Equals(codReturnGetDebts))
                                {
                                    JArray debtsArr = new JArray();
                                    foreach (JObject item in deserializeJSON["return"]["Deuda"])
                                    {
                                        // Company 2 keeps amounts as sent. ?? replaces monto_deuda
                                        // with "0" only when the key is missing, because the
                                        // JToken indexer returns null just in that case and not
                                        // for a JSON null value.
                                        item["monto_deuda"] = item["monto_deuda"] ?? "0";
                                        debtsArr.Add(item);
                                    }
                                    deserializeJSON["return"].SelectToken("Deuda").Replace(debtsArr);
                                    GetDebtsResponse responseObj = deserializeJSON.ToObject<GetDebtsResponse>();
                                    result.Message = requestPaymentMethodRetrieve.StatusCode.ToString();
                                    result.ResponseBody = responseObj;
                                    result.StatusCode = 0;
                                    result.Success = true;
                                }
                                else if ("112".Equals(codReturnGetDebts))
                                {
                                    result.Message = "SIN DEUDA VIGENTE.";
                                    result.ResponseBody = NotDebt();
                                    result.StatusCode = 5;
                                    result.Success = true;
                                }
                                else if ("017".Equals(codReturnGetDebts))
                                {
                                    result.Message = "PAGO EN PROGRESO";
                                    result.ResponseBody = PymentInProgress("017");
                                    result.StatusCode = 17;
                                    result.Success = true;
                                }
                                else if ("108".Equals(codReturnGetDebts))
                                {
                                    result.Message = "PAGO EN PROGRESO";
                                    result.ResponseBody = PymentInProgress("108");
                                    result.StatusCode = 108;
                                    result.Success = true;
                                }
                                else
                                {
                                    result = GetDebtsErrorResponse(result, deserializeJSON);
                                }
                            }
                            // Company 3 fills in missing amounts the same way as company 2.
                            if (request.id_empresa == "3")
                            {
                                if ("000".Equals(codReturnGetDebts))
                                {
                                    JArray debtsArr = new JArray();
                                    foreach (JObject item in deserializeJSON["return"]["Deuda"])
                                    {
                                        item["monto_deuda"] = item["monto_deuda"] ?? "0";
                                        debtsArr.Add(item);
                                    }
                                    deserializeJSON["return"].SelectToken("Deuda").Replace(debtsArr);
                                    GetDebtsResponse responseObj = deserializeJSON.ToObject<GetDebtsResponse>();
                                    result.Message = requestPaymentMethodRetrieve.StatusCode.ToString();
                                    result.ResponseBody = responseObj;
                                    result.StatusCode = 0;
                                    result.Success = true;
                                }
                                else if ("059".Equals(codReturnGetDebts) || "005".Equals(codReturnGetDebts))
                                {
                                    result.Message = "SIN DEUDA VIGENTE.";
                                    result.ResponseBody = NotDebt();
                                    result.StatusCode = 5;
                                    result.Success = true;
                                }
                            }
                        }
                        else
                        {
                            if (requestPaymentMethodRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                // After clearing the token it calls itself again, once; if the
                                // server answers 401 again, that comes back as an HTTP error.
                                ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                                result = await RetryUnauthorized(() => GetDebts(request), result, requestPaymentMethodRetrieve);
                            }
                            else
                            {
                                // Other non-200 statuses go to PrepareHttpError, which is not
                                // given the body that was read.
                                result = PrepareHttpError(result, requestPaymentMethodRetrieve);
                            }
                        }
                    }
                }
                else
                {
                    result = PrepareNoInternetResponse(result);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing, from missing JSON keys or from the int conversion all
                // end here.
                result = PrepareReponseException(result, ex);
            }
            return result;
        }

        /// <summary>
        /// Builds the body returned for every no-debt code: one Deuda with amount "0",
        /// estado_cliente "-1" and the no-debt message, under codigo_retorno "005". Each call
        /// returns a new object, and the single-item list puts the message at Deuda[0].
        /// </summary>
        public GetDebtsResponse NotDebt()
        {
            Deuda debtNot = new Deuda()
            {
                trx_id_rdd = 0,
                cod_barra = null,
                tipo_deuda = null,
                monto_deuda = "0",
                tipo_documento = null,
                numero_documento = null,
                fecha_emision = null,
                fecha_vencimiento = null,
                nombre_cliente = null,
                estado_cliente = "-1",
                direccion = null,
                mensaje = "SIN DEUDA VIGENTE.",
                publicidad = null,
            };
            List<Deuda> deudaList = new List<Deuda>();
            deudaList.Add(debtNot);
            GetDebtsReturn returnObj = new GetDebtsReturn()
            {
                codigo_retorno = "005",
                descripcion_retorno = "SIN DEUDA VIGENTE.",
                Deuda = deudaList
            };
            return new GetDebtsResponse()
            {
                Return = returnObj
            };
        }

        /// <summary>
        /// Same shape as NotDebt, with the in-progress message and the given code passed through as
        /// codigo_retorno. GetDebts calls it with "017" or "108".
        /// </summary>
        public GetDebtsResponse PymentInProgress(string code)
        {
            Deuda debtNot = new Deuda()
            {
                trx_id_rdd = 0,
                cod_barra = null,
                tipo_deuda = null,
                monto_deuda = "0",
                tipo_documento = null,
                numero_documento = null,
                fecha_emision = null,
                fecha_vencimiento = null,
                nombre_cliente = null,
                estado_cliente = "-1",
                direccion = null,
                mensaje = "PAGO EN PROGRESO",
                publicidad = null,
            };
            List<Deuda> deudaList = new List<Deuda>();
            deudaList.Add(debtNot);
            GetDebtsReturn returnObj = new GetDebtsReturn()
            {
                codigo_retorno = code,
                descripcion_retorno = "PAGO EN PROGRESO",
                Deuda = deudaList
            };
            return new GetDebtsResponse()
            {
                Return = returnObj
            };
        }

        /// <summary>
        /// Sets Message to codigo_retorno, ResponseBody to descripcion_retorno and StatusCode to
        /// -100. The two branches differ only in Success, which is true when the description
        /// contains "SIN DEUDA VIGENTE." under a case-sensitive match. Example: code "010" with
        /// description "CLIENTE SIN DEUDA VIGENTE." gives Success true, while the same code with
        /// any other text gives false.
        /// </summary>
        private static ServiceResponse GetDebtsErrorResponse(ServiceResponse serviceResponse, JObject responseObj)
        {
            if (responseObj["return"]["descripcion_retorno"].ToString().Contains("SIN DEUDA VIGENTE."))
            {
                serviceResponse.Message = responseObj["return"]["codigo_retorno"].ToString();
                serviceResponse.ResponseBody = responseObj["return"]["descripcion_retorno"].ToString();
                serviceResponse.StatusCode = -100;
                serviceResponse.Success = true;
                return serviceResponse;
            }
            serviceResponse.Message = responseObj["return"]["codigo_retorno"].ToString();
            serviceResponse.ResponseBody = responseObj["return"]["descripcion_retorno"].ToString();
            serviceResponse.StatusCode = -100;
            serviceResponse.Success = false;
            return serviceResponse;
        }
        #endregion

        #region Consult Payment Methods
        /// <summary>
        /// Fetches payment methods through RETRIEVE_PATH. ORIGIN_SYSTEM is optional and matters
        /// only for return code 007.
        /// </summary>
        public async Task<ServiceResponse> GetPaymentMethods(GetPaymentMethodsResquest request, string ORIGIN_SYSTEM = null)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var model = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string token = await CallToken(model);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        StringContent requestEntity = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestGetPaymentMethodRetrieve = await HttpClient.PostAsync(getURLServices(model, ObjetctModelEnvironment.RETRIEVE_PATH), requestEntity);
                        string content = await requestGetPaymentMethodRetrieve.Content.ReadAsStringAsync();

                        if (requestGetPaymentMethodRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject deserializeJSON = JObject.Parse(content);
                            // Unlike GetDebts, the code read here is the top-level Cod_retorno,
                            // and a reply without it throws into the catch.
                            string codReturnGetPaymentMethodRetrieve = deserializeJSON["Cod_retorno"].ToString();
                            if ("000".Equals(codReturnGetPaymentMethodRetrieve))
                            {
                                // The full raw body is deserialized, and the same happens for 007
                                // below, so both success bodies are a GetPaymentMethodsResponse.
                                GetPaymentMethodsResponse responseObj = JsonConvert.DeserializeObject<GetPaymentMethodsResponse>(content);
                                result.Message = requestGetPaymentMethodRetrieve.StatusCode.ToString();
                                result.ResponseBody = responseObj;
                                result.StatusCode = 0;
                                result.Success = true;
                            }
                            else if ("007".Equals(codReturnGetPaymentMethodRetrieve) && !string.IsNullOrEmpty(ORIGIN_SYSTEM) && ORIGIN_SYSTEM.Equals("CH"))
                            {
                                GetPaymentMethodsResponse responseObj = JsonConvert.DeserializeObject<GetPaymentMethodsResponse>(content);
                                result.Message = requestGetPaymentMethodRetrieve.StatusCode.ToString();
                                result.ResponseBody = responseObj;
                                result.StatusCode = 7;
                                result.Success = true;
                            }
                            else
                            {
                                result = GetPaymentMethodsErrorResponse(result, deserializeJSON);
                            }

                        }
                        else
                        {
                            if (requestGetPaymentMethodRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                // Retries itself once after a 401 with the same arguments; a
                                // second 401 comes back as an HTTP error.
                                ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                                result = await RetryUnauthorized(() => GetPaymentMethods(request, ORIGIN_SYSTEM), result, requestGetPaymentMethodRetrieve);
                            }
                            else
                            {
                                result = PrepareHttpError(result, requestGetPaymentMethodRetrieve);
                            }
                        }
                    }
                }
                else
                {
                    result = PrepareNoInternetResponse(result);
                }
            }
            catch (Exception ex)
            {
                result = PrepareReponseException(result, ex);
            }
            return result;
        }

        /// <summary>
        /// Copies Cod_retorno into Message and Des_retorno into ResponseBody, with StatusCode -100
        /// and Success false. A reply without Des_retorno throws back into GetPaymentMethods's
        /// catch.
        /// </summary>
        private static ServiceResponse GetPaymentMethodsErrorResponse(ServiceResponse serviceResponse, JObject responseObj)
        {
            serviceResponse.Message = responseObj["Cod_retorno"].ToString();
            serviceResponse.ResponseBody = responseObj["Des_retorno"].ToString();
            serviceResponse.StatusCode = -100;
            serviceResponse.Success = false;
            return serviceResponse;
        }
        #endregion
    }
}
