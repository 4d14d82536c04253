/*
 * Request models for creating an installment agreement in two COL shapes that both reuse one
 * person-data block. The COL body states the agreement type and option, the accreditation type,
 * the installment count and the amount to finance. The COL_Faro body names the option by
 * NumeroOpcion and adds company, channel and initial payment, and it has no installment count or
 * financed amount.
 */
namespace Data.models.Request.Debt.Create
{
    public class SetDebtsParcelOptionsBody
    {
        public string NumeroSuministro { get; set; }
        public string TipoConvenio { get; set; }
        public string OpcionConvenio { get; set; }
        public string TipoAcreditacion { get; set; }
        public string CantidadCuotas { get; set; }
        public string DeudaAFinanciar { get; set; }
        public SetDebtsParcelOptionsPersonData DatosPersona { get; set; }
    }

    public class SetDebtsParcelOptionsBodyCOL_Faro
    {
        public string CodigoEmpresa { get; set; }
        public string NumeroSuministro { get; set; }
        public string TipoConvenio { get; set; }
        public string NumeroOpcion { get; set; }
        public string CanalAtencion { get; set; }
        public string ImportePagoInicial { get; set; }
        public SetDebtsParcelOptionsPersonData DatosPersona { get; set; }
    }

    /// <summary>
    /// Both bodies share this class, so adding a field here changes the JSON of each.
    /// </summary>
    public class SetDebtsParcelOptionsPersonData
    {
        public string TipoPersona { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string Sexo { get; set; }
        public string NumeroTelefonoMovil { get; set; }
    }

    public class SetDebtsParcelOptionsRequestCOL
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBody Body { get; set; }
    }

    /// <summary>
    /// Classes with this same name exist in the Debt.Update namespace with a different body shape,
    /// so the using directive decides which one a caller gets.
    /// </summary>
    public class SetDebtsParcelOptionsRequestCOL_Faro
    {
        public Header Header { get; set; }
        public SetDebtsParcelOptionsBodyCOL_Faro Body { get; set; }
    }
}
