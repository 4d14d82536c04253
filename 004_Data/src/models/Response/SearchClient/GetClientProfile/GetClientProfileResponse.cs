namespace Data.models.Response.SearchClient.GetClientProfile
{
    public class GetClientProfileResponse
    {
        public GetClientProfileBody Body { get; set; }
    }

    /// <summary>
    /// The customer's contacts as shown, each with its "_cript" value, which is what the code
    /// request sends back.
    /// </summary>
    public class GetClientProfileBody
    {
        public string Email { get; set; }
        public string Email_cript { get; set; }
        public string EmailSecundario { get; set; }
        public string EmailSecundario_cript { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string TelefonoPrincipal_cript { get; set; }
        public string TelefonoSecundario { get; set; }
        public string TelefonoSecundario_cript { get; set; }
    }
}
