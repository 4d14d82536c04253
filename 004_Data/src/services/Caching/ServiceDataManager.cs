using System;
using System.Collections.Generic;

using Data.services.Properties;
using Data.services.Delegate;


namespace Data.services.Caching
{
    /// <summary>
    /// Process-wide static caches for tokens and token URLs, shared by all delegates. They are
    /// plain dictionaries with no locking.
    /// </summary>
    public class ServiceDataManager
    {
        public static String AccessTokenURL { get; set; }

        //Cuando se va a acceder a un servicio, disponemos de un diccionario de todos los servicios que hacen
        //uso del token en la consola, para futuras renovaciones.
        public static Dictionary<Type, string> tokensServices = new Dictionary<Type, string>
        {
            { typeof(AddressServiceDelegate), string.Empty },
            { typeof(CaseServiceDelegate), string.Empty },
            { typeof(ClientServiceDelegate), string.Empty },
            { typeof(ConsumptionServiceDelegate), string.Empty },
            { typeof(DebtServiceDelegate), string.Empty },
            { typeof(EmergencyServiceDelegate), string.Empty },
            { typeof(InvoiceServiceDelegate), string.Empty },
            { typeof(OrderServiceDelegate), string.Empty },
            { typeof(PaymentMethodServiceDelegate), string.Empty },
            { typeof(PaymentServiceDelegate), string.Empty },
            { typeof(SupplyServiceDelegate), string.Empty },
            { typeof(UserServiceDelegate), string.Empty },
            { typeof(NotificationsServicesDelegate), string.Empty },
            { typeof(AgreementServiceDelegate), string.Empty },
            { typeof(EmailServicesDelegate), string.Empty },
            { typeof(SelfReadingServiceDelegate), string.Empty },
            { typeof(UniqueServiceDelegate), string.Empty },
            { typeof(RegistrationFastServiceDelegate), string.Empty },
            { typeof(GetClientInfoDelegate), string.Empty },
            { typeof(DocumentServiceDelegate), string.Empty }
        };

        //Cuando se va a acceder a un servicio, disponemos de un diccionario de todos los servicios que hacen
        //uso del token en la consola, para futuras renovaciones.            
        public static Dictionary<Type, string> tokensServicesUID = new Dictionary<Type, string>
        {
            { typeof(RegisterAccountServiceDelegate), string.Empty },
            { typeof(RegisterConsentServiceDelegate), string.Empty },
            { typeof(RegisterOTPServiceDelegate), string.Empty },
            { typeof(MigrationAccountServiceDelegate), string.Empty },
            { typeof(MigrationAccountEvvanixIdServiceDelegate), string.Empty },
            { typeof(MigrationLegacyServiceDelegate), string.Empty },
            { typeof(ProfileServiceDelegate), string.Empty },
            { typeof(ProvisioningResetServiceDelegate), string.Empty },
            { typeof(ProvisioningChangeServiceDelegate), string.Empty },
            { typeof(ChangeStatusServiceDelegate), string.Empty },
        };

        //Diccionario inicial de los servicios que hacen uso del accesstoken UAT para paso a futuro
        public static Dictionary<string, string> AccessTokenUATURLs = new Dictionary<string, string>
        {
            { "registration", ServicesConstants.BACKEND_URL + "/api/registration/oauth2" },
            { "migration", ServicesConstants.BACKEND_URL + "/api/migration/oauth2" },
            { "provisioning", ServicesConstants.BACKEND_URL + "/api/provisioning/oauth2" },
            { "profile", ServicesConstants.BACKEND_URL + "/api/profile/oauth2" },
            { "backoffice", ServicesConstants.BACKEND_URL + "/api/backoffice/oauth2" },
            { "social", ServicesConstants.BACKEND_URL + "/api/social/oauth2" },
            { "changeStatus", ServicesConstants.BACKEND_URL + "/api/backoffice/oauth2" },
        };

        //Diccionario inicial de los servicios que hacen uso del accesstoken PROD para paso a futuro
        public static Dictionary<string, string> AccessTokenURLs = new Dictionary<string, string>
        {
            { "registration", ServicesConstants.BACKEND_URL + "/api/registration/oauth2" },
            { "migration", ServicesConstants.BACKEND_URL + "/api/migration/oauth2" },
            { "provisioning", ServicesConstants.BACKEND_URL + "/api/provisioning/oauth2" },
            { "profile", ServicesConstants.BACKEND_URL + "/api/profile/oauth2" },
            { "backoffice", ServicesConstants.BACKEND_URL + "/api/backoffice/oauth2" },
            { "social", ServicesConstants.BACKEND_URL + "/api/social/oauth2" },
            { "changeStatus", ServicesConstants.BACKEND_URL + "/api/backoffice/oauth2" },
        };

        //Diccionario inicial de los servicios que hacen uso del token en la consola, para futuras renovaciones.            
        public static Dictionary<string, string> tokensServicesUniqueId = new Dictionary<string, string>
        {
            { "registration", string.Empty },
            { "migration", string.Empty },
            { "provisioning", string.Empty },
            { "profile", string.Empty },
            { "backoffice", string.Empty },
            { "social", string.Empty },
            { "changeStatus", string.Empty },
        };
    }    
}
