/*
 * Holds one supply's account data as a Realm-persisted object, so it can be stored and read back
 * locally. Plain string fields identify the supply. Object-typed properties and lists carry the
 * parsed response bodies for detail, debts, consumption, invoices and payments. Scalar and
 * single-object properties are assigned directly, while list properties are filled by adding
 * items. On a managed instance, every write must happen inside a Realm write transaction.
 */
using System;
using System.Collections.Generic;


using Realms;
using Realms.Schema;
using Data.models.Response.Supply.Retrive;
using Data.models.Response.Payment_method.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Consumption.Retrieve;
using Data.models.Response.Payment.Retrieve;
using Data.models.Response.Supply.Retrive.SupplyGeneralDataPE;

namespace Data.models.Home
{
    /// <summary>
    /// Deriving from RealmObject puts each persisted auto-property into the stored schema, so
    /// adding, removing or retyping a property changes the schema and calls for a schema version
    /// change for existing local data.
    /// </summary>
    public class SupplyPrincipal : RealmObject
    {
        /// <summary>
        /// DoNotNotify keeps the PropertyChanged weaver from adding its automatic
        /// change-notification code to this property.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public String Alias { get; set; }
        [PropertyChanged.DoNotNotify]
        public String CodigoMunicipio { get; set; }
        [PropertyChanged.DoNotNotify]
        public String CodigoSuministro { get; set; }
        [PropertyChanged.DoNotNotify]
        public String Direccion { get; set; }
        [PropertyChanged.DoNotNotify]
        public String EstadoUltimaFactura { get; set; }
        [PropertyChanged.DoNotNotify]
        public String NombreCuenta { get; set; }
        [PropertyChanged.DoNotNotify]
        public String NumeroMedidor { get; set; }
        [PropertyChanged.DoNotNotify]
        public String TipoMedidor { get; set; }
        [PropertyChanged.DoNotNotify]
        public string Username { get; set; }
        [PropertyChanged.DoNotNotify]
        public string Tarifa { get; set; }
        /// <summary>
        /// A bool cannot be null, so a supply stored without this value reads back as false.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public bool suscriptionStatus { get; set; }
        /// <summary>
        /// Each single-object slot below may be null. The parallel general-data slots are
        /// independent of each other, so any number of them can be set at once.
        /// </summary>
        [PropertyChanged.DoNotNotify]

       public SupplyDetailBody SupplyDetail { get; set; }
        [PropertyChanged.DoNotNotify]
        public SupplyGeneralDataBody SupplyGeneralData { get; set; }
        [PropertyChanged.DoNotNotify]
        public SupplyGeneralDataBodyBRZendetor SupplyGeneralDataBR { get; set; }
 
        [PropertyChanged.DoNotNotify]
        public SupplyGeneralDataBodyPE SupplyGeneralDataPE { get; set; }
        [PropertyChanged.DoNotNotify]
        public SupplyGeneralDataBodyBR_RIO SupplyGeneralDataBR_RIO { get; set; }
        [PropertyChanged.DoNotNotify]
        public SupplyGeneralDataBodyBR_TORNERO SupplyGeneralDataBR_TORNERO { get; set; }
        [PropertyChanged.DoNotNotify]
        public SupplyInfoBody SupplyInfo { get; set; }
        /// <summary>
        /// Realm supplies get-only lists, so callers add or remove items rather than assigning a
        /// new list. Debts, unlike the single-valued properties, carries no DoNotNotify.
        /// </summary>
        public IList<Deuda> Debts { get; } // IList

        [PropertyChanged.DoNotNotify]
        public DebtsResponse debtsResponse { get; set; }
        // ListHistoricalConsumptions

        //DATOS HISTORICOS DE CONSUMOS (Mostrar últimos 6 meses) - CONSUMO
        [PropertyChanged.DoNotNotify]
        public HistoricalConsumptions ListHistoricalConsumptions { get; set; }
        /// <summary>
        /// These hold the history container for each consumption variant. The ListConsumption lists
        /// below hold individual entries separately, and this class does not keep the two in step.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public HistoricalConsumptionsBR_RIO ListHistoricalConsumptionsBR_RIO { get; set; }
        [PropertyChanged.DoNotNotify]
        public HistoricalConsumptionsBR_TORNERO ListHistoricalConsumptionsBR_TORNERO { get; set; }

        /// <summary>
        /// Entry lists are stored apart from the container objects above. Code that fills a
        /// container must fill the matching list itself if both are later read.
        /// </summary>
        public IList<ListaConsumo > ListConsumption { get; } // IList
        public IList<GetHistoricalConsumptionsListaBR_RIO> ListConsumptionBR_RIO { get; } // IList
        public IList<GetHistoricalConsumptionsListaBR_TORNERO> ListConsumptionBR_TORNERO { get; } // IList
         
        //DATOS HISTORICOS DE CONSUMOS (Mostrar últimos 6 meses) - FACTURAS
        public IList<HistoricalInvoices> ListHistoricalInvoices { get; } // IList

        //DATOS HISTORICOS DE CONSUMOS (Mostrar últimos 6 meses) - CONSUMO - FAROL (RD)
        [PropertyChanged.DoNotNotify]
        public HistoricalConsumptionsFaro ListHistoricalConsumptionsFaro { get; set; }
        /// <summary>
        /// Follows the same pattern as ListConsumption, for the Faro-shaped consumption entries.
        /// </summary>
        public IList<ListaConsumoFaro > ListConsumptionFaro { get; } // IList

        //DATOS HISTORICOS DE CONSUMOS (Mostrar últimos 6 meses) - FACTURAS - FAROL (RD)
        public IList<HistoricalInvoicesFaro> ListHistoricalInvoicesFaro { get; } // IList


        //DATOS HISTORICOS DE FACTURAS - HISTORICOS - FACTURAS
        public IList<GetHistoricalInvoicesListaFactura> ListInvoices { get; } // IList


        // ListHistoricalPayments
        //DATOS HISTORICOS DE FACTURAS - HISTORICOS - PAGOS
        public IList<HistoricalPayments> ListHistoricalPayments { get; } // IList

        //DATOS HISTORICOS DE FACTURAS - HISTORICOS - PAGOS
        public IList<GetHistoricalPaymentsListaPagos> ListPayments { get; } // IList


        //DATOS INFORMACIÓN SUMINISTRO - FAROL (RD)
        public IList<ListaInformacionSuministroFaro> SupplyGeneralDataFaro { get; } // IList



    }
}
