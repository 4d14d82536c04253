/*
 * Mail body with CodigoPais, ConsentimientoFlag, CuerpoCorreo, a ListaCorreo list of recipients,
 * AsuntoCorreo and a list of Parametro entries, each holding a file name, key and bytes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Data.models.Request.User.Update
{
    public class SendMailBody
    {
        public string CodigoPais { get; set; }

        /// <summary>
        /// With Newtonsoft, this property and ListaParametro are left out of the JSON when null
        /// instead of being written as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ConsentimientoFlag { get; set; }
        public string CuerpoCorreo { get; set; }
        public List<string> ListaCorreo { get; set; }
        public string AsuntoCorreo { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Parametro> ListaParametro { get; set; }
    }

    public class Parametro
    {
        public string NombreArchivo { get; set; }
        public string Clave { get; set; }
        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string; for example the bytes {1, 2, 3}
        /// become "AQID".
        /// </summary>
        public Byte[] Valor { get; set; }
    }
}
