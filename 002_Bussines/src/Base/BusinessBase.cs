using Data.models.Request;
using Bussines.Caching;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Bussines.Properties;
using Data.services.Properties;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;

namespace Bussines.Base
{
    /// <summary>
    /// Clase Singleton para obtener una sola instancia de nuestros lógica de negocio
    /// </summary>
    /// <typeparam name="T">Es la clase de lógica de negocio de la cual se obtiene una única instancia</typeparam>
    public abstract class BusinessBase<T> where T : class
    {
        /// <summary>
        /// Lazy creation makes the single instance thread-safe and delays building it until first
        /// use.
        /// </summary>
        private static readonly Lazy<T> sInstance = new(() => CreateInstanceOfT());
        public static T Instance { get => sInstance.Value; }

        /// <summary>
        /// Every environment setter below copies this flag, so changing it switches all services
        /// together.
        /// </summary>
        private static bool isPROD = true;
        
        public static bool IsProductionEnvironment() => isPROD;

        /// <summary>
        /// The true argument lets Activator use a non-public constructor, so subclasses may hide
        /// theirs.
        /// </summary>
        private static T CreateInstanceOfT() => Activator.CreateInstance(typeof(T), true) as T;


        /// <summary>
        /// Para establecer el país
        /// </summary>
        /// <param name="country">Nombre del country</param>
        public static void SetCountry(string country) => BusinessDataManager.country = country;

        /// <summary>
        /// Para establecer origen del sistema
        /// </summary>
        /// <param name="originSystem">Nombre del origen</param>
        public static void SetOriginSystem(string originSystem) => BusinessDataManager.originSystem = originSystem;

        /// <summary>
        /// Para establecer el lenguaje
        /// </summary>
        /// <param name="language">Nombre del language</param>
        public static void SetLanguage(string language) => BusinessDataManager.language = language;

        /// <summary>
        /// Para establecer el ambiente (Laboratorio [false] - Producción [true])
        /// </summary>
        public static void SetEnvironmentConstants()
        {
            // Exactly indexes 0 to 12 are set; the array must hold at least 13 entries or this
            // throws, and entries added beyond that keep their own value.
            ServicesConstants.SERVICE_URL[0].PRD = isPROD;
            ServicesConstants.SERVICE_URL[1].PRD = isPROD;
            ServicesConstants.SERVICE_URL[2].PRD = isPROD;
            ServicesConstants.SERVICE_URL[3].PRD = isPROD;
            ServicesConstants.SERVICE_URL[4].PRD = isPROD;
            ServicesConstants.SERVICE_URL[5].PRD = isPROD;
            ServicesConstants.SERVICE_URL[6].PRD = isPROD;
            ServicesConstants.SERVICE_URL[7].PRD = isPROD;
            ServicesConstants.SERVICE_URL[8].PRD = isPROD;
            ServicesConstants.SERVICE_URL[9].PRD = isPROD;
            ServicesConstants.SERVICE_URL[10].PRD = isPROD;
            ServicesConstants.SERVICE_URL[11].PRD = isPROD;
            ServicesConstants.SERVICE_URL[12].PRD = isPROD;
        }

        /// <summary>
        /// Para establecer el ambiente (Laboratorio [false] - Producción [true])
        /// </summary>
        public static void SetUniqueIdEnvironmentConstants()
        {
            // Sets the environment and the source channel on each of the first 13 unique-id
            // entries; the same index limit applies.
            ServicesConstants.SERVICE_URL_UID[0].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[0].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[1].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[1].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[2].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[2].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[3].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[3].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[4].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[4].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[5].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[5].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[6].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[6].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[7].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[7].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[8].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[8].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[9].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[9].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[10].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[10].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[11].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[11].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
            ServicesConstants.SERVICE_URL_UID[12].PRD = isPROD;
            ServicesConstants.SERVICE_URL_UID[12].SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA";
        }

        /// <summary>
        /// Validación para saber si la llamada a los servicios es de producción
        /// </summary>
        /// <returns>
        /// True si es de producción
        /// False si está apuntando al ambiente de laboratorio
        /// </returns>
        public static bool IsProductionEnvioment() => ServicesConstants.SERVICE_URL[0].PRD;

        /// <summary>
        /// Preparar la cabecera principal de la petición de servicios
        /// </summary>
        /// <param name="methodName">Nombre de la funcion a llamar del lado del Web Service externo</param>
        /// <param name="position">Posición en la cual se encuentra el objeto que posee los datos necesarios</param>
        /// <param name="dateTime">Fecha y hora referente a la petición</param>
        /// <param name="idPeticion">Id referencial para la funcion a llamar</param>
        /// <returns>Objeto listo para ser enviado al Web Service</returns>
        internal static Header PrepareHeader(string methodName, int position, string dateTime = "", string idPeticion = "")
        {
            // Obtener el CodSistema en base al objeto correspondiente 
            string codeSystem = BusinessConstants.SYSTEM_CODES[BusinessDataManager.originSystem][position];

            // Preparar la cabecera que viaja al Web Service
            Header header = new()
            {
                SistemaOrigen = BusinessDataManager.originSystem,
                FechaHora = dateTime,
                Funcionalidad = methodName,
                IdPeticion = idPeticion,
                CodSistema = codeSystem
            };

            // The code lookup throws when originSystem was never set or is missing from
            // SYSTEM_CODES, or when position is out of range.
            return header;
        }

        /// <summary>
        /// Preparar la cabecera principal de la petición de servicios
        /// </summary>
        /// <param name="methodName">Nombre de la funcion a llamar del lado del Web Service externo</param>
        /// <param name="originSystem">Origen del sistema, ej: WEB / APP</param>
        /// <param name="position">Posición en la cual se encuentra el objeto que posee los datos necesarios</param>
        /// <param name="dateTime">Fecha y hora referente a la petición</param>
        /// <param name="idPeticion">Id referencial para la funcion a llamar</param>
        /// <returns>Objeto listo para ser enviado al Web Service</returns>
        internal static Header PrepareHeader(string methodName, string originSystem, int position = 0, string dateTime = "", string idPeticion = "")
        {
            // Obtener el CodSistema en base al objeto correspondiente 
            string codeSystem = BusinessConstants.SYSTEM_CODES[BusinessDataManager.originSystem][position];

            // Preparar la cabecera que viaja al Web Service
            Header header = new()
            {
                SistemaOrigen = originSystem,
                FechaHora = dateTime,
                Funcionalidad = methodName,
                IdPeticion = idPeticion,
                CodSistema = codeSystem
            };

            return header;
        }

        /// <summary>
        /// Preparar la cabecera con el origen del sistema dado y la posición 0
        /// </summary>
        internal static Header PrepareHeader(string methodName, string originSystem) => PrepareHeader(methodName, originSystem, 0, string.Empty, string.Empty);

        /// <summary>
        /// Preparar la cabecera con el tipo de origen (OH / BR) como origen del sistema
        /// </summary>
        internal static Header PrepareHeader(string methodName, OriginType originType) => PrepareHeader(methodName, originType.ToString());

        /// <summary>
        /// Preparar la cabecera con el origen del sistema dado y el tipo de origen como código de sistema
        /// </summary>
        internal static Header PrepareHeader(string methodName, string originSystem, OriginType originType)
        {
            Header header = PrepareHeader(methodName, originSystem);
            header.CodSistema = originType.ToString();
            return header;
        }

        /// <summary>
        /// Preparar la cabecera principal de la petición de servicios con Realm
        /// </summary>
        /// <param name="methodName">Nombre de la funcion a llamar del lado del Web Service externo</param>
        /// <param name="originSystem">Origen del sistema, ej: WEB / APP</param>
        /// <param name="position">Posición en la cual se encuentra el objeto que posee los datos necesarios</param>
        /// <returns>Objeto listo para ser enviado al Web Service</returns>
        internal static Header PrepareHeader(string methodName, string originSystem, int position = 0)
        {
            // Obtener el CodSistema en base al objeto correspondiente 
            string codeSystem = BusinessConstants.SYSTEM_CODES[BusinessDataManager.originSystem][position];

            // Preparar la cabecera que viaja al Web Service
            Header header = JsonConvert.DeserializeObject<Header>(@"{""SistemaOrigen"": """ + originSystem +
                                    @""",
   ""FechaHora"": """",
    ""Funcionalidad"": """ + methodName +
@""",
    ""IdPeticion"": """",
    ""CodSistema"": """ + codeSystem + @"""}");

            return header;
        }

        /// <summary>
        /// Preparar la cabecera principal de la petición de servicios con Realm
        /// </summary>
        /// <param name="methodName">Nombre de la funcion a llamar del lado del Web Service externo</param>
        /// <param name="position">Posición en la cual se encuentra el objeto que posee los datos necesarios</param>
        /// <returns>Objeto listo para ser enviado al Web Service</returns>
        internal static Header PrepareHeader(string methodName, int position = 0)
        {
            // Obtener el CodSistema en base al objeto correspondiente 
            string codeSystem = BusinessConstants.SYSTEM_CODES[BusinessDataManager.originSystem][position];

            // Preparar la cabecera que viaja al Web Service
            Header header = JsonConvert.DeserializeObject<Header>(@"{""SistemaOrigen"": """ + BusinessDataManager.originSystem +
                                    @""",
   ""FechaHora"": """",
    ""Funcionalidad"": """ + methodName + 
@""",
    ""IdPeticion"": """",
    ""CodSistema"": """ + codeSystem + @"""}");

            return header;
        }
        
        /// <summary>
        /// Returns true when any of country, origin system or language is null or empty, that is,
        /// when the parameters are incomplete.
        /// </summary>
        internal static bool ValidateCountryParams()
        {
            var countryNull = string.IsNullOrEmpty(BusinessDataManager.country);
            var originSystemNull = string.IsNullOrEmpty(BusinessDataManager.originSystem);
            var languageNul = string.IsNullOrEmpty(BusinessDataManager.language);

            var list = new List<bool>()
            {
                countryNull, originSystemNull, languageNul
            };

            return list.Any(x => x);
        }
        /// <summary>
        /// Builds the unique-id account body only for "BR"; any other country returns an empty body
        /// with every field at its default.
        /// </summary>
        public NewAccountBodyUniqueId CreateNewAccountBodyUniqueId(string txtNombre, string txtApellido, string txtEmail, string txtPass, string country)
        {
            NewAccountBodyUniqueId newAccount = new();

            if (country == "BR")
            {
                UserAttributes[] array = new UserAttributes[1]
                {
                    new()
                    {
                        country = country,
                        claims = new Claim[1]
                        {
                            new()
                            {
                                name = "personalId",
                                value = Common.functions.DataManager.DocumentNumber
                            }
                        }
                    }
                };

                // Takes the stored consents JSON and marks every consent as given on the app
                // channel in pt_BR; a null or invalid value throws here.
                Consent[] values = Newtonsoft.Json.JsonConvert.DeserializeObject<RetrieveConsentsResponse>(Common.functions.DataManager.UserConsents).Consents;

                // The consent array has the same length as the source list and is filled in order
                // by num.
                UserConsents[] array2 = new UserConsents[values.Length];
                int num = 0;
                
                foreach (Consent consent in values)
                {
                    array2[num] = new()
                    {
                        id = consent.Id,
                        group = consent.Group,
                        channel = "EVVANIX_RJO_APP_BRA",
                        language = "pt_BR",
                        given = true
                    };
                    num++;
                }

                Metadata metadata = new()
                {
                    language = "pt_BR",
                    processChannel = "EVVANIX_RJO_APP_BRA"
                };

                newAccount = new NewAccountBodyUniqueId
                {
                    email = txtEmail,
                    password = txtPass,
                    firstName = txtNombre,
                    phoneNumber = Common.functions.DataManager.Phone,
                    lastName = txtApellido,
                    countryCode = country,
                    attributes = array,
                    consents = array2,
                    metadata = metadata
                };
            }
           
            return newAccount;
        }

        /// <summary>
        /// Builds the account body with a random 10-character password from a 40-character set
        /// using a cryptographic generator.
        /// </summary>
        public NewAccountBody CreateNewAccountBodySF(string txtNombre, string txtApellido, string txtEmail, string typeDocument, string txtTypeDocument, string txtNumero)
        {
            string claveEncriptada = new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789._,;", 10).
                                      Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]).ToArray());

            NewAccountBody newAccount = new NewAccountBody
            {
                TipoCliente = "PERSONA",
                Username = txtEmail,
                Nombre = txtNombre,
                SegundoNombre = "",
                Email = txtEmail,
                Password = claveEncriptada,
                TipoDocumento = typeDocument == "CPF" ? "001" : "002",
                NumeroDocumento = txtTypeDocument.Replace(".","").Replace("-",""),
                ApellidoPaterno = txtApellido,
                ApellidoMaterno = "",
                TelefonoPrincipal = txtNumero,
                TelefonoSecundario = "",
                Consentimiento = false,
                ConsentimientoMarketing = false,
                ConsentimientoTerceros = false,
                ConsentimientoPerfil = true,
                FlagNotificacionesEmail = false,
                FlagFacturaElectronica = false,
                FlagEmailOlvidado = false,
                Idioma = "PT",
                Origen = "ELVITEC",
                Canal = "CAN002",
                evvanixID = txtTypeDocument,
                PrefijoDDD=""
            };

            return newAccount;
        }
    }
}
