/*
 * Request models for adding an existing supply, registering an alternative address and requesting
 * a new supply. Each request class pairs a Header with a body. The new-supply body branches into
 * nested sections for site, installation and household data. None of these classes carry
 * serialization attributes, so null handling follows the serializer settings in use.
 */
namespace Data.models.Request.Supply.Create
{
    //Solicitar suministros
    public class AddSupplyBody
    {
        public string Username { get; set; }
        public string UltimoNumeroFactura { get; set; }
        public string NumeroSuministro { get; set; }
        public string NumeroMedidor { get; set; }
        public string CodigoEmpresa { get; set; }
        /// <summary>
        /// CheckSuministroDigital is a string, not a bool, so any flag value is passed through as
        /// text.
        /// </summary>
        public string CheckSuministroDigital { get; set; }
        public string evvanixID { get; set; }
    }

    /// <summary>
    /// Same as AddSupplyBody plus Relacion. It is a separate class with its own request wrapper, so
    /// the caller picks AddSupplyRequest or AddSupplyRequestCL according to which body it must
    /// send.
    /// </summary>
    public class AddSupplyBodyCL
    {
        public string Username { get; set; }
        public string UltimoNumeroFactura { get; set; }
        public string NumeroSuministro { get; set; }
        public string NumeroMedidor { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CheckSuministroDigital { get; set; }
        public string evvanixID { get; set; }
        public string Relacion { get; set; }
    }

    public class AddSupplyRequest
    {
        public Header Header { get; set; }
        public AddSupplyBody Body { get; set; }
    }

    public class AddSupplyRequestCL
    {
        public Header Header { get; set; }
        public AddSupplyBodyCL Body { get; set; }
    }

    //Nueva direccion alternativa
    public class NewAlternativeAddressBody
    {
        public string CodigoPais { get; set; }
        /// <summary>
        /// The keys mix languages and casing (CodigoRegiao, numeroSuministro, telefone). No
        /// attribute renames them, so renaming a property changes the JSON key the receiver sees.
        /// </summary>
        public string CodigoRegiao { get; set; }
        public string numeroSuministro { get; set; }
        public string nomesolicitante { get; set; }
        public string tipodocumento { get; set; }
        public string numerodocumento { get; set; }
        public string telefone { get; set; }
        public string emailsolicitante { get; set; }
        public string caixapostal { get; set; }
        public string datanascimento { get; set; }
        public string cep { get; set; }
        public string idBairroEndereco { get; set; }
        public string idLocalidadeEndereco { get; set; }
        public string numeroendereco { get; set; }
        public string quadra { get; set; }
        public string lote { get; set; }
        public string puntoreferencia { get; set; }
        public string complemento1 { get; set; }
    }


    public class NewAlternativeAddressRequest
    {
        public Header Header { get; set; }
        public NewAlternativeAddressBody Body { get; set; }
    }

    //Nuevo suministro
    public class NewSupplyBody
    {
        /// <summary>
        /// This is the only plain-string key in the new-supply body; the other properties are
        /// nested objects, and any of them may be left null.
        /// </summary>
        public string NumeroSuministro { get; set; }
        public NewSupplyDatosSolicitante DatosSolicitante { get; set; }
        public NewSupplyDatosPropietario DatosPropietario { get; set; }
        public NewSupplySuministroDomiciliario SuministroDomiciliario { get; set; }
        public NewSupplyDatosInstalacion DatosInstalacion { get; set; }
        public NewSupplyDatosHogar DatosHogar { get; set; }
    }

    public class NewSupplyDatosHogar
    {
        /// <summary>
        /// bool fields default to false and cannot be null, so an unset NuevoEdificio cannot be
        /// told apart from an explicit false.
        /// </summary>
        public bool NuevoEdificio { get; set; }
        public string InstitucionEmisora { get; set; }
        public string TipoDocumentoDCI { get; set; }
        public string NumeroElectricistaRegistrado { get; set; }
        public string NumeroDocumentoDCI { get; set; }
    }

    /// <summary>
    /// Has the same property list as ChangeSupplyOwnerDatosInstalacion in the update models, but is
    /// a distinct type, so a change to one does not carry over to the other.
    /// </summary>
    public class NewSupplyDatosInstalacion
    {
        public string IntensidadInterruptorTermomagnetico { get; set; }
        public string MarcaInterruptorTermomagnetico { get; set; }
        public string PosteInterruptorTermomagnetico { get; set; }
        public string IntensidadInterruptorDiferencial { get; set; }
        public string MarcaInterruptorDiferencial { get; set; }
        public string PosteInterruptorDiferencial { get; set; }
        public string Material { get; set; }
        public bool GradoProteccionPAT { get; set; }
        public string TipoGradoProteccion { get; set; }
        public bool AdaptacionEstructurasAceptacion { get; set; }
        /// <summary>
        /// CantidadImpuestos is a string even though it names a quantity, so no numeric range is
        /// checked here.
        /// </summary>
        public string CantidadImpuestos { get; set; }
    }

    public class NewSupplyRequest
    {
        public Header Header { get; set; }
        public NewSupplyBody Body { get; set; }
    }

    public class NewSupplySuministroDomiciliario
    {
        public string Direccion { get; set; }
        public string Numero { get; set; }
        public string Plan { get; set; }
        public string Departamento { get; set; }
        public string CalleOrigen { get; set; }
        public string CalleFin { get; set; }
        public string Provincia { get; set; }
        public string Partido { get; set; }
        public string Ciudad { get; set; }
        public string CodigoPostal { get; set; }
        public string PartidaMunicipal { get; set; }
    }
}
