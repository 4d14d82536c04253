/*
 * Body of the agreement-options reply: result fields, supply number, channel and company, the
 * total debt, and per-campaign terms in Campania_Detalles.
 */
using System.Collections.Generic;

namespace Data.models.Response.Agreement
{
    public class OptionsAgreementBodyResponse
    {
        public List<CampaniaDetalle> Campania_Detalles { get; set; }
        public string CanalAtencion { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string NumeroSuministro { get; set; }
        /// <summary>
        /// TotalDeuda is a double, so money values are subject to binary floating-point rounding.
        /// </summary>
        public double TotalDeuda { get; set; }
    }

    public class CampaniaDetalle
    {
        public string AntiguedadDeuda { get; set; }
        public string Campania { get; set; }
        /// <summary>
        /// The Min and Max pairs give lower and upper values for instalment count, down-payment
        /// percentage and down-payment value, one set per campaign.
        /// </summary>
        public int CantidadCuotaMax { get; set; }
        public int CantidadCuotaMin { get; set; }
        public string DescripcionCampania { get; set; }
        public double EntradaPorcentajeMax { get; set; }
        public double EntradaPorcentajeMin { get; set; }
        public double TasaInteres { get; set; }
        public double ValorEntradaMax { get; set; }
        public double ValorEntradaMin { get; set; }
    }
}
