namespace Data.models.Response.Payment.Retrieve
{
    public class GetPaymentProfileResponse
    {
        public GetPaymentProfileBody Body { get; set; }
    }

    public class GetPaymentProfileBody
    {
        public string Result { get; set; }
    }
}
