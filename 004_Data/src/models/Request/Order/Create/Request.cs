/*
 * Request shapes for creating shop orders and sales leads. A lead body carries product details,
 * contact details and consent flags. An order body carries the same contact and consent data plus
 * a cart of line items, totals, billing and delivery addresses and the payment choice. Each body
 * goes into a wrapper with the shared Header. Consent and payment-term flags are bool, so unlike
 * the string fields they are never null and serialize as false when left unset.
 */
namespace Data.models.Request.Order.Create
{
    /// <summary>
    /// This class declares no members and serializes as an empty object; cart lines are typed as
    /// CheckoutOrderArticulosCarrito.
    /// </summary>
    public class ArticulosCarrit
    {
        public ArticulosCarrit()
        {
        }
    }

    public class CheckoutLeadBody
    {
        public string NombreProducto { get; set; }

        public string ProveedorProducto { get; set; }

        public string TipoPeticion { get; set; }

        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public string Email { get; set; }

        public string NumeroTelefono { get; set; }

        /// <summary>
        /// This defaults to false, so a caller that forgets to set a consent flag sends an explicit
        /// false rather than a missing value.
        /// </summary>
        public bool Privacidad { get; set; }

        public bool ConsentimientoMarketing { get; set; }

        public bool OtrosConsentimientos { get; set; }

        public bool ConsentimientoPerfil { get; set; }

        public string TiempoContacto { get; set; }

        public bool ConsentimientoTerceros { get; set; }

        public bool PlazoPago { get; set; }

        public CheckoutLeadBody()
        {
        }
    }

    public class CheckoutLeadRequest
    {
        public Header Header { get; set; }

        public CheckoutLeadBody Body { get; set; }

        public CheckoutLeadRequest()
        {
        }
    }

    public class CheckoutOrderArticulosCarrito
    {
        public string IdArticulo { get; set; }

        public string NombreArticulo { get; set; }

        /// <summary>
        /// Price, quantity and total are all strings, so nothing checks that TotalArticulo equals
        /// PrecioArticulo times CantidadArticulo (for example, "10" times "3" giving "30"). The
        /// caller must compute the total.
        /// </summary>
        public string PrecioArticulo { get; set; }

        public string CantidadArticulo { get; set; }

        public string TotalArticulo { get; set; }

        /// <summary>
        /// The list is typed as object, so Newtonsoft writes each element according to its runtime
        /// type, and whatever shape the caller adds ends up in the JSON.
        /// </summary>
        public System.Collections.Generic.List<object> ConfiguracionListaArticulos { get; set; }

        public CheckoutOrderArticulosCarrito()
        {
        }
    }

    public class CheckoutOrderBody
    {
        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public string Email { get; set; }

        public string NumeroTelefono { get; set; }

        public string IdUsuario { get; set; }

        public bool Privacidad { get; set; }

        public bool ConsentimientoMarketing { get; set; }

        public bool OtrosConsentimientos { get; set; }

        public bool ConsentimientoPerfil { get; set; }

        public string IdCarrito { get; set; }

        public string FechaPedido { get; set; }

        /// <summary>
        /// This starts null. Assign an empty list for an order with no lines if an array is wanted
        /// in the JSON.
        /// </summary>
        public System.Collections.Generic.List<CheckoutOrderArticulosCarrito> ArticulosCarrito { get; set; }

        /// <summary>
        /// Like each line's total, the order total is text the caller computes; it is not derived
        /// from ArticulosCarrito.
        /// </summary>
        public string TotalPedido { get; set; }

        public bool ConsentimientoTerceros { get; set; }

        /// <summary>
        /// The billing and delivery address types have identical fields but are distinct classes.
        /// An instance of one cannot be assigned to the other property, so copying between them
        /// means copying field by field.
        /// </summary>
        public CheckoutOrderDireccionFactura DireccionFactura { get; set; }

        public CheckoutOrderDireccionEntrega DireccionEntrega { get; set; }

        public string TipoPago { get; set; }

        public string MetodoPago { get; set; }

        /// <summary>
        /// Installments are untyped objects, serialized by their runtime type in the same way as
        /// ConfiguracionListaArticulos.
        /// </summary>
        public System.Collections.Generic.List<object> CuotasPedido { get; set; }

        public bool PlazoPago { get; set; }

        public CheckoutOrderBody()
        {
        }
    }

    public class CheckoutOrderDireccionEntrega
    {
        public string Pais { get; set; }

        public string Distrito { get; set; }

        public string Ciudad { get; set; }

        public string CodigoPostal { get; set; }

        public string Direccion { get; set; }

        public string Numero { get; set; }

        public CheckoutOrderDireccionEntrega()
        {
        }
    }

    public class CheckoutOrderDireccionFactura
    {
        public string Pais { get; set; }

        public string Distrito { get; set; }

        public string Ciudad { get; set; }

        public string CodigoPostal { get; set; }

        public string Direccion { get; set; }

        public string Numero { get; set; }

        public CheckoutOrderDireccionFactura()
        {
        }
    }

    public class CheckoutOrderRequest
    {
        public Header Header { get; set; }

        public CheckoutOrderBody Body { get; set; }

        public CheckoutOrderRequest()
        {
        }
    }


}
