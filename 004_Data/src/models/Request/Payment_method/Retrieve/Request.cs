/*
 * Payment-method request pieces: a cart payload with channel, collector id, response URL, a cart
 * object and an item list, plus two member-less bodies that serialize as empty objects.
 */
namespace Data.models.Request.Payment_method.Retrieve
{
    public class PaymentCart
    {
        public PaymentCart()
        {
        }
        public string Channel { get; set; }
        /// <summary>
        /// The collector id is a string here, while GetPaymentReceiptBody declares a member with
        /// the same name as int.
        /// </summary>
        public string Company_id_collector { get; set; }
        public string Url_response { get; set; }
        public Cart cart { get; set; }
        public System.Collections.Generic.List<Item> Item { get; set; }
    }
    public class GetDebtsBody
    {
        public GetDebtsBody()
        {
        }
    }
    public class GetPaymentMethodsBody
    {
        public GetPaymentMethodsBody()
        {
        }
    }
}
