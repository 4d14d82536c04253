/*
 * Supply list body; its ListaSuministro items come from Data.models.Home.
 */
using System.Collections.Generic;
using Data.models.Home;

namespace Data.models.Response.Supply.Retrive
{
    public class SuppliesBody
    {
        public List<ListaSuministro> ListaSuministro { get; set; }
    }
}
