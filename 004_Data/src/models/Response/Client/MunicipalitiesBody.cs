/*
 * Municipality lookup body: result code, description and the list of municipality code-description
 * entries.
 */
using System.Collections.Generic;

namespace Data.models.Response.Client 
{ 
    public class MunicipalitiesBody 
    { 
        public string CodigoResultado { get; set; } 
        public string DescripcionResultado { get; set; } 
        public List<MunicipalitiesList> ListaMunicipios { get; set; } 
    } 
}
