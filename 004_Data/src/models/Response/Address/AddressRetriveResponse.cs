/*
 * Models two address-lookup replies that share the JSON status block of an int Codigo, Glosa and
 * Descripcion. They differ in their result list. Each Resultado nests a DireccionXY, a Status and
 * an Enriquecimiento. ResultadoString is a flat row. Almost every field is a string. The few int
 * fields read as 0 when absent, which looks the same as a real zero.
 */
using System.Collections.Generic;

namespace Data.models.Response.Address
{
    public class AddressRetriveResponse // Clase Principal que parsea de Address
    {
        public JSON JSON { get; set; }
        public List<Resultado> Resultados { get; set; }
    }

    public class DireccionXY
    {
        public string Id { get; set; }
        public string Descripcion { get; set; }
        public string IdPais { get; set; }
        public string IdNivel { get; set; }
        public string IdDivGeo { get; set; }
        public string IdSegmento { get; set; }
        public string IdBlock { get; set; }
        public string IdNombreCalle { get; set; }
        public string IdTipoEdificacion { get; set; }
        public string Calle { get; set; }
        public string Comuna { get; set; }
        public string Distrito { get; set; }
        public string Provincia { get; set; }
        public string Region { get; set; }
        public string Can { get; set; }
        public string NumeroMunicipal { get; set; }
        public string CPN { get; set; }
        public string Locacion { get; set; }
        public string PeBlocks { get; set; }
        public string PeLot { get; set; }
        public string IdNombreCalleGen { get; set; }
        public string CntPisos { get; set; }
        public string CntDep { get; set; }
        public string IdUrbRur { get; set; }
        public string CP { get; set; }
        public string Angulo { get; set; }
        /// <summary>
        /// Distancia is the only numeric field here, so it is the one value a caller can sort or
        /// compare without parsing.
        /// </summary>
        public int Distancia { get; set; }
    }
    /// <summary>
    /// Declares no properties, so it carries no data beyond being null or not.
    /// </summary>
    public class Enriquecimiento
    { // CLASE QUE PARSEA DESDE LA CLASE Resultado
    }

    public class FindFreeStringResponse
    {
        public JSON JSON { get; set; }
        public List<ResultadoString> Resultados { get; set; }
    }

    /// <summary>
    /// Status block shared by AddressRetriveResponse and FindFreeStringResponse. Codigo is an int,
    /// while its text fields are strings.
    /// </summary>
    public class JSON
    {
        public int Codigo { get; set; }
        public string Glosa { get; set; }
        public string Descripcion { get; set; }
    }

    public class Resultado
    {
        public DireccionXY Direccion_XY { get; set; }
        public Status Status { get; set; }
        public Enriquecimiento Enriquecimiento { get; set; }

    }

    public class ResultadoString
    {
        public string Metodo { get; set; }
        public string Id { get; set; }
        public string DireccionOrPOI { get; set; }
        public string IdNivel { get; set; }
        /// <summary>
        /// Tipo and IdTipo are the only ints in the row, and each is 0 when unset.
        /// </summary>
        public int Tipo { get; set; }
        public string Pais { get; set; }
        public string Locacion { get; set; }
        public string Calle { get; set; }
        public string Numero { get; set; }
        public string EntreCalle { get; set; }
        public string Urbanizacion { get; set; }
        public string Comuna { get; set; }
        public string Distrito { get; set; }
        public string Provincia { get; set; }
        public string Region { get; set; }
        public int IdTipo { get; set; }
        public string NombreCalleGeneradora { get; set; }
    }

    public class Status
    {
        public string FechaCreacion { get; set; }
        /// <summary>
        /// Activo is a string, not a bool, so callers must compare it as text.
        /// </summary>
        public string Activo { get; set; }
    }
}
