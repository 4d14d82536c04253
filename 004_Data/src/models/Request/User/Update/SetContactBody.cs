namespace Data.models.Request.User.Update
{
    /// <summary>
    /// The customer's phones (with their area code) and e-mail, keyed by the same trio as the
    /// contact read.
    /// </summary>
    public class SetContactBody
    {
        public string codigoEmpresa { get; set; }
        public string installationNumber { get; set; }
        public string docNumber { get; set; }
        public string phone1 { get; set; }
        public string phone2 { get; set; }
        public string phone3 { get; set; }
        public string phone4 { get; set; }
        public string phone5 { get; set; }
        public string email { get; set; }
    }
}
