/*
 * Request models for changing a supply's owner and its invoice address. The owner-change body
 * nests sections such as DatosSolicitante, DatosPropietarioActual, DatosPropietarioNuevo,
 * CargaAutomatica and DatosInstalacion. Many properties carry JsonProperty with
 * NullValueHandling.Ignore, so the same class yields a smaller JSON when those properties are left
 * null. Unannotated properties follow Newtonsoft's defaults, which write nulls.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Data.models.Request.Supply.Update
{
    public class ChangeSupplyOwnerBody
    {
        /// <summary>
        /// Worked example: with only NumeroSuministro and CodigoEmpresa set and default settings,
        /// the output keeps DatosSolicitante, DatosPropietarioActual, DatosPropietarioNuevo, Notas
        /// and DatosComplementarios as null keys. It omits TipoAccion, IdDireccion, Nombre,
        /// Direccion, Deudas, SuscripcionFacturaElectronica, CargaAutomatica, DatosInstalacion and
        /// DocumentoAdjunto.
        /// </summary>
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        [JsonProperty("TipoAccion", NullValueHandling = NullValueHandling.Ignore)]
        public string TipoAccion { get; set; }
        [JsonProperty("IdDireccion", NullValueHandling = NullValueHandling.Ignore)]
        public string IdDireccion { get; set; }
        public ChangeSupplyOwnerDatosSolicitante DatosSolicitante { get; set; }
        [JsonProperty("Nombre", NullValueHandling = NullValueHandling.Ignore)]
        public string Nombre { get; set; }
        [JsonProperty("Direccion", NullValueHandling = NullValueHandling.Ignore)]
        public string Direccion { get; set; }
        [JsonProperty("Deudas", NullValueHandling = NullValueHandling.Ignore)]
        public string Deudas { get; set; }
        public ChangeSupplyOwnerDatosPropietarioActual DatosPropietarioActual { get; set; }
        public ChangeSupplyOwnerDatosPropietarioNuevo DatosPropietarioNuevo { get; set; }
        [JsonProperty("SuscripcionFacturaElectronica", NullValueHandling = NullValueHandling.Ignore)]
        public ChangeSupplyOwnerSuscripcionFacturaElectronica SuscripcionFacturaElectronica { get; set; }
        [JsonProperty("CargaAutomatica", NullValueHandling = NullValueHandling.Ignore)]
        public ChangeSupplyOwnerCargaAutomatica CargaAutomatica { get; set; }
        [JsonProperty("DatosInstalacion", NullValueHandling = NullValueHandling.Ignore)]
        public ChangeSupplyOwnerDatosInstalacion DatosInstalacion { get; set; }
        public string Notas { get; set; }
        [JsonProperty("DocumentoAdjunto", NullValueHandling = NullValueHandling.Ignore)]
        public string DocumentoAdjunto { get; set; }
        public ChangeSupplyOwnerDatosComplementarios DatosComplementarios { get; set; }
    }


    public class ChangeSupplyOwnerCargaAutomatica
    {
        /// <summary>
        /// Suscripcion is a non-nullable Boolean, so once a CargaAutomatica object exists it always
        /// carries true or false. Leaving the whole object null is the only way to omit it.
        /// </summary>
        public Boolean Suscripcion { get; set; }
        public string TitularCuentaBancaria { get; set; }
        public string Banco { get; set; }
        public string TipoCuentaActual { get; set; }
        /// <summary>
        /// Account and card numbers are strings, so leading zeros are kept; nothing here checks
        /// their length or format.
        /// </summary>
        public string NumeroCBU { get; set; }
        public string NumeroTarjetaCredito { get; set; }
    }


    public class ChangeSupplyOwnerDatosComplementarios
    {
        public string LecturaMetro { get; set; }
        public string FechaPropiedadIngresada { get; set; }
        public string FechaVencimientoSuministro { get; set; }
        public string TipoRegistroBajosIngresos { get; set; }
        public string TipoActividad { get; set; }
    }


    public class ChangeSupplyOwnerDatosInstalacion
    {
        public string IntensidadInterruptorTermomagnetico { get; set; }
        public string MarcaInterruptorTermomagnetico { get; set; }
        public string PosteInterruptorTermomagnetico { get; set; }
        public string IntensidadInterruptorDiferencial { get; set; }
        public string MarcaInterruptorDiferencial { get; set; }
        public string PosteInterruptorDiferencial { get; set; }
        public string Material { get; set; }
        /// <summary>
        /// The bool members are non-nullable, so whenever DatosInstalacion is sent,
        /// GradoProteccionPAT and AdaptacionEstructurasAceptacion are present, with the value false
        /// if they were never set.
        /// </summary>
        public bool GradoProteccionPAT { get; set; }
        public string TipoGradoProteccion { get; set; }
        public bool AdaptacionEstructurasAceptacion { get; set; }
        public string CantidadImpuestos { get; set; }
    }


    public class ChangeSupplyOwnerDatosPropietarioNuevo
    {
        public string Nombre { get; set; }
        [JsonProperty("Apellido", NullValueHandling = NullValueHandling.Ignore)]
        public string Apellido { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string TipoPropietario { get; set; }
        /// <summary>
        /// EstadoImpuestos and EstadoImpuesto are two separate keys, and each is dropped when null.
        /// Setting one leaves the other null, so only the one that was set appears in the JSON.
        /// </summary>
        [JsonProperty("EstadoImpuestos", NullValueHandling = NullValueHandling.Ignore)]
        public string EstadoImpuestos { get; set; }
        [JsonProperty("EstadoImpuesto", NullValueHandling = NullValueHandling.Ignore)]
        public string EstadoImpuesto { get; set; }
        [JsonProperty("Tarifa", NullValueHandling = NullValueHandling.Ignore)]
        public string Tarifa { get; set; }
        /// <summary>
        /// FechaNacimiento and the other date fields are strings, so no date format is enforced.
        /// </summary>
        public string FechaNacimiento { get; set; }
        public string NombreMadre { get; set; }
        public string EstadoCivil { get; set; }
        public string Email { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string TelefonoSecundario { get; set; }
        public string FrenteDocumentoIdentidad { get; set; }
        public string DorsoDocumentoIdentidad { get; set; }
        public string NombreRepresentanteLegal { get; set; }
        public string DocumentoRepresentanteLegal { get; set; }
        public string ArchivoProxy { get; set; }
        /// <summary>
        /// A null ListaDocumento is omitted, but an empty list is not null and is sent as [].
        /// </summary>
        [JsonProperty("ListaDocumento", NullValueHandling = NullValueHandling.Ignore)]
        public List<ChangeSupplyOwnerListaDocumento> ListaDocumento { get; set; }
    }


    public class ChangeSupplyOwnerListaDocumento
    {
        /// <summary>
        /// Each listed document holds a type, a description and the attachment itself, all as
        /// strings.
        /// </summary>
        public string Tipo { get; set; }
        public string Descripcion { get; set; }
        public string Adjunto { get; set; }
    }

    public class ChangeSupplyOwnerRequest
    {
        public Header Header { get; set; }
        public ChangeSupplyOwnerBody Body { get; set; }
    }

    public class SupplyInvoiceAddressBody
    {
        public string NumeroSuministro { get; set; }
        /// <summary>
        /// Unlike ChangeSupplyOwnerBody, TipoAccion and IdDireccion here carry no null-ignore
        /// attribute, so with default settings a null value is written as null instead of being
        /// dropped.
        /// </summary>
        public string TipoAccion { get; set; }
        public string IdDireccion { get; set; }
    }

    public class SupplyInvoiceAddressRequest
    {
        public Header Header { get; set; }
        public SupplyInvoiceAddressBody Body { get; set; }
    }
}
