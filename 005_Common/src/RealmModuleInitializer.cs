/*
 * Registers a fixed set of model classes with Realm's default schema through
 * RealmSchema.AddDefaultTypes, so a Realm opened without an explicit schema can hold them. The
 * list covers session and security data, including the nested SSLPinningKeys.DomainList that
 * SecurityHelper stores and reads. It also covers supply, consumption, invoice, payment, debt and
 * notification responses, several in per-region variants. A model class left off this list is not
 * part of that default schema.
 */
using Data.models.Session;
using Realms;
using Realms.Schema;
using Data.models.Security;
using Data.models.Response.Supply.Retrive;
using Data.models.Response.Supply.Retrive.SupplyGeneralDataPE;
using Data.models.Response.SmartMeter.WeeklyConsumption;
using Data.models.SmartMeter;
using Data.models.Response.Client;
using Data.models.Logger;
using Data.models.Response.User.Retrieve;
using Data.models.Response;
using Data.models.Response.Payment.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Consumption.Retrieve;
using Data.models.Response.Notification;
using Data.models.Response.Debt.Retrieve;
using Data.models.Response.Payment_method.Retrieve;
using Data.models.ManageLocalData;
using Data.models.Home;

/// <summary>
/// Static holder for the one schema registration call. It has no state and is never instantiated
/// here.
/// </summary>
internal class RealmModuleInitializer
{
    /// <summary>
    /// Preserve keeps Initialize from being stripped by the linker when nothing in managed code
    /// references it directly.
    /// </summary>
    [Preserve]
    public static void Initialize()
    {
        // Nested types such as SSLPinningKeys.DomainList must be named on their own because
        // listing the outer type does not register them. Order in the array is not significant,
        // and each entry is a separate class with its own schema.
        RealmSchema.AddDefaultTypes(new[]{
            typeof(SmartMeterData),
            typeof(UserSession),
            typeof(SSLPinningKeys),
            typeof(SSLPinningKeys.DomainList),
            typeof(Header),
            typeof(AccountInfo),
            typeof(GetProfileBody),
            typeof(DatosMedidor),
            typeof(DatosPropietario),
            typeof(DatosVelocidad),
            typeof(InformacionDetalleCompensacion),
            typeof(ListaFacturasAPagar),
            typeof(ListaFacturasAPagarBR_TORNERO),
            typeof(ListaInformacionSuministro),
            typeof(ListaInformacionSuministroFaro),
            typeof(ListaInformacionSuministroBRZendetor),
            typeof(ListaInformacionSuministroBR_TORNERO),
            typeof(ListaInformacionSuministroBR_RIO),
            typeof(SupplyDetailBody),
            typeof(SupplyGeneralDataBody),
            typeof(SupplyGeneralDataBodyBRZendetor),
            typeof(SupplyGeneralDataBodyBR_TORNERO),
            typeof(SupplyGeneralDataBodyBR_RIO),
            typeof(SupplyInfoBody),
            typeof(DatosGenerales),
            typeof(SupplyGeneralDataBodyPE),
            typeof(Day),
            typeof(Deuda),
            typeof(GetHistoricalPaymentsListaPagos),
            typeof(ListNotifications),
            typeof(GetHistoricalInvoicesListaFactura),
            typeof(GetHistoricalInvoicesListaFacturaFaro),
            typeof(GetDebtsByServiceListFaro),
            typeof(GetDebtsByServiceListModel),
            typeof(GetDebtsByServiceResponseFaro),
            typeof(GetDebtsByServiceResponseBodyFaro),
            typeof(GetHistoricalConsumptionsListaBR_TORNERO),
            typeof(GetHistoricalConsumptionsListaBR_RIO),
            typeof(ListaConsumo),
            typeof(ListaConsumoFaro),
            typeof(MunicipalitiesList),
            typeof(AnonymousUserData),
            typeof(ManageLocalData),
            typeof(ErrorMessage),
            typeof(DebtsResponse),
            typeof(DigitalTicketStatus),
            typeof(HistoricalConsumptions),
            typeof(HistoricalConsumptionsFaro),
            typeof(HistoricalConsumptionsBR_TORNERO),
            typeof(HistoricalConsumptionsBR_RIO),
            typeof(HistoricalConsumptionsByYear),
            typeof(HistoricalConsumptionsByYearFaro),
            typeof(HistoricalConsumptionsByYearBR_TORNERO),
            typeof(HistoricalConsumptionsByYearBR_RIO),
            typeof(HistoricalInvoices),
            typeof(HistoricalInvoicesFaro),
            typeof(HistoricalPayments),
            typeof(ListaSuministro),
            typeof(SupplyPrincipal)
        });
    }
}
