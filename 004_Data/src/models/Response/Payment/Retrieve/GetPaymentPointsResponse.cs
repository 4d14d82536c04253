/*
 * Payment-points reply. Body holds a list of points.
 */
using System.Collections.Generic;

namespace Data.models.Response.Payment.Retrieve
{
    public class GetPaymentPointsResponse
    {
        public GetPaymentPointsResponseBody Body { get; set; }
    }

    public class GetPaymentPointsResponseBody
    {
        public List<GetPaymentPointsListaPuntosPago> ListaPuntosPago { get; set; }
    }

    /// <summary>
    /// One payment point, described only by a title, a city and a type, all strings.
    /// </summary>
    public class GetPaymentPointsListaPuntosPago
    {
        public string Titulo { get; set; }
        public string Ciudad { get; set; }
        public string Tipo { get; set; }
    }
}
