/*
 * A Realm-stored supply entry with three layers: flat strings describe the supply, single object
 * references hold each region's variant of the general data, and get-only lists hold its
 * consumption, invoice and payment histories. The histories come in two shapes: grouped by year
 * through wrapper models, or as flat item lists.
 */
using Realms;
using System.Collections.Generic;
using Data.models.Response.Supply.Retrive;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Supply.Retrive.SupplyGeneralDataPE;

namespace Data.models.Home
{
    /// <summary>
    /// Suministro de la lista del usuario, con los mismos datos que SupplyPrincipal guarda para
    /// el suministro elegido.
    /// </summary>
    public class ListaSuministro : RealmObject
    {
        public string Alias { get; set; }
        public string CodigoMunicipio { get; set; }
        /// <summary>
        /// The supply code is a plain string like the other descriptive fields, and nothing here
        /// marks it as a primary key.
        /// </summary>
        public string CodigoSuministro { get; set; }
        public string Direccion { get; set; }
        public string EstadoUltimaFactura { get; set; }
        public string NombreCuenta { get; set; }
        public string NumeroMedidor { get; set; }
        public string TipoMedidor { get; set; }
        public string Tarifa { get; set; }
        /// <summary>
        /// Each of these references holds one variant of the supply data, and any reference that is
        /// never set stays null.
        /// </summary>
        public SupplyDetailBody SupplyDetail { get; set; }
        public SupplyGeneralDataBody SupplyGeneralData { get; set; }
        public SupplyGeneralDataBodyBRZendetor SupplyGeneralDataBR { get; set; }
        public SupplyGeneralDataBodyPE SupplyGeneralDataPE { get; set; }
        public SupplyGeneralDataBodyBR_RIO SupplyGeneralDataBR_RIO { get; set; }
        public SupplyGeneralDataBodyBR_TORNERO SupplyGeneralDataBR_TORNERO { get; set; }
        public SupplyInfoBody SupplyInfo { get; set; }
        public DebtsResponse debtsResponse { get; set; }
        /// <summary>
        /// Realm manages these get-only lists: entries are added to the list in place, and the
        /// property itself is never assigned.
        /// </summary>
        public IList<HistoricalConsumptions> HistoricalConsumptions { get; }
        public IList<HistoricalConsumptionsBR_RIO> HistoricalConsumptionsBR_RIO { get; }
        public IList<HistoricalConsumptionsFaro> HistoricalConsumptionsFaro { get; }
        public IList<HistoricalInvoices> ListHistoricalInvoices { get; }
        public IList<HistoricalInvoicesFaro> ListHistoricalInvoicesFaro { get; }
        public IList<HistoricalPayments> ListHistoricalPayment { get; }
        /// <summary>
        /// This holds invoice items directly, while ListHistoricalInvoices wraps the same item type
        /// in per-year HistoricalInvoices entries.
        /// </summary>
        public IList<GetHistoricalInvoicesListaFactura> ListInvoices { get; }
        /// <summary>
        /// Unlike its single-reference siblings above, the Faro general data is stored as a list.
        /// </summary>
        public IList<ListaInformacionSuministroFaro> SupplyGeneralDataFaro { get; }
    }
}
