/*
 * Refreshes app-start state kept in the local Realm database. It reloads the profile for the
 * stored user session and drops the cached supply list when it was not loaded today. It also
 * stores a chosen supply as SupplyPrincipal with the load date, and copies a matching
 * digital-ticket subscription status onto it. Reads take the first stored UserSession,
 * ManageLocalData and SupplyPrincipal, so each acts as a single-row table, and
 * AssignSupplyPrincipal expects a supply list and user session to be stored already.
 */
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.ManageLocalData;
using Data.models.Session;
using Data.models.Response.User.Retrieve;
using Data.services.Result;
using Realms;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Bussines.Base
{
    /// <summary>
    /// Shared through BusinessBase's lazily created Instance; it holds no instance state, and every
    /// method works on Realm and DataManager.
    /// </summary>
    public class SetGeneralDataWhenAppStartBusinessFacade : BusinessBase<SetGeneralDataWhenAppStartBusinessFacade>
    {
        public async Task AssignGetProfile()
        {
            // Only the first stored session is used; with none, the method returns without calling
            // the profile service.
            var user = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            if (user != null)
            {
                var response = await UserBusinessFacade.Instance.GetProfile(user.Username, user.Password);

                if (response.Success)
                {
                    var getProfile = (GetProfileResponse)response.ResponseBody;
                    // Re-saves the session with the same credentials and document type, taking the
                    // profile body from the response; a failed call leaves the stored session
                    // untouched.
                    ValidationUtility.SaveUserSession(user.Username, user.Password, getProfile.Body, user.TypeDocument);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as AssignGetProfile but reports the outcome: the service response
        /// itself on success, Success false with the service's status code on failure, and status
        /// code -999 when no session is stored.
        /// </summary>
        public async Task<ServiceResponse> AssignGetProfileResponse()
        {
            var serviceResponse = new ServiceResponse();

            var user = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            if (user != null)
            {
                var response = await UserBusinessFacade.Instance.GetProfile(user.Username, user.Password);

                if (response.Success)
                {
                    var getProfile = (GetProfileResponse)response.ResponseBody;
                    ValidationUtility.SaveUserSession(user.Username, user.Password, getProfile.Body, user.TypeDocument);
                    serviceResponse = response;
                }
                else
                {
                    serviceResponse.Success = false;
                    serviceResponse.StatusCode = response.StatusCode;
                }
            }
            else
            {
                serviceResponse.Success = false;
                serviceResponse.StatusCode = -999;
            }

            return serviceResponse;


        }
        /// <summary>
        /// The method awaits nothing and completes synchronously. Example: with no ManageLocalData
        /// row, or a stored date other than today's formatted date, the cached supply list is
        /// deleted.
        /// </summary>
        public async Task ValidateDayOfCharge()
        {
            ManageLocalData? manageLocalData = DataManager.RealmInstance.All<ManageLocalData>().FirstOrDefault();
            var localDate = ValidationUtility.FormatDateToString(DateTime.Now);

            if (manageLocalData == null ||   manageLocalData.DateChargeSupplies != localDate)
            {
                ValidationUtility.DeleteListSupply();
            }
        }
        public async Task AssignSupplyPrincipal(string number)
        {
            // These timestamps are reset before the try block, so they are cleared even when the
            // later lookup or writes throw.
            DataManager.RefreshResume = DateTime.MinValue;
            DataManager.RefreshHistoricalConsumption = DateTime.MinValue;
            DataManager.RefreshHistoricalInvoice = DateTime.MinValue;
            DataManager.RefreshHistoricalPayment = DateTime.MinValue;

            try
            {
                // A null or empty converted number falls back to the first stored supply instead
                // of a lookup by code.
                var numberClient = ValidationUtility.SupplyCOLCast(number);

                ListaSuministro model = new();
                ManageLocalData? manageLocalData = DataManager.RealmInstance.All<ManageLocalData>().FirstOrDefault();
                UserSession? user = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();


                if (numberClient != null && !string.IsNullOrEmpty(numberClient))
                {
                    model = DataManager.RealmInstance.All<ListaSuministro>().FirstOrDefault(x => x.CodigoSuministro == numberClient);
                }
                else
                {
                    model = DataManager.RealmInstance.All<ListaSuministro>().FirstOrDefault();
                }


                await DataManager.RealmInstance.WriteAsync(() =>
                {
                    // Each field falls back to string.Empty when its source is null or empty. A
                    // missing supply or session makes the property access throw, which the catch
                    // below handles.
                    SupplyPrincipal supplyPrincipal = new()
                    {
                        Alias = !string.IsNullOrEmpty(model.Alias) ? model.Alias : string.Empty,
                        CodigoMunicipio = !string.IsNullOrEmpty(model.CodigoMunicipio) ? model.CodigoMunicipio : string.Empty,
                        CodigoSuministro = !string.IsNullOrEmpty(model.CodigoSuministro) ? model.CodigoSuministro : string.Empty,
                        Direccion = !string.IsNullOrEmpty(model.Direccion) ? model.Direccion : string.Empty,
                        EstadoUltimaFactura = !string.IsNullOrEmpty(model.EstadoUltimaFactura) ? model.EstadoUltimaFactura : string.Empty,
                        NombreCuenta = !string.IsNullOrEmpty(model.NombreCuenta) ? model.NombreCuenta : string.Empty,
                        NumeroMedidor = !string.IsNullOrEmpty(model.NumeroMedidor) ? model.NumeroMedidor : string.Empty,
                        TipoMedidor = !string.IsNullOrEmpty(model.TipoMedidor) ? model.TipoMedidor : string.Empty,
                        Username = !string.IsNullOrEmpty(user.Username) ? user.Username : string.Empty,
                        Tarifa = !string.IsNullOrEmpty(model.Tarifa) ? model.Tarifa : string.Empty
                    };

                    DataManager.RealmInstance.Add(supplyPrincipal, update: false);
                });

                await DataManager.RealmInstance.WriteAsync(() =>
                {
                    // The first run creates the record with onboarding marked as passed; later
                    // runs only restamp the charge date, which ValidateDayOfCharge compares with
                    // today.
                    if (manageLocalData == null)
                    {
                        manageLocalData = new()
                        {
                            DateChargeSupplies = DateTime.Now.ToString("dd/MM/yyyy"),
                            PassOnboarding = true
                        };

                        DataManager.RealmInstance.Add(manageLocalData, update: false);
                    }
                    else
                    {
                        manageLocalData.DateChargeSupplies = ValidationUtility.FormatDateToString(DateTime.Now);
                        DataManager.RealmInstance.Add(manageLocalData, update: true);
                    }
                });
            }
            catch (Exception ex)
            {
                // The exception is only logged to the console; the ServiceResponse built by
                // Exception is not returned, so the caller sees a completed task.
                Exception(ex);
            }
            
        }

        public async Task AsingSuscribeStatus()
        {
            var principal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            var status = DataManager.RealmInstance.All<DigitalTicketStatus>().ToList();

            // Example: with three statuses and one matching the principal's CodigoSuministro,
            // there is one write; if two match, each is written in its own transaction and the
            // last in list order stays.
            if (principal != null && status.Count != 0)
            {
                foreach (var item in status)
                {
                    if (principal.CodigoSuministro == item.NumeroSuministro)
                    {
                        DataManager.RealmInstance.Write(() =>
                        {
                            principal.suscriptionStatus = item.EstadoSuscripcion;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Logs the message and builds a failed response with the EXCEPTION status code.
        /// </summary>
        private ServiceResponse Exception(Exception ex)
        {
            Console.WriteLine(ex.Message);
            return new()
            {
                StatusCode = CONFIG.StatusCodeResponse.EXCEPTION,
                Success = false
            };
        }
    }
}
