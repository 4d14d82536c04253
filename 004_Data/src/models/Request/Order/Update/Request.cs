/*
 * Request shapes for changing an order's state: cancelling an order along with the payments tied
 * to it, and confirming an order by its number alone. Each body is wrapped with the shared Header.
 */
namespace Data.models.Request.Order.Update
{
    public class CancelOrderBody
    {
        public string NumeroPedido { get; set; }

        /// <summary>
        /// One entry per payment on the order. Each entry carries type, authorization and
        /// transaction ids, delivery number and provider as strings. The list starts null until
        /// assigned.
        /// </summary>
        public System.Collections.Generic.List<CancelOrderPago> Pagos { get; set; }

        public CancelOrderBody()
        {
        }
    }

    public class CancelOrderPago
    {
        public string Tipo { get; set; }

        public string IdAutorizacion { get; set; }

        public string IdTransaccion { get; set; }

        public string NumeroEntrega { get; set; }

        public string Proveedor { get; set; }

        public CancelOrderPago()
        {
        }
    }

    public class CancelOrderRequest
    {
        public Header Header { get; set; }

        public CancelOrderBody Body { get; set; }

        public CancelOrderRequest()
        {
        }
    }

    public class ConfirmOrderBody
    {
        public string NumeroPedido { get; set; }

        public ConfirmOrderBody()
        {
        }
    }

    public class ConfirmOrderRequest
    {
        public Header Header { get; set; }

        public ConfirmOrderBody Body { get; set; }

        public ConfirmOrderRequest()
        {
        }
    }
}
