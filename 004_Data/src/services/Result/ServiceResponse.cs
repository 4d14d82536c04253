namespace Data.services.Result
{
    /// <summary>
    /// Standard answer of every delegate and facade: Success and StatusCode tell the outcome,
    /// Message the HTTP status name or the service's description, and ResponseBody the model.
    /// </summary>
    public class ServiceResponse
    {
        public bool Success { get; set; }
        public int StatusCode { get; set; }
        public string Message { get; set; }
        public object ResponseBody { get; set; }
    }
}
