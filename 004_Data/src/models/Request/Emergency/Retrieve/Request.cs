/*
 * Two request shapes for emergency lookups, each made of a Body and its own header class instead
 * of the shared Header type. The deadline pair uses English names and includes a request-id field,
 * while the emergencies pair uses Spanish names with supply and country codes. All values are
 * strings that the caller sets.
 */
using System;
namespace Data.models.Request.Emergency.Retrieve
{
    public class DeadlineLackLightBody
    {
        public string AtendCanal { get; set; }

        public string CompanyID { get; set; }

        public string Country { get; set; }

        public string InstallationNumber { get; set; }

        public DeadlineLackLightBody()
        {
        }
    }

    public class DeadlineLackLightHeader
    {
        /// <summary>
        /// The timestamp is a string, not System.DateTime, so the caller chooses its format;
        /// nothing here converts it.
        /// </summary>
        public string DateTime { get; set; }

        public string Funcionality { get; set; }

        public string IdPeticion { get; set; }

        public string SourceSystem { get; set; }

        public string SystemCode { get; set; }

        public DeadlineLackLightHeader()
        {
        }
    }

    public class DeadlineLackLightRequest
    {
        public DeadlineLackLightBody Body { get; set; }

        public DeadlineLackLightHeader Header { get; set; }

        public DeadlineLackLightRequest()
        {
        }
    }

    public class EmergenciesBody
    {
        public string Suministro { get; set; }

        public string CodPais { get; set; }

        public EmergenciesBody()
        {
        }
    }

    public class EmergenciesHeader
    {
        /// <summary>
        /// Unlike DeadlineLackLightHeader, this header has no request-id field, so an emergencies
        /// request carries no per-call identifier in its header.
        /// </summary>
        public string CodSistema { get; set; }

        public string SistemaOrigen { get; set; }

        public string FechaHora { get; set; }

        public string Funcionalidad { get; set; }

        public EmergenciesHeader()
        {
        }
    }

    public class EmergenciesRequest
    {
        public EmergenciesBody Body { get; set; }

        public EmergenciesHeader Header { get; set; }

        public EmergenciesRequest()
        {
        }
    }
}
