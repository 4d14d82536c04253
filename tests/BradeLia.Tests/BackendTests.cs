using Bussines.Base;
using Bussines.Facade;
using Data.models.Request.Case.Create;
using Data.models.Request.Debt.Update;
using Data.models.Response.Case.Create;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.Client;
using Data.models.Response.Consumption.Retrieve;
using Data.models.Response.Debt.Retrieve;
using Data.models.Response.Debt.Update;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Notification;
using Data.models.Response.Payment.Retrieve;
using Data.models.Response.Supply.Retrive;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The app's jobs through its facades and delegates against the backend stand-in and its seed.
    /// </summary>
    public class BackendTests
    {
        /// <summary>
        /// For a run in year Y this is 01/01 of Y-1, so together with Tomorrow the range always
        /// spans at least twelve full months, whatever day the tests run.
        /// </summary>
        private static readonly string FirstDayOfLastYear = new DateTime(DateTime.Today.Year - 1, 1, 1).ToString("dd/MM/yyyy");
        /// <summary>
        /// Set one day past today so that records dated today fall inside the range even if the
        /// backend treats the end bound as exclusive.
        /// </summary>
        private static readonly string Tomorrow = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");

        /// <summary>
        /// xUnit creates a new instance for every test, so these settings are applied again before
        /// each one.
        /// </summary>
        public BackendTests()
        {
            BusinessBase<SupplyBusinessFacade>.SetCountry("BR");
            BusinessBase<SupplyBusinessFacade>.SetOriginSystem("AMP");
            BusinessBase<SupplyBusinessFacade>.SetLanguage("pR");
        }

        [Fact]
        public async Task Supplies_of_a_user_and_of_an_unknown_document()
        {
            // The user is looked up by e-mail, and the seed gives two supplies, which must come
            // back in this order.
            var response = await SupplyBusinessFacade.Instance.Supply("ana.souza@example.com");
            Assert.True(response.Success);
            Assert.Equal(new[] { "41087345", "41099812" }, ((SuppliesResponse)response.ResponseBody).Body.ListaSuministro.Select(s => s.CodigoSuministro));

            // With the second argument true, an unknown value fails with StatusCode 1 instead of
            // returning an empty list.
            var unknown = await SupplyBusinessFacade.Instance.Supply("00000000000", true);
            Assert.False(unknown.Success);
            Assert.Equal(1, unknown.StatusCode);
        }

        [Fact]
        public async Task Historical_invoices_of_a_supply()
        {
            var response = await InvoiceBusinessFacade.Instance.GetHistoricalInvoices("52034418", FirstDayOfLastYear, Tomorrow);
            Assert.True(response.Success);
            // The seed holds twelve invoices for this supply inside the window, and an unknown
            // supply makes the call fail.
            Assert.Equal(12, ((GetHistoricalInvoicesResponse)response.ResponseBody).Body.ListaFacturas.Count);
            Assert.False((await InvoiceBusinessFacade.Instance.GetHistoricalInvoices("99999999", FirstDayOfLastYear, Tomorrow)).Success);
        }

        [Fact]
        public async Task Debt_installments_are_offered_then_closed_once()
        {
            // Options are read first because their TotalDeuda and invoice Correlativo values are
            // needed to build the agreement below.
            var options = await DebtsBusinessFacade.Instance.DebtsParcelOptions("63011290");
            Assert.True(options.Success);
            var debts = ((GetDebtsParcelOptionsResponseBR_RIO)options.ResponseBody).Body;
            Assert.Single(debts.ListaFacturas);

            var choice = new SetDebtsParcelOptionsBodyBR_RIO
            {
                CuentaContrato = "63011290",
                CantidadCuotas = "6",
                DiaVencimientoCuota = "15",
                ValorEntrada = (double.Parse(debts.TotalDeuda, CultureInfo.InvariantCulture) / 5).ToString("0.00", CultureInfo.InvariantCulture),
                CorrelativoFactura = debts.ListaFacturas.Select(f => new CorrelativoFacturaBR_RIO { Correlativo = f.Correlativo }).ToList(),
                IndicadorSimulacion = "N"
            };
            var closed = await DebtsBusinessFacade.Instance.SetDebtsParcelOptions(choice);
            Assert.True(closed.Success);
            var agreement = ((SetDebtsParcelOptionsResponseBR_RIO)closed.ResponseBody).Body;
            // CodigoResultado "0" together with a non-empty protocol number marks a closed
            // agreement.
            Assert.Equal("0", agreement.CodigoResultado);
            Assert.NotEmpty(agreement.NumeroProtocolo);

            // The same choice sent again is refused with result code "003", and afterwards the
            // debt offers no options, so this test passes only once per backend start.
            var again = await DebtsBusinessFacade.Instance.SetDebtsParcelOptions(choice);
            Assert.Equal("003", ((SetDebtsParcelOptionsResponseBR_RIO)again.ResponseBody).Body.CodigoResultado);
            Assert.False((await DebtsBusinessFacade.Instance.DebtsParcelOptions("63011290")).Success);
        }

        [Fact]
        public async Task An_outage_report_opens_a_protocol_that_can_be_looked_up()
        {
            // The report targets the same supply whose invoices and emergencies are read elsewhere
            // in this class.
            var report = new NewCaseBody { CodigoEmpresa = "2005", NumeroSuministro = "52034418", TipoSolicitud = "1", SolicitudSubTipo = "1", Nota = "Sem luz desde as 18h", Estado = "ESTA001" };
            var created = await CaseBusinessFacade.Instance.NewRequestEmergencies(report);
            Assert.True(created.Success);
            // NumeroCaso comes back as a string, which is why it is parsed to long before being
            // compared with the lookup's NumeroProtocolo.
            var protocol = ((NewRequestEmergenciesResponse)created.ResponseBody).Body.NumeroCaso;

            var found = await CaseBusinessFacade.Instance.GetRequestsBR_RIO(protocol);
            Assert.True(found.Success);
            var request = ((CaseRetrieveResponseBR_RIO)found.ResponseBody).Body.ListaSolicitud.Single();
            Assert.Equal(long.Parse(protocol), request.NumeroProtocolo);
            Assert.NotNull(request.FechaEsperadaResolucion);

            // Reporting the same outage again for the same supply is rejected with StatusCode 2.
            Assert.Equal(2, (await CaseBusinessFacade.Instance.NewRequestEmergencies(report)).StatusCode);
            Assert.True((await EmergenciesBusinessFacade.Instance.GetEmergencies("52034418")).Success);
        }

        [Fact]
        public async Task Notifications_are_listed_and_marked_read()
        {
            const string user = "carlos.lima@example.com";
            // The local helper fetches the list again on each call, so the states read before and
            // after the update both come from the backend.
            async Task<string> State() => ((NotificationResponse)(await NotificationBusinessFacade.Instance.GetNotifications(user)).ResponseBody)
                .Body.Notificaciones.Single(n => n.IdNotificacion == "N-2001").Estado;

            Assert.Equal("New", await State());
            Assert.True((await NotificationBusinessFacade.Instance.UpdatedNotification("N-2001", "read", user)).Success);
            Assert.Equal("Completed", await State());
            // An unknown notification id gives 404 here, while unknown keys in the other facades
            // give StatusCode 1.
            Assert.Equal(404, (await NotificationBusinessFacade.Instance.UpdatedNotification("N-9999", "read", user)).StatusCode);
        }

        [Fact]
        public async Task Payment_points_of_a_municipality()
        {
            var response = await PaymentBusinessFacade.Instance.GetPaymentPoints("3303302", "", "");
            Assert.True(response.Success);
            // Municipality code with empty extra filters, for which the seed has exactly one
            // payment point.
            Assert.Equal("Niterói", Assert.Single(((GetPaymentPointsResponse)response.ResponseBody).Body.ListaPuntosPago).Ciudad);
        }

        [Fact]
        public async Task Municipalities_and_customer_record()
        {
            var response = await ClienteBusinessFacade.Instance.GetMunicipalities();
            Assert.True(response.Success);
            Assert.Contains(((MunicipalitiesResponse)response.ResponseBody).Body.ListaMunicipios, m => m.Codigo == "3304557" && m.Descripcion == "Rio de Janeiro");
            Assert.True((await ClienteBusinessFacade.Instance.GetClientInfo("39810546289", "")).Success);
            // An unknown customer document fails with StatusCode 1, the same code as an unknown
            // supply.
            Assert.Equal(1, (await ClienteBusinessFacade.Instance.GetClientInfo("00000000000", "")).StatusCode);
        }

        [Fact]
        public async Task Consumption_history_of_twelve_months()
        {
            var response = await ConsumptionBusinessFacade.Instance.GetHistoricalConsumption("52047736", FirstDayOfLastYear, Tomorrow);
            Assert.True(response.Success);
            // The twelve monthly readings are compared as strings and in the order the backend
            // returns them.
            Assert.Equal(new[] { "640", "612", "655", "702", "748", "790", "771", "735", "690", "661", "630", "648" },
                ((GetHistoricalConsumptionsResponseBR_RIO)response.ResponseBody).Body.ListaConsumo.Select(c => c.ConsumoEnergia));
        }
    }
}
