namespace Data.models.Response.Agreement
{
    /// <summary>
    /// Generic envelope so each agreement call supplies its own body type; Header may be null.
    /// </summary>
    public class AgreementResponse<T>
    {
        public Header? Header { get; set; }
        public T Body { get; set; }
    }
}
