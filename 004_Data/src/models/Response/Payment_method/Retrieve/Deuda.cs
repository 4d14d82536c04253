/*
 * Realm-persisted debt record with snake_case property names. It holds the barcode, address,
 * client status and name, issue and due dates, amount, document number and type, debt type,
 * message and publicidad.
 */
using Realms;

namespace Data.models.Response.Payment_method.Retrieve
{
    public class Deuda : RealmObject
    {
        public string cod_barra { get; set; }
        public string direccion { get; set; }
        public string estado_cliente { get; set; }
        public string fecha_emision { get; set; }
        public string fecha_vencimiento { get; set; }
        public string mensaje { get; set; }
        public string monto_deuda { get; set; }
        public string nombre_cliente { get; set; }
        public string numero_documento { get; set; }
        public string publicidad { get; set; }
        public string tipo_deuda { get; set; }
        public string tipo_documento { get; set; }
        /// <summary>
        /// This is the only integer field; amounts and dates stay strings.
        /// </summary>
        public int trx_id_rdd { get; set; }
    }
}
