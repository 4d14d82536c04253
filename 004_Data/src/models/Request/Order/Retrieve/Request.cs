/*
 * Request shapes for reading orders: one body looks up a single order by order number and user,
 * and the other lists a user's orders. Both bodies pair with the shared Header. EmptyClass and
 * GetOrder declare no members and serialize as empty objects.
 */
namespace Data.models.Request.Order.Retrieve
{
    public class EmptyClass
    {
        public EmptyClass()
        {
        }
    }

    public class GetDetailOrderBody
    {
        /// <summary>
        /// Both identifiers are plain strings, and nothing here requires either one to be set
        /// before serialization.
        /// </summary>
        public string NumeroPedido { get; set; }
        public string IdUsuario { get; set; }

        public GetDetailOrderBody()
        {
        }
    }

    public class GetDetailOrderRequest
    {
        public Header Header { get; set; }
        public GetDetailOrderBody Body { get; set; }

        public GetDetailOrderRequest()
        {
        }
    }

    public class GetOrder
    {
        public GetOrder()
        {
        }
    }

    public class GetOrderBody
    {
        public string IdUsuario { get; set; }

        public GetOrderBody()
        {
        }
    }

    public class GetOrderRequest
    {
        public Header Header { get; set; }
        public GetOrderBody Body { get; set; }

        public GetOrderRequest()
        {
        }
    }
}
