/*
 * Keeps the principal supply in the local Realm database in step with the cached supply list. It
 * drops the list when it was not loaded today, stores the chosen supply as SupplyPrincipal
 * together with the load date, and copies a matching digital-ticket subscription status onto it.
 * Lookups take the first stored ManageLocalData, UserSession and SupplyPrincipal, so each acts as
 * a single-row table, and AssignSupplyPrincipal expects a supply list and user session to be
 * stored already.
 */
using Bussines.Base;
using Common.functions;
using Data.models.ManageLocalData;
using Data.models.Session;
using Data.services.Result;
using Realms;
using System;
using System.Linq;
using System.Threading.Tasks;
using Data.models.Home;

namespace Bussines.Facade.SupplyPrincipalFacade
{
    /// <summary>
    /// A singleton through BusinessBase's Instance; all state lives in Realm and DataManager.
    /// </summary>
    public class ValidationSupplyPrincipalBusinessFacade : BusinessBase<ValidationSupplyPrincipalBusinessFacade>
    {
        public async Task ValidateDayOfCharge()
        {
            ManageLocalData? manageLocalData = DataManager.RealmInstance.All<ManageLocalData>().FirstOrDefault();
            var localDate = ValidationUtility.FormatDateToString(DateTime.Now);

            // With no ManageLocalData row, or a stored date other than today's formatted date, the
            // supply list is deleted; the method awaits nothing and completes synchronously.
            if (manageLocalData == null ||   manageLocalData.DateChargeSupplies != localDate)
            {
                ValidationUtility.DeleteListSupply();
            }
        }
        public async Task AssignSupplyPrincipal(string number)
        {
            try
            {
                var numberClient = ValidationUtility.SupplyCOLCast(number);

                ListaSuministro model = new();
                ManageLocalData? manageLocalData = DataManager.RealmInstance.All<ManageLocalData>().FirstOrDefault();
                UserSession? user = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();


                // A null or empty converted number means the first stored supply becomes principal
                // instead of the one with that code.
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
                    // Null or empty fields become string.Empty; a missing supply or session makes
                    // the property access throw, which the catch below logs.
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
                    // The first run creates the record with PassOnboarding true; afterwards only
                    // the charge date is restamped and written back with update: true.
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
                // Failures are only written to the console and the method completes normally; the
                // built ServiceResponse is discarded.
                Exception(ex);
            }

        }

        public async Task AsingSuscribeStatus()
        {
            var principal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            var status = DataManager.RealmInstance.All<DigitalTicketStatus>().ToList();

            if (principal != null && status.Count != 0)
            {
                foreach (var item in status)
                {
                    // When several statuses share the principal's supply number, each match is
                    // written in its own transaction and the last one in list order remains.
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

        private ServiceResponse Exception(Exception ex)
        {
            // Returns a failed response with the EXCEPTION status code after logging the message.
            Console.WriteLine(ex.Message);
            return new()
            {
                StatusCode = CONFIG.StatusCodeResponse.EXCEPTION,
                Success = false
            };
        }
    }
}
