/*
 * Defines three request shapes for payment retrieval: a debt query keyed by a search type and a
 * search value, a cart whose total is a string, and a payment-methods request that wraps a cart
 * object.
 */
namespace Data.models.Request.Payment_method.Retrieve
{
    public class GetDebtsRequest
    {
        public string cod_caja_recaudador { get; set; }
        public string cod_oficina { get; set; }
        public string cod_recaudador { get; set; }
        public string cred_recaudador { get; set; }

        public string id_empresa { get; set; }

        public string tipo_busqueda { get; set; }

        public string valor_busqueda { get; set; }
    }

    public class Cart
    {
        public string Idcart { get; set; }
        public string PaymentMethod { get; set; }

        public string TotalCart { get; set; }
    }

    public class GetPaymentMethodsResquest
    {
        /// <summary>
        /// Typed as PaymentCart, not the Cart class declared above.
        /// </summary>
        public PaymentCart paymentCart { get; set; }
    }
}
