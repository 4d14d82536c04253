/*
 * Realm-persisted body holding only a getter-only list of supply summaries.
 */
using System.Collections.Generic;
using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class SupplyGeneralDataBodyBR_RIO : RealmObject
    {
        public IList<ListaInformacionSuministroBR_RIO> ListaInformacionSuministro { get; }
    }
}
