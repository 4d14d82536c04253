/*
 * One BR_RIO consumption reading, kept in Realm per year and also returned in the response list;
 * every value, including month and year, is a string.
 */
using Realms;

namespace Data.models.Response.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsListaBR_RIO : RealmObject
    {
        public string ConsumoEnergia { get; set; }
        public string FechaLectura { get; set; }
        public string LecturaActual { get; set; }
        public string Mes { get; set; }
        public string Anio { get; set; }
    }
}
