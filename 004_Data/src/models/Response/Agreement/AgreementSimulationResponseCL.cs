/*
 * Models a payment-agreement simulation reply: a Header and a nullable Body. The Body holds a
 * result code and description, supply, campaign, channel and company identifiers, a name and an
 * initial payment amount. It also holds two lists, one of instalment simulations and one of
 * financing alternatives. Every amount, count and due date is a String, so callers must parse
 * values before doing arithmetic.
 */
using System;
using System.Collections.Generic;

namespace Data.models.Response.Agreement
{
    public class AgreementSimulationResponseCL
    {
        public Header Header { get; set; }
        /// <summary>
        /// Body is nullable, so check it before reading the result code or the lists.
        /// </summary>
        public Body? Body { get; set; }
    }

    public class Body
    {
        public String CodigoResultado { get; set; }
        public String DescripcionResultado { get; set; }
        public String NumeroSuministro { get; set; }
        public String CodigoCampana { get; set; }
        public String CodigoCanalAtencion { get; set; }
        public String CodigoEmpresa { get; set; }
        public String Nombre { get; set; }
        public String ImportePagoInicial { get; set; }
        /// <summary>
        /// Neither list has an initializer, so each stays null if nothing sets it.
        /// </summary>
        public List<SimulacionCuota> ListaSimulacionCuotas { get; set; }
        public List<SimulacionAlternativa> ListaSimulacionAlternativas { get; set; }
    }

    public class SimulacionCuota
    {
        public String CantidadCuotas { get; set; }
        public String CostosAdministrativosPorCuotas { get; set; }
        public String ImporteAcumuladoCuotas { get; set; }
        public String ImportePagoMensual { get; set; }
        public String Intereses { get; set; }
        /// <summary>
        /// Each instalment row and each alternative carries its own Token string.
        /// </summary>
        public String Token { get; set; }
        public String VencimentoCuota { get; set; }
    }

    public class SimulacionAlternativa
    {
        public String CodigoEmpresa { get; set; }
        public String IdKey { get; set; }
        public String NumeroSuministro { get; set; }
        public String UrlComprobanteConvenio { get; set; }
        public String CantidadCuotas { get; set; }
        public String ImporteIVA { get; set; }
        public String ImporteIntereses { get; set; }
        public String ImportePagoMensual { get; set; }
        public String ImporteTotalFinanciado { get; set; }
        public String Token { get; set; }
        public String ImportePagoInicial { get; set; }
    }
}
