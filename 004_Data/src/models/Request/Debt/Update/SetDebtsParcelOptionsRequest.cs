/*
 * Request models for submitting a chosen installment agreement, with one body and Header wrapper
 * per variant. The three BR bodies share company, contract account, channel, campaign, simulation
 * indicator, entry value, installment count, due day, total and requester email. Each BR body
 * lists invoice and re-invoice correlatives as objects that hold one Correlativo string, and
 * SAOPAULO also adds a phone. The COL and COL_Faro bodies carry agreement data plus a
 * DatosPersonaCOL block. The PE body sends an agreement id with an action and a contact id.
 */
using System.Collections.Generic;

namespace Data.models.Request.Debt.Update
{
    /// <summary>
    /// Each item serializes as an object, so a list of two gives
    /// [{"Correlativo":"1"},{"Correlativo":"2"}]. This differs from the plain string arrays of the
    /// CL create request.
    /// </summary>
    public class CorrelativoReFactura
    {
        public string Correlativo { get; set; }
    }

    public class SetDebtsParcelOptionsBodyBR_TORNERO
    {
        public string CodigoEmpresa { get; set; }
        public string CuentaContrato { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CodigoCampana { get; set; }
        public string IndicadorSimulacion { get; set; }
        public string ValorEntrada { get; set; }
        public string CantidadCuotas { get; set; }
        public string DiaVencimientoCuota { get; set; }
        public string ValorTotalCuotas { get; set; }
        /// <summary>
        /// These lists are typed with BR_TORNERO item classes, so a list built with another
        /// variant's item type won't assign here, even when the shapes match.
        /// </summary>
        public IList<CorrelativoFacturaBR_TORNERO> CorrelativoFactura { get; set; }
        public IList<CorrelativoReFacturaBR_TORNERO> CorrelativoReFactura { get; set; }
        public string EmailSolicitante { get; set; }
    }

    /// <summary>
    /// Both TORNERO item classes hold one Correlativo string, which is the same shape as
    /// CorrelativoReFactura.
    /// </summary>
    public class CorrelativoFacturaBR_TORNERO
    {
        public string Correlativo { get; set; }
    }

    public class CorrelativoReFacturaBR_TORNERO
    {
        public string Correlativo { get; set; }
    }

    /// <summary>
    /// This body has the same fields as the TORNERO body, and only the list item types differ.
    /// </summary>
    public class SetDebtsParcelOptionsBodyBR_RIO
    {
        public string CodigoEmpresa { get; set; }
        public string CuentaContrato { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CodigoCampana { get; set; }
        public string IndicadorSimulacion { get; set; }
        public string ValorEntrada { get; set; }
        public string CantidadCuotas { get; set; }
        public string DiaVencimientoCuota { get; set; }
        public string ValorTotalCuotas { get; set; }
        public IList<CorrelativoFacturaBR_RIO> CorrelativoFactura { get; set; }
        public IList<CorrelativoReFacturaBR_RIO> CorrelativoReFactura { get; set; }
        public string EmailSolicitante { get; set; }
    }

    public class CorrelativoFacturaBR_RIO
    {
        public string Correlativo { get; set; }
    }

    public class CorrelativoReFacturaBR_RIO
    {
        public string Correlativo { get; set; }
    }

    /// <summary>
    /// The lists here take CorrelativoFactura and CorrelativoReFactura items. TelefonoSolicitante
    /// is the one field that the other BR bodies lack.
    /// </summary>
    public class SetDebtsParcelOptionsBodyBR_SAOPAULO
    {
        public string CodigoEmpresa { get; set; }
        public string CuentaContrato { get; set; }
        public string CodigoCanalAtencion { get; set; }
        public string CodigoCampana { get; set; }
        public string IndicadorSimulacion { get; set; }
        public string ValorEntrada { get; set; }
        public string CantidadCuotas { get; set; }
        public string DiaVencimientoCuota { get; set; }
        public string ValorTotalCuotas { get; set; }
        public IList<CorrelativoFactura> CorrelativoFactura { get; set; }
        public IList<CorrelativoReFactura> CorrelativoReFactura { get; set; }
        public string EmailSolicitante { get; set; }
        public string TelefonoSolicitante { get; set; }
    }

    public class CorrelativoFacturaSaoPaulo
    {
        public string Correlativo { get; set; }
    }

    public class CorrelativoReFacturaSaoPaulo
    {
        public string Correlativo { get; set; }
    }

    /// <summary>
    /// The fields match the COL body in the Create namespace, but the person block here is
    /// DatosPersonaCOL rather than SetDebtsParcelOptionsPersonData.
    /// </summary>
    public class SetDebtsParcelOptionsBodyCOL
    {
        public string NumeroSuministro { get; set; }
        public string TipoConvenio { get; set; }
        public string OpcionConvenio { get; set; }
        public string TipoAcreditacion { get; set; }
        public string CantidadCuotas { get; set; }
        public string DeudaAFinanciar { get; set; }
        public DatosPersonaCOL DatosPersona { get; set; }
    }

    /// <summary>
    /// This class has no ImportePagoInicial, unlike the class of the same name in the Create
    /// namespace, so a using for the wrong namespace changes the JSON that is sent.
    /// </summary>
    public class SetDebtsParcelOptionsBodyCOL_Faro
    {
        public string CodigoEmpresa { get; set; }
        public string NumeroSuministro { get; set; }
        public string TipoConvenio { get; set; }
        public string NumeroOpcion { get; set; }
        public string CanalAtencion { get; set; }
        public DatosPersonaCOL DatosPersona { get; set; }
    }

    /// <summary>
    /// The keys are lower camel case as written, and canal matches the key the PE retrieve body
    /// uses.
    /// </summary>
    public class SetDebtsParcelOptionsBodyPE
    {
        public string CodigoEmpresa { get; set; }
        public string NumeroSuministro { get; set; }
        public string canal { get; set; }
        public string idConvenio { get; set; }
        public string accion { get; set; }
        public string contactId { get; set; }
    }

    public class SetDebtsParcelOptionsRequest
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBody Body { get; set; }
    }

    public class SetDebtsParcelOptionsRequestBR_TORNERO
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyBR_TORNERO Body { get; set; }
    }

    public class SetDebtsParcelOptionsRequestBR_ZENDETOR
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyBRGOIAS Body { get; set; }
    }

    public class SetDebtsParcelOptionsRequestBR_RIO
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyBR_RIO Body { get; set; }
    }

    public class SetDebtsParcelOptionsRequestBR_SAOPAULO
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyBR_SAOPAULO Body { get; set; }
    }

    public class SetDebtsParcelOptionsRequestCOL
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyCOL Body { get; set; }
    }

    /// <summary>
    /// This wrapper shares its name with the wrapper in the Create namespace, whose body type
    /// differs.
    /// </summary>
    public class SetDebtsParcelOptionsRequestCOL_Faro
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyCOL_Faro Body { get; set; }
    }

    public class SetDebtsParcelOptionsRequestPE
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyPE Body { get; set; }
    }
}
