/*
 * Request body for creating a claim case, serialized with Newtonsoft.Json. No attribute renames
 * anything, so each JSON key is the property name as written. Every scalar is a string except
 * FlagFacturaElectronica, so dates, months and years travel as text in whatever format the caller
 * supplies.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Data.models.Request.Case.Create
{
    public class CaseCreateBody
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string TipoReclamo { get; set; }
        public string SubTipoReclamo { get; set; }
        public string NumeroDocumento { get; set; }
        public string Nacionalidad { get; set; }
        public string FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string Telefono { get; set; }
        public string TelefonoMovil { get; set; }
        public string CodigoMunicipio { get; set; }
        public string Direccion { get; set; }
        public string Email { get; set; }
        public string Nota { get; set; }
        /// <summary>
        /// Anio1/Mes1 through Anio3/Mes3 are three separate year-month pairs, and nothing here
        /// checks that a pair is filled together.
        /// </summary>
        public string Anio1 { get; set; }
        public string Mes1 { get; set; }
        public string Anio2 { get; set; }
        public string Mes2 { get; set; }
        public string Anio3 { get; set; }
        public string Mes3 { get; set; }
        public string MedioPreferido { get; set; }
        public string FechaIlicitos { get; set; }
        public string ArchivoAdjunto { get; set; }
        public List<CaseCreateProblemaConsumosPagados> ProblemaConsumosPagados { get; set; }
        public List<ObjetoDanado> ObjetoDanado { get; set; }
        public string FechaFacturaReclamada { get; set; }
        /// <summary>
        /// A non-nullable bool, so an unset flag still serializes as false.
        /// </summary>
        public bool FlagFacturaElectronica { get; set; }
        public string TipoLugarPago { get; set; }
        /// <summary>
        /// Token is the only member declared nullable in this class.
        /// </summary>
        public string? Token { get; set; }
        public string Canal { get; set; }
    }
}
