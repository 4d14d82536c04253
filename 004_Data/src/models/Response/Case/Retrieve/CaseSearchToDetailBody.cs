/*
 * Ticket detail body: result code and description, ticket number, timing and state as strings,
 * outage fields, arrival and MT/BT strings, and two ints.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseSearchToDetailBody
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string NumeroTicket { get; set; }
        public string PrevisonLlegada { get; set; }
        public string InicioDesplazamiento { get; set; }
        public string EstadoTicket { get; set; }

        /// <summary>
        /// Only these five properties carry explicit Newtonsoft.Json names in camelCase. The others
        /// follow the serializer's default naming.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("eventCode")]
        public int EventCode { get; set; }

        [Newtonsoft.Json.JsonProperty("outageDate")]
        public string OutageDate { get; set; }

        [Newtonsoft.Json.JsonProperty("outageMotive")]
        public string OutageMotive { get; set; }

        [Newtonsoft.Json.JsonProperty("projectedRestorationDate")]
        public string ProjectedRestorationDate { get; set; }
        public string LlegadaSitio { get; set; }
        public string MT { get; set; }
        public string BT { get; set; }

        /// <summary>
        /// Value is an int, so it reads as 0 when the payload omits it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("value")]
        public int Value { get; set; }
    }
}
