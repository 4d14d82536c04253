/*
 * Serves supply data to callers: the supply list, each supply's consumption history, its invoice
 * history, its general data and the digital-invoice subscription status. Each method first checks
 * the local Realm store through DataManager.RealmInstance and calls the matching remote facade
 * only when nothing is stored. Fetched results are written twice: to the ListaSuministro entry
 * whose CodigoSuministro matches the requested supply, and to the first SupplyPrincipal object in
 * the store. Later calls for any supply whose entry already holds data copy it from that entry
 * instead of calling the service. Every outcome is reported through a ServiceResponse, with
 * Success and a CONFIG status code set on each path.
 */
using Bussines.Base;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Supply.Retrive;
using Data.services.Result;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Bussines.Facade.SupplyPrincipalFacade
{
    public class SupplyPrincipalBusinessFacade : BusinessBase<SupplyPrincipalBusinessFacade>
    {
        /// <summary>
        /// Returns the supply list from the store when it has any rows; otherwise it loads the list
        /// for the stored session's user, saves it, and then runs AssignSupplyPrincipal.
        /// </summary>
        public async Task<ServiceResponse> ChargeListSupplies()
        {
            ServiceResponse getSupplies = new ServiceResponse();
            try {
                // Only the first stored session is used. With no stored session this is null, and
                // reading Username in the fallback branch throws; the catch then reports
                // EXCEPTION.
                var sessionModel = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();
                var suppliesDataBase = DataManager.RealmInstance.All<ListaSuministro>().ToList();
                // Any stored row counts as a cache hit, so once the list has been saved this
                // method never calls the service again. It reports success with an empty Header.
                if(suppliesDataBase?.Count > 0)
                {
                    getSupplies.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                    getSupplies.Success = true;
                    getSupplies.ResponseBody = new SuppliesResponse
                    {
                        Header = new Data.models.Response.Header(),
                        Body = new SuppliesBody
                        {
                            ListaSuministro = suppliesDataBase
                        }
                    };
                }
                else
                {
                    // On this path the method returns the service's response object itself,
                    // adjusted below. Its body therefore keeps the list exactly as received,
                    // duplicates included.
                    getSupplies = await SupplyBusinessFacade.Instance.Supply(sessionModel.Username, false);
                    if (getSupplies.Success)
                    {
                        SuppliesResponse supplyResponse = (SuppliesResponse)getSupplies.ResponseBody;
                        if (supplyResponse.Body.ListaSuministro != null)
                        {
                            // Keeps only the first entry for each supply code. For example, codes
                            // A, B, A leave two rows: the first A and B. Entries with a null code
                            // are grouped together as well.
                            var filteredListSupplies = supplyResponse.Body.ListaSuministro.GroupBy(x => x.CodigoSuministro).Select(x => x.FirstOrDefault()).ToList();
                            DataManager.RealmInstance.Write(() =>
                            {
                                foreach (var item in filteredListSupplies)
                                {
                                    // Entries with a null or empty code still pass the grouping
                                    // but are skipped here, so they are never stored.
                                    if (!string.IsNullOrEmpty(item.CodigoSuministro))
                                    {
                                        DataManager.RealmInstance.Add(item, update: false);
                                    }
                                }
                            });
                            // Runs only after the write has committed, so the supply list it reads
                            // already contains the new rows.
                            await SetGeneralDataWhenAppStartBusinessFacade.Instance.AssignSupplyPrincipal(string.Empty);
                        }
                        else
                        {
                            // A successful call with a null list is turned into a failure, and
                            // nothing is stored.
                            getSupplies.StatusCode = CONFIG.StatusCodeResponse.EXCEPTION;
                            getSupplies.Success = false;
                        }
                    }
                    else
                    {
                        getSupplies.StatusCode = getSupplies.StatusCode;
                        getSupplies.Success = false;
                    }
                }
            } catch (Exception ex) { SetServiceException(ex, getSupplies); }
            return getSupplies;
        }

        /// <summary>
        /// Loads readings for the previous and current calendar year into the principal's flat list
        /// ListConsumptionBR_RIO and its per-year groups. Data is taken from the supply's cached
        /// copy when there is one, and fetched from the service otherwise. Nothing is done when the
        /// principal already holds history.
        /// </summary>
        public async Task<ServiceResponse> GetHistoricalConsumption (string numberSupply)
        {
            var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            // This check runs outside the try block and returns a new failure response without
            // touching the store.
            if(supplyPrincipal is null)
            {
                return new ServiceResponse
                {
                    StatusCode = CONFIG.StatusCodeResponse.EXCEPTION,
                    Success = false
                };
            }

            var getHistoricalConsumptionResponse = new ServiceResponse();

            try
            {
                // Loads every stored supply into memory and picks the one whose code equals
                // numberSupply. The result is null when no supply matches.
                var supplyInSuppliesList = DataManager.RealmInstance.All<ListaSuministro>().ToList().Find(item => item.CodigoSuministro == numberSupply);

                string format = "dd/MM/yyyy";
                var currentYear = DateTime.Now.Year;
                // In a custom .NET format, "/" is replaced by the culture's date separator. The
                // Replace forces slashes even under cultures that use "-". For example, on 15
                // March 2024 this gives "16/03/2024".
                var tomorrowDate = DateTime.Now.AddDays(1).ToString(format).Replace('-', '/');
                var oneYear = DateTime.Now.AddYears(-1).Year;
                // This is 1 January of the previous year, e.g. "01/01/2023" during 2024. The
                // requested window therefore spans the previous year and the current year up to
                // tomorrow.
                var firstDayOneYearBefore = new DateTime(oneYear, 01, 01).ToString(format).Replace('-', '/');

                // A non-null history on the principal is treated as already loaded. The method
                // then goes straight to the success branch.
                if (supplyPrincipal.ListHistoricalConsumptionsBR_RIO == null)
                {
                    DataManager.RealmInstance.Write(() =>
                    {
                        supplyPrincipal.ListConsumptionBR_RIO.Clear();
                        supplyPrincipal.ListHistoricalConsumptionsBR_RIO = null;
                    });

                    // The service is called only when the matched supply exists and has no cached
                    // history. If no supply matched, the comparison is null == 0, which is false,
                    // so control goes to the cached-copy branch.
                    if (supplyInSuppliesList?.HistoricalConsumptionsBR_RIO?.ToList().Count == 0)
                    {
                        // Window example: on 15 March 2024 this requests 01/01/2023 to 16/03/2024.
                        getHistoricalConsumptionResponse = await ConsumptionBusinessFacade.Instance.GetHistoricalConsumption(numberSupply, firstDayOneYearBefore, tomorrowDate);

                        if(getHistoricalConsumptionResponse.Success)
                        {
                            Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsResponseBR_RIO getHistoricalConsumptionsServiceResponse = (Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsResponseBR_RIO)getHistoricalConsumptionResponse.ResponseBody;

                            // A successful call with no readings is reported as STATUS_EMPTY, and
                            // the principal keeps a null history.
                            if (getHistoricalConsumptionsServiceResponse.Body.ListaConsumo != null && getHistoricalConsumptionsServiceResponse.Body.ListaConsumo.Count != 0)
                            {
                                // Drops readings that lack either the energy value or the reading
                                // date. If every reading is dropped, the write below still runs
                                // and stores empty year groups, and the response stays successful.
                                getHistoricalConsumptionsServiceResponse.Body.ListaConsumo = getHistoricalConsumptionsServiceResponse.Body.ListaConsumo.Where(item => !string.IsNullOrEmpty(item.ConsumoEnergia) && !string.IsNullOrEmpty(item.FechaLectura)).ToList();

                                DataManager.RealmInstance.Write(() =>
                                {
                                    // Two containers are built. This one goes to the supply's
                                    // cache, and the other is set on the principal. Each year
                                    // group below is added to both.
                                    Data.models.Home.HistoricalConsumptionsBR_RIO historicalConsumptionsForSupplyList = new Data.models.Home.HistoricalConsumptionsBR_RIO();
                                    supplyPrincipal.ListHistoricalConsumptionsBR_RIO = new Data.models.Home.HistoricalConsumptionsBR_RIO();
                                    supplyPrincipal.ListConsumptionBR_RIO.Clear();

                                    System.Collections.Generic.List<Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_RIO> currentYearList = new System.Collections.Generic.List<Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_RIO>();
                                    System.Collections.Generic.List<Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_RIO> oneYearBeforeList = new System.Collections.Generic.List<Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_RIO>();

                                    // Sorted newest first by the parsed, normalized date. The flat
                                    // list is therefore filled in descending date order.
                                    foreach (var item in getHistoricalConsumptionsServiceResponse.Body.ListaConsumo.OrderByDescending(x => ValidationUtility.FormatStringToDate(ValidationUtility.FormatDateStringToGeneralFormatString(x.FechaLectura))))
                                    {
                                        item.FechaLectura = ValidationUtility.FormatDateStringToGeneralFormatString(item.FechaLectura);
                                        // The year is matched by substring against the normalized
                                        // date. For example, "05/03/2024" in 2024 goes to the
                                        // current-year list. A reading from neither year still
                                        // reaches the flat list but no group.
                                        if (item.FechaLectura.Contains(currentYear.ToString()))
                                        {
                                            currentYearList.Add(item);
                                        }
                                        if (item.FechaLectura.Contains(oneYear.ToString()))
                                        {
                                            oneYearBeforeList.Add(item);
                                        }
                                        supplyPrincipal.ListConsumptionBR_RIO.Add(item);
                                    }

                                    // currentYear − oneYear is always 1, so exactly two groups are
                                    // built: index 0 for the current year, then index 1 for the
                                    // previous year. Either group may be empty.
                                    for (int i = 0; i <= currentYear - oneYear; i++)
                                    {
                                        Data.models.Home.HistoricalConsumptionsByYearBR_RIO ListByYear = new Data.models.Home.HistoricalConsumptionsByYearBR_RIO();
                                        switch (i)
                                        {
                                            case 0:
                                                ListByYear.Year = currentYear.ToString();
                                                foreach (var item in currentYearList)
                                                {
                                                    ListByYear.ListConsumption.Add(item);
                                                }
                                                break;
                                            case 1:
                                                ListByYear.Year = oneYear.ToString();
                                                foreach (var item in oneYearBeforeList)
                                                {
                                                    ListByYear.ListConsumption.Add(item);
                                                }
                                                break;

                                            default:
                                                break;
                                        }

                                        historicalConsumptionsForSupplyList.HistoricalByYear.Add(ListByYear);
                                        supplyPrincipal.ListHistoricalConsumptionsBR_RIO.HistoricalByYear.Add(ListByYear);
                                    }

                                    // The supply's cache receives the groups only when the supply
                                    // exists. The principal's copy is filled either way.
                                    if(supplyInSuppliesList != null)
                                    {
                                        supplyInSuppliesList.HistoricalConsumptionsBR_RIO.Add(historicalConsumptionsForSupplyList);
                                    }

                                });
                            }
                            else
                            {
                                // The status code says the call succeeded but returned no
                                // readings.
                                getHistoricalConsumptionResponse.StatusCode = CONFIG.StatusCodeResponse.STATUS_EMPTY;
                                getHistoricalConsumptionResponse.Success = false;
                            }
                        }
                        else
                        {
                            getHistoricalConsumptionResponse.StatusCode = getHistoricalConsumptionResponse.StatusCode;
                            getHistoricalConsumptionResponse.Success = false;
                        }
                    }
                    else
                    {
                        // Cached-copy path: the principal takes the first history container stored
                        // on the supply. If the supply is absent or has no container, the
                        // dereference below throws, and the catch reports EXCEPTION.
                        DataManager.RealmInstance.Write(() =>
                        {
                            supplyPrincipal.ListConsumptionBR_RIO.Clear();
                            supplyPrincipal.ListHistoricalConsumptionsBR_RIO = supplyInSuppliesList?.HistoricalConsumptionsBR_RIO.FirstOrDefault();

                            // Groups are ordered by their Year string, newest first. This works
                            // for four-digit years, where "2024" sorts after "2023". Readings
                            // inside each group are ordered by date; those dates were already
                            // normalized when stored.
                            foreach (var item in supplyInSuppliesList.HistoricalConsumptionsBR_RIO.FirstOrDefault().HistoricalByYear.OrderByDescending(x => x.Year))
                            {
                                foreach (var itemItem in item.ListConsumption.OrderByDescending(x => ValidationUtility.FormatStringToDate(x.FechaLectura)))
                                {
                                    supplyPrincipal.ListConsumptionBR_RIO.Add(itemItem);
                                }
                            }
                        });
                        getHistoricalConsumptionResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                        getHistoricalConsumptionResponse.Success = true;
                    }
                }
                else
                {
                    // Nothing is refetched or rebuilt while the principal holds history.
                    getHistoricalConsumptionResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                    getHistoricalConsumptionResponse.Success = true;
                }
            }
            catch (Exception ex) { SetServiceException(ex, getHistoricalConsumptionResponse); }

            return getHistoricalConsumptionResponse;
        }

        /// <summary>
        /// This method has no caching and no store writes. It always calls the service with
        /// business code CODE_COMPANY and an empty range, over the same previous-year-to-tomorrow window.
        /// </summary>
        public async Task<ServiceResponse> GetHistoricalInvoicesForPublicPay(string numberSupply)
        {            

            // The response is produced by the call below, replacing this instance. Exceptions from
            // the call or from the cast are not caught here, so they reach the caller.
            ServiceResponse getHistoricalInvoicesResponse = new ServiceResponse();
            GetHistoricalInvoicesResponse getHistoricalInvoicesServiceResponse = new GetHistoricalInvoicesResponse();
            string format = "dd/MM/yyyy";
            // Unlike the consumption method, the dates are not passed through Replace. Their
            // separator follows the current culture.
            var tomorrowDate = DateTime.Now.AddDays(1).ToString(format);
            var firstDayOfYear = DateTime.Now.AddYears(-1);
            firstDayOfYear = new DateTime(firstDayOfYear.Year, 1, 1);
            var firstDayOfLastYear = firstDayOfYear.ToString(format);

            // The last argument is an empty string, unlike the "CONSUM" default of
            // GetHistoricalInvoices.
            getHistoricalInvoicesResponse = await InvoiceBusinessFacade.Instance.GetHistoricalInvoices(numberSupply, firstDayOfLastYear, tomorrowDate,BusinessConstants.CODE_COMPANY, "");

            if (getHistoricalInvoicesResponse.Success)
            {
                getHistoricalInvoicesServiceResponse = (GetHistoricalInvoicesResponse)getHistoricalInvoicesResponse.ResponseBody;

                // When invoices are present, the service's body is left in the response for the
                // caller to read.
                if (getHistoricalInvoicesServiceResponse.Body.ListaFacturas != null && getHistoricalInvoicesServiceResponse.Body.ListaFacturas.Count != 0)
                {

                    getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                    getHistoricalInvoicesResponse.Success = true;

                }
                else
                {
                    getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.STATUS_EMPTY;
                    getHistoricalInvoicesResponse.Success = false;
                }
            }
            else
            {
                // A failed call is reported as STATUS_EMPTY rather than with the service's own
                // status code.
                getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.STATUS_EMPTY;
                getHistoricalInvoicesResponse.Success = false;
            }

            return getHistoricalInvoicesResponse;

        }

        /// <summary>
        /// Fills the principal's flat ListInvoices and its per-year ListHistoricalInvoices from the
        /// supply's cache or from the service. It also stores a fetched result on the supply.
        /// Returns success without any work when the principal already has grouped invoices.
        /// </summary>
        public async Task<ServiceResponse> GetHistoricalInvoices(
            string numberSupply,
            string businessCode = BusinessConstants.CODE_COMPANY,
            string range = "CONSUM"
        )
        {
            ServiceResponse getHistoricalInvoicesResponse = new ServiceResponse();
            try {
                // Same lookup as in GetHistoricalConsumption. Paths that use the result without a
                // null check throw when the supply is missing, and the catch then reports
                // EXCEPTION.
                var supplyInSuppliesList = DataManager.RealmInstance.All<ListaSuministro>().ToList().Find(item => item.CodigoSuministro == numberSupply);
                var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

                GetHistoricalInvoicesResponse getHistoricalInvoicesServiceResponse = new GetHistoricalInvoicesResponse();

                //set dates for service consum
                string format = "dd/MM/yyyy";
                var currentYear = DateTime.Now.Year;
                var tomorrowDate = DateTime.Now.AddDays(1).ToString(format);
                var oneYear = DateTime.Now.AddYears(-1).Year;
                // Start of the previous year, e.g. "01/01/2023" during 2024. twoYears, e.g. 2022,
                // only labels a third group; it is not part of the requested window.
                var firstDayOfOneYearBefore = new DateTime(oneYear, 01, 01).ToString(format);
                var twoYears = DateTime.Now.AddYears(-2).Year;


                if (supplyPrincipal != null)
                {
                    // Runs before the count checks below, so whether the cache counts as empty is
                    // decided after this call has done its work.
                    ValidationUtility.DeleteHistoricalInvoice(numberSupply);

                    // Only the grouped invoices decide whether the principal counts as loaded. The
                    // flat ListInvoices is not checked.
                    if (supplyPrincipal.ListHistoricalInvoices.ToList().Count == 0)
                    {
                        if (supplyInSuppliesList.ListHistoricalInvoices.ToList().Count == 0)
                        {
                            getHistoricalInvoicesResponse = await InvoiceBusinessFacade.Instance.GetHistoricalInvoices(numberSupply, firstDayOfOneYearBefore, tomorrowDate,businessCode, range);

                            if (getHistoricalInvoicesResponse.Success)
                            {
                                getHistoricalInvoicesServiceResponse = (GetHistoricalInvoicesResponse)getHistoricalInvoicesResponse.ResponseBody;
                                

                                if (getHistoricalInvoicesServiceResponse.Body.ListaFacturas != null && getHistoricalInvoicesServiceResponse.Body.ListaFacturas.Count != 0)
                                {
                             
                                    // The first transaction stores each invoice, newest first, in
                                    // the flat lists of both the principal and the supply. Its
                                    // date is normalized from FechaLectura and FechaReferencia
                                    // before it is stored.
                                    DataManager.RealmInstance.Write(() =>
                                    {

                                        // The same invoice object is added to both lists.
                                        foreach (var item in getHistoricalInvoicesServiceResponse.Body.ListaFacturas.OrderByDescending(x => ValidationUtility.FormatStringToDate(ValidationUtility.FormatDateStringToGeneralFormatStringIsNULL(x.FechaLectura,x.FechaReferencia))))
                                        {
                                            item.FechaLectura = ValidationUtility.FormatDateStringToGeneralFormatStringIsNULL(item.FechaLectura,item.FechaReferencia);
                                            supplyPrincipal.ListInvoices.Add(item);
                                            supplyInSuppliesList.ListInvoices.Add(item);
                                            
                                        }
                                    });
                                    // The second transaction groups the same invoices by year. It
                                    // runs after the first has committed.
                                    DataManager.RealmInstance.Write(() =>
                                      {
                                          System.Collections.Generic.List<GetHistoricalInvoicesListaFactura> currentYearList = new System.Collections.Generic.List<GetHistoricalInvoicesListaFactura>();
                                          System.Collections.Generic.List<GetHistoricalInvoicesListaFactura> oneYearBeforeList = new System.Collections.Generic.List<GetHistoricalInvoicesListaFactura>();
                                          System.Collections.Generic.List<GetHistoricalInvoicesListaFactura> twoYearBeforeList = new System.Collections.Generic.List<GetHistoricalInvoicesListaFactura>();

                                          // The sort and normalization are repeated here, this
                                          // time on the already-normalized FechaLectura values
                                          // from the first pass.
                                          foreach (var item in getHistoricalInvoicesServiceResponse.Body.ListaFacturas.OrderByDescending(x => ValidationUtility.FormatStringToDate(ValidationUtility.FormatDateStringToGeneralFormatStringIsNULL(x.FechaLectura,x.FechaReferencia))))
                                          {
                                              item.FechaLectura = ValidationUtility.FormatDateStringToGeneralFormatStringIsNULL(item.FechaLectura,item.FechaReferencia);
                                              if (item.FechaLectura.Contains(currentYear.ToString()))
                                              {
                                                  currentYearList.Add(item);
                                              }
                                              if (item.FechaLectura.Contains(oneYear.ToString()))
                                              {
                                                  oneYearBeforeList.Add(item);
                                              }
                                              if (item.FechaLectura.Contains(twoYears.ToString()))
                                              {
                                                  twoYearBeforeList.Add(item);
                                              }
                                          }
                                          // currentYear − twoYears is always 2, so three groups
                                          // are built in this order: current year, previous year,
                                          // and two years back. For example, in 2024 they are
                                          // "2024", "2023" and "2022", each possibly empty.
                                          for (int i = 0; i <= currentYear - twoYears; i++)
                                          {
                                              HistoricalInvoices ListByYear = new HistoricalInvoices();
                                              switch (i)
                                              {
                                                  case 0:
                                                      ListByYear.Year = currentYear.ToString();
                                                      foreach (var item in currentYearList)
                                                      {
                                                          ListByYear.ListInvoices.Add(item);
                                                      }
                                                      break;
                                                  case 1:
                                                      ListByYear.Year = oneYear.ToString();
                                                      foreach (var item in oneYearBeforeList)
                                                      {
                                                          ListByYear.ListInvoices.Add(item);
                                                      }
                                                      break;
                                                  case 2:
                                                      ListByYear.Year = twoYears.ToString();
                                                      foreach (var item in twoYearBeforeList)
                                                      {
                                                          ListByYear.ListInvoices.Add(item);
                                                      }
                                                      break;

                                                  default:
                                                      break;
                                              }

                                              // Each group object is added to both the principal
                                              // and the supply cache.
                                              supplyPrincipal.ListHistoricalInvoices.Add(ListByYear);
                                              supplyInSuppliesList.ListHistoricalInvoices.Add(ListByYear);
                                          }
                                      });

                                }
                                else
                                {
                                    // A successful call with no invoices leaves both the principal
                                    // and the supply without any invoice data.
                                    getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.STATUS_EMPTY;
                                    getHistoricalInvoicesResponse.Success = false;
                                }
                            }
                            else
                            {
                                getHistoricalInvoicesResponse.StatusCode = getHistoricalInvoicesResponse.StatusCode;
                                getHistoricalInvoicesResponse.Success = false;
                            }
                        }
                        else
                        {
                            // On a cache hit the response is marked successful. The groups are
                            // copied newest year first, and the flat
                            // list keeps its cached order.
                            DataManager.RealmInstance.Write(() =>
                            {
                                foreach (HistoricalInvoices item in supplyInSuppliesList.ListHistoricalInvoices.OrderByDescending(x => x.Year))
                                {
                                    supplyPrincipal.ListHistoricalInvoices.Add(item);
                                }

                                foreach (var item in supplyInSuppliesList.ListInvoices)
                                {
                                    supplyPrincipal.ListInvoices.Add(item);
                                }
                            });
                            getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                            getHistoricalInvoicesResponse.Success = true;
                        }
                    }
                    else
                    {
                        // The principal already has grouped invoices, so the cached state is
                        // reported as current.
                        getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                        getHistoricalInvoicesResponse.Success = true;
                    }
                }
                else
                {
                    // Without a principal record there is nowhere to store invoices, so the
                    // service is not called.
                    getHistoricalInvoicesResponse.StatusCode = CONFIG.StatusCodeResponse.EXCEPTION;
                    getHistoricalInvoicesResponse.Success = false;
                }
            }
            catch (Exception ex) { SetServiceException(ex, getHistoricalInvoicesResponse); }
            return getHistoricalInvoicesResponse;
        }

        /// <summary>
        /// Fetches the digital-invoice subscription rows for the principal's user only when none
        /// are stored, then runs AsingSuscribeStatus. This method has no try/catch.
        /// </summary>
        public async Task<ServiceResponse> GetListSupplyStatus ()
        {
            var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            var digitalTicket = DataManager.RealmInstance.All<DigitalTicketStatus>().ToList();

            ServiceResponse response = new ServiceResponse();
            if(supplyPrincipal != null)
            { 
                // Stored rows are not reused as a cache hit. If any DigitalTicketStatus rows
                // already exist, the method returns an EXCEPTION failure without calling the
                // service.
                if(digitalTicket.Count == 0)
                {
                    // The second and third arguments are passed as "0" and CODE_COMPANY.
                    Data.services.Result.ServiceResponse serviceGetDigitalInvoiceStatus = await InvoiceBusinessFacade.Instance.GetDigitalInvoiceStatus(supplyPrincipal.Username, "0", BusinessConstants.CODE_COMPANY);
                    if (serviceGetDigitalInvoiceStatus.Success)
                    {
                        // A call with Success true but a different status code stores nothing. It
                        // still reaches the assignment below, so the service's response is
                        // returned as is.
                        if (serviceGetDigitalInvoiceStatus.StatusCode == Common.functions.CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION)
                        {
                            Data.models.Response.Invoice.Retrieve.GetDigitalInvoicesStatusResponse responseBody = (Data.models.Response.Invoice.Retrieve.GetDigitalInvoicesStatusResponse)serviceGetDigitalInvoiceStatus.ResponseBody;
                            // Each service item is copied field by field into a new
                            // DigitalTicketStatus object. Only those nine fields are stored.
                            DataManager.RealmInstance.Write(() =>
                            {
                                digitalTicket.Clear();
                                foreach (var item in responseBody.Body.ListaFacturaDigital)
                                {
                                    var digitalTicketItem1 = new DigitalTicketStatus
                                    {
                                        Username = item.Username,
                                        CodigoEmpresa = item.CodigoEmpresa,
                                        Consentimiento = item.Consentimiento,
                                        Direccion = item.Direccion,
                                        EmailPrincipal = item.EmailPrincipal,
                                        EstadoSuscripcion = item.EstadoSuscripcion,
                                        NumeroSuministro = item.NumeroSuministro,
                                        Relacion = item.Relacion,
                                        SegundoEmail = item.SegundoEmail
                                    };
                                    DataManager.RealmInstance.Add(digitalTicketItem1, update: false);
                                }
                            });
                            // Awaited after the write has committed, so it runs against the newly
                            // stored rows.
                            await ValidationSupplyPrincipalBusinessFacade.Instance.AsingSuscribeStatus();                            
                        }
                        response = serviceGetDigitalInvoiceStatus;
                    }
                    else
                    {
                        response.Success = false;
                        response.StatusCode = serviceGetDigitalInvoiceStatus.StatusCode;
                    }
                }
                else
                {
                    response.Success = false;
                    response.StatusCode = CONFIG.StatusCodeResponse.EXCEPTION;
                }
            }
            else//ELSE SUPPLY EMPTY
            {
                response.Success = false;
                response.StatusCode = CONFIG.StatusCodeResponse.EXCEPTION;
            }
            return response;
        }

        /// <summary>
        /// Logs only the exception message to the console. It then marks the given response, in
        /// place, as failed with EXCEPTION. Callers ignore the return value because the passed
        /// instance is the one they return.
        /// </summary>
        private ServiceResponse SetServiceException(Exception ex, ServiceResponse response)
        {
            Console.WriteLine(ex.Message);
            // When the failing method had already replaced its response with a service result,
            // that service object is the one overwritten here.
            response.StatusCode = Common.functions.CONFIG.StatusCodeResponse.EXCEPTION;
            response.Success = false;
            return response;
        }

        /// <summary>
        /// Ensures the principal and the matched supply both reference the supply's general data.
        /// The data is fetched when neither holds it, and the result is also published to
        /// DataManager.CacheResume_RIO.
        /// </summary>
        public async Task<ServiceResponse> ChargeDataGeneralData(string numberSupply)
        {
            ServiceResponse getDataSupplyGeneralDataResponse = new ServiceResponse();

            try
            {
                var supplyInSuppliesList = DataManager.RealmInstance.All<ListaSuministro>().ToList().Find(item => item.CodigoSuministro == numberSupply);
                var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

                if(supplyPrincipal != null) 
                { 
                    // Runs before the null checks below, so those checks see the store as this
                    // call leaves it.
                    ValidationUtility.DeleteGeneralDataBR_RIO(numberSupply);
                    // Non-null general data on the principal counts as loaded, whichever supply it
                    // came from.
                    if(supplyPrincipal.SupplyGeneralDataBR_RIO == null)
                    {
                        // This if has no braces and no else. When the supply is not in the list,
                        // nothing runs and a default-constructed response is returned.
                        if(supplyInSuppliesList != null)
                            if (supplyInSuppliesList.SupplyGeneralDataBR_RIO == null)
                            {
                                getDataSupplyGeneralDataResponse = await SupplyBusinessFacade.Instance.SupplyGeneralData(numberSupply);

                                if (getDataSupplyGeneralDataResponse.Success)
                                {
                                    SupplyGeneralDataResponseBR_RIO supplyGeneralData = (SupplyGeneralDataResponseBR_RIO)getDataSupplyGeneralDataResponse.ResponseBody;
                                    // IsValid on a Realm object is false once it has been removed
                                    // or its realm is closed. In that case neither object is
                                    // updated, but the response stays successful.
                                    if (supplyPrincipal.IsValid)
                                    {
                                        using (var trans = DataManager.RealmInstance.BeginWrite())
                                        {
                                            supplyInSuppliesList.SupplyGeneralDataBR_RIO = supplyGeneralData.Body;
                                            if (supplyPrincipal != null)
                                                supplyPrincipal.SupplyGeneralDataBR_RIO = supplyGeneralData.Body;
                                            trans.Commit();
                                        }
                                    }
                                    
                                    // Runs in its own transaction and does not depend on IsValid.
                                    // CacheResume_RIO is set on every successful fetch.
                                    using (var trans = DataManager.RealmInstance.BeginWrite())
                                    {
                                        DataManager.CacheResume_RIO = supplyGeneralData.Body;
                                        trans.Commit();
                                    }
                                }
                                else
                                {

                                    getDataSupplyGeneralDataResponse.StatusCode = getDataSupplyGeneralDataResponse.StatusCode;
                                    getDataSupplyGeneralDataResponse.Success = false;
                                }
                            }
                            else
                            {
                                // On a cache hit the response is marked successful once the
                                // principal is updated. Only the principal's reference is updated.
                                if (supplyPrincipal.IsValid)
                                {
                                    DataManager.RealmInstance.Write(() =>
                                    {
                                        supplyPrincipal.SupplyGeneralDataBR_RIO = supplyInSuppliesList.SupplyGeneralDataBR_RIO;
                                    });
                                    getDataSupplyGeneralDataResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                                    getDataSupplyGeneralDataResponse.Success = true;
                                }
                            }
                    }
                    else
                    {
                        // Nothing is refetched while the principal holds general data.
                        getDataSupplyGeneralDataResponse.StatusCode = CONFIG.StatusCodeResponse.SUCCESSFUL_TRANSACTION;
                        getDataSupplyGeneralDataResponse.Success = true;
                    }
                }
                else
                {
                    // Without a principal record there is nowhere to attach general data, so the
                    // service is not called.
                    getDataSupplyGeneralDataResponse.StatusCode = CONFIG.StatusCodeResponse.EXCEPTION;
                    getDataSupplyGeneralDataResponse.Success = false;
                }
            }
            catch (Exception ex) { SetServiceException(ex, getDataSupplyGeneralDataResponse); }
            return getDataSupplyGeneralDataResponse;
        }
    }
}
