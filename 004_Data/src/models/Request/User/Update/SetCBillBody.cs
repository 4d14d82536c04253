/*
 * Mixes three properties with two public fields that start as empty strings rather than null.
 */
namespace Data.models.Request.User.Update
{
    public class SetCBillBody
    {
        public string Email { get; set; }
        /// <summary>
        /// Being fields, these two are skipped by System.Text.Json unless IncludeFields is on,
        /// while Newtonsoft writes them.
        /// </summary>
        public string NuevoCodigoCliente = "";
        public string DireccionCliente = "";
        public string NumeroSuministro { get; set; }
        public string TelefonoPrincipal { get; set; }
    }
}
