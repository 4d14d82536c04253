namespace Data.models.Response.Case.Update
{
    /// <summary>
    /// Same shape as SetProtocoloBodyBR_TORNERO, but kept as its own type.
    /// </summary>
    public class SetProtocoloBodyBR_RIO
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string NumeroCaso { get; set; }
    }
}
