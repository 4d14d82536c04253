/*
 * Registers the app's persisted model classes with Realm's default schema. Initialize builds one
 * array of types covering session data, SSL pinning keys, smart meter data, supply, invoice,
 * payment, debt, consumption and notification responses, locally managed data, error log messages
 * and home-screen models, then hands the whole array to RealmSchema.AddDefaultTypes in a single
 * call. A model class left out of the array is not added to the default schema by this call, so
 * new persisted models must be appended here.
 */
using System;

/// <summary>
/// Internal and static-only, so Initialize can be reached only from within this assembly.
/// </summary>
internal class RealmModuleInitializer
{
	/// <summary>
	/// Realms.Preserve keeps the linker from removing this method even when no code references it
	/// directly.
	/// </summary>
	[Realms.Preserve]
	public static void Initialize()
	{
		// Nested classes such as SSLPinningKeys.DomainList and SupplyGeneralDataPE.DatosGenerales
		// appear as their own entries, and suffixed variants like Faro, BR_TORNERO, BR_RIO and
		// BRZendetor each get a separate entry too.
		Type[] types = new Type[] { typeof(Data.models.SmartMeter.SmartMeterData), typeof(Data.models.Session.UserSession), typeof(Data.models.Security.SSLPinningKeys), typeof(Data.models.Security.SSLPinningKeys.DomainList), typeof(Data.models.Response.Header), typeof(Data.models.Response.User.Retrieve.AccountInfo), typeof(Data.models.Response.User.Retrieve.GetProfileBody), typeof(Data.models.Response.Supply.Retrive.DatosMedidor), typeof(Data.models.Response.Supply.Retrive.DatosPropietario), typeof(Data.models.Response.Supply.Retrive.DatosVelocidad), typeof(Data.models.Response.Supply.Retrive.InformacionDetalleCompensacion), typeof(Data.models.Response.Supply.Retrive.ListaFacturasAPagar), typeof(Data.models.Response.Supply.Retrive.ListaFacturasAPagarBR_TORNERO), typeof(Data.models.Response.Supply.Retrive.ListaInformacionSuministro), typeof(Data.models.Response.Supply.Retrive.ListaInformacionSuministroFaro), typeof(Data.models.Response.Supply.Retrive.ListaInformacionSuministroBRZendetor), typeof(Data.models.Response.Supply.Retrive.ListaInformacionSuministroBR_TORNERO), typeof(Data.models.Response.Supply.Retrive.ListaInformacionSuministroBR_RIO), typeof(Data.models.Response.Supply.Retrive.SupplyDetailBody), typeof(Data.models.Response.Supply.Retrive.SupplyGeneralDataBody), typeof(Data.models.Response.Supply.Retrive.SupplyGeneralDataBodyBRZendetor), typeof(Data.models.Response.Supply.Retrive.SupplyGeneralDataBodyBR_TORNERO), typeof(Data.models.Response.Supply.Retrive.SupplyGeneralDataBodyBR_RIO), typeof(Data.models.Response.Supply.Retrive.SupplyInfoBody), typeof(Data.models.Response.Supply.Retrive.SupplyGeneralDataPE.DatosGenerales), typeof(Data.models.Response.Supply.Retrive.SupplyGeneralDataPE.SupplyGeneralDataBodyPE), typeof(Data.models.Response.SmartMeter.WeeklyConsumption.Day), typeof(Data.models.Response.Payment_method.Retrieve.Deuda), typeof(Data.models.Response.Payment.Retrieve.GetHistoricalPaymentsListaPagos), typeof(Data.models.Response.Notification.ListNotifications), typeof(Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFactura), typeof(Data.models.Response.Invoice.Retrieve.GetHistoricalInvoicesListaFacturaFaro), typeof(Data.models.Response.Debt.Retrieve.GetDebtsByServiceListFaro), typeof(Data.models.Response.Debt.Retrieve.GetDebtsByServiceListModel), typeof(Data.models.Response.Debt.Retrieve.GetDebtsByServiceResponseFaro), typeof(Data.models.Response.Debt.Retrieve.GetDebtsByServiceResponseBodyFaro), typeof(Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_TORNERO), typeof(Data.models.Response.Consumption.Retrieve.GetHistoricalConsumptionsListaBR_RIO), typeof(Data.models.Response.Consumption.Retrieve.ListaConsumo), typeof(Data.models.Response.Consumption.Retrieve.ListaConsumoFaro), typeof(Data.models.Response.Client.MunicipalitiesList), typeof(Data.models.ManageLocalData.AnonymousUserData), typeof(Data.models.ManageLocalData.ManageLocalData), typeof(Data.models.Logger.ErrorMessage), typeof(Data.models.Home.DebtsResponse), typeof(Data.models.Home.DigitalTicketStatus), typeof(Data.models.Home.HistoricalConsumptions), typeof(Data.models.Home.HistoricalConsumptionsFaro), typeof(Data.models.Home.HistoricalConsumptionsBR_TORNERO), typeof(Data.models.Home.HistoricalConsumptionsBR_RIO), typeof(Data.models.Home.HistoricalConsumptionsByYear), typeof(Data.models.Home.HistoricalConsumptionsByYearFaro), typeof(Data.models.Home.HistoricalConsumptionsByYearBR_TORNERO), typeof(Data.models.Home.HistoricalConsumptionsByYearBR_RIO), typeof(Data.models.Home.HistoricalInvoices), typeof(Data.models.Home.HistoricalInvoicesFaro), typeof(Data.models.Home.HistoricalPayments), typeof(Data.models.Home.ListaSuministro), typeof(Data.models.Home.SupplyPrincipal) };

		// AddDefaultTypes adds the array to the default schema that configurations without an
		// explicit Schema use, so these classes can be stored and queried in such realms.
		Realms.Schema.RealmSchema.AddDefaultTypes(types);
	}
}
