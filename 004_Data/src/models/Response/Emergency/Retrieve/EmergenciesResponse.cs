/*
 * Wraps a list of emergencies in Body. The list's element type, ListadoEmergencias, comes from the
 * imported Case.Create namespace.
 */
using System.Collections.Generic;
using Data.models.Response.Case.Create;

namespace Data.models.Response.Emergency.Retrieve
{
    public class EmergenciesResponse
    {
        public EmergenciesBody Body { get; set; }
    }

    public class EmergenciesBody
    {
        public List<ListadoEmergencias> ListadoEmergencias { get; set; }
    }
}
