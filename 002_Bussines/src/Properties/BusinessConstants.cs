/*
 * Holds the fixed values the business facades put into requests: country, district, origins,
 * channels, company code, the service keys passed to PrepareHeader, and lookup tables. Most are
 * compile-time constants. The dictionaries, the CultureInfo and the internal static strings are
 * ordinary static fields, set when the class is first used. EvvanixID is the one method. It reads
 * the evvanixId of the first stored AccountInfo from DataManager's Realm instance on each call, so
 * every body built with it gets the account stored at that moment. ERROR_MINIMAL_PARAMS is the
 * message the facades return when ValidateCountryParams stops a call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.functions;
using Data.models.Response.User.Retrieve;

namespace Bussines.Properties
{
    public class BusinessConstants
    {
        //Parametriaciones de inicializacion de parametros minimos.

        public static Dictionary<string, string> COUNTRIES = new Dictionary<string, string>()
        {
            {"BR","Brasil" }
        };

        /// <summary>
        /// Maps the "AMP" key to its list of system codes. "AMP" also appears in
        /// ORIGIN_SYSTEM["BR"].
        /// </summary>
        public static Dictionary<string, List<string>> SYSTEM_CODES = new Dictionary<string, List<string>>()
        {
            {"AMP",new List<string>() { "SFDC", "AMPSYN", "FICARIO", "RIOSAPSYN", "RIOSYN"} }
        };

        /// <summary>
        /// Origin systems per country code. "BR" matches COUNTRY and is the only key in COUNTRIES.
        /// </summary>
        public static Dictionary<string, List<string>> ORIGIN_SYSTEM = new Dictionary<string, List<string>>()
        {
            {"BR",new List<string>() { "AMP", "COE", "GELG"} }
        };

        #region COUNTRY_CODES 

        /// <summary>
        /// COUNTRY is written into automatic debit bodies. DISTRICT is passed to the delegate by
        /// CaseBusinessFacade.GetRequests.
        /// </summary>
        public const string COUNTRY = "BR";
        public const string DISTRICT = "RIO";

        #region Language Settings 
        public const string LANGUAGE = "pR";
        #endregion

        #region Originator Settings

        /// <summary>
        /// ORIGIN_APP is the origin string that setRequest and GetRequests give to PrepareHeader.
        /// CaseBusinessFacade passes OriginType.OH and OriginType.BR rather than ORIGIN_OH or
        /// ORIGIN_BR.
        /// </summary>
        public const string ORIGIN = "ONEHUB";
        public const string ORIGIN_APP = "APP";
        public const string ORIGIN_OH = "OH";
        public const string ORIGIN_BR = "BR";
        /// <summary>
        /// CHANNEL and CASE_UPDATE_CHANNEL hold the same value. CHANNEL_APP is the one written into
        /// automatic debit bodies as Canal.
        /// </summary>
        public const string CHANNEL = "CAN002";
        public const string CHANNEL_APP = "IMOBI";
        #endregion

        #region CLIENTE SETTINGS

        public const string CLIENT_TYPE = "Persona";
        /// <summary>
        /// Company code sent in request bodies.
        /// </summary>
        public const string CODE_COMPANY = "2005";

        #endregion

        #endregion
        public const string EMPTY = "";
        public const string PUBLIC = "PUBL";

        /// <summary>
        /// Maps payment document type codes to their display labels. A code that is not listed has
        /// no entry, so an indexer lookup with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> PAYMENT_METHOD_DOCUMENT_TYPES = new Dictionary<string, string>()
        {
            { "FA", "Factura" },
            { "AD", "Ajuste Débito" },
            { "AC", "Ajuste Crédito" },
            { "AB", "Comprobante de Pago" },
            { "RC", "Comprobante" },
            { "PC", "Cuota Inicial" },
            { "ACC", "Adelanto de Cuotas de Convenio" },
            { "FR", "Factura Resumen" },
        };

        /// <summary>
        /// Holds the same string as HISTORICAL_PAYMENT_RANGE_TYPE[0].
        /// </summary>
        public const string HISTORICAL_PAYMENT_RANGE = "CONSUM";

        #region TIPO_RANGO_PAGOS

        /// <summary>
        /// Keys run from 0 to 2; no other int is a key.
        /// </summary>
        public static Dictionary<int, string> HISTORICAL_PAYMENT_RANGE_TYPE = new Dictionary<int, string>()
        {
          {0, "CONSUM" },
          {1, "SEGVIA" },
          {2, "PAGONLINE" },
        };

        #endregion

        #region SERVICE_CHANNEL

        /// <summary>
        /// Uses the same 0 to 2 key range as the payment range types.
        /// </summary>
        public static Dictionary<int, string> SERVICE_CHANNEL = new Dictionary<int, string>()
        {
          {0, "CA002" },
          {1, "WEB" },
          {2, "APL" },
        };
        #endregion

        #region ORIGIN
        public const string ORIGIN_RIO = "RIOIVR";
        #endregion
        #region USERS

        #region USER_KEYS

        /// <summary>
        /// User operation keys. USER_SET_IMMOBILE holds "setProperty", so its constant name and its
        /// value differ.
        /// </summary>
        public const string USER_CHECK_CREDENTIAL = "checkCredential";
        public const string USER_GET_PROFILE = "getProfile";
        public const string USER_GET_USER_CONTRACT_INFO = "getUserContractInfo";
        public const string USER_CREATE_NEW_ACCOUNT = "createNewAccount";
        public const string USER_ADD_ADDRESS = "addAddress";
        public const string USER_CREATE_NEW_SOCIAL_ACCOUNT = "createNewSocialAccount";
        public const string USER_ACTIVATE_ACCOUNT = "activateAccount";
        public const string USER_SET_PROFILE = "setProfile";
        public const string USER_RECOVER_PASSWORD = "recoverPassword";
        public const string USER_CHANGE_EMAIL = "changeEmail";
        public const string USER_SET_PASSWORD = "setPassword";
        public const string USER_SET_CONSENTS = "setConsents";
        public const string USER_SET_ADDRESS = "setAddress";
        public const string USER_CHECK_CLIENT_NUMBER = "checkClientNumber";
        public const string USER_SEND_MAIL = "sendMail";
        public const string USER_CHANGE_PASSWORD = "changePassword";
        public const string USER_SEND_CONFIRMATION_MAIL = "sendConfirmationMail";
        public const string USER_MODIFY_MAIL = "modifyMail";
        public const string USER_GET_CONTACT = "getContact";
        public const string USER_SET_CONTACT = "setContact";
        public const string USER_SET_IMMOBILE = "setProperty";
        public const string USER_SET_DATA_CONFIRMATION = "setDataConfirmation";
        public const string USER_SET_CONSENT_TERM = "setConsentTerm";
        public const string USER_REPORT_GENERATION = "reportGeneration";
        public const string USER_SET_CONTRACT = "setContract";
        public const string USER_GET_CONTRACT = "getContract";


        #endregion

        #endregion

        #region INVOICES

        #region INVOICES_KEYS

        /// <summary>
        /// INVOICE_DELETE_UNSUBSCRIBE_DIGITAL_INVOICE and its BR variant differ only in the case of
        /// one letter, so they are two distinct key strings.
        /// </summary>
        public const string INVOICE_CREATE_SUBSCRIBE_DIGITAL_INVOICE = "subscribeDigitalInvoice";
        public const string INVOICE_DELETE_UNSUBSCRIBE_DIGITAL_INVOICE = "unSubscribeDigitalInvoice";
        public const string INVOICE_DELETE_UNSUBSCRIBE_DIGITAL_INVOICEBR = "unsubscribeDigitalInvoice";
        public const string INVOICE_RETRIVE_GET_DIGITAL_INVOICE_STATUS = "getDigitalInvoicesStatus";
        public const string INVOICE_RETRIVE_GET_HISTORICAL_INVOICE = "getHistoricalInvoices";
        public const string INVOICE_RETRIVE_GET_INVOICE_EXPIRY_DATE = "getInvoiceExpiryDate";
        public const string INVOICE_RETRIVE_GET_INVOICE_DETAIL = "getDigitalInvoiceDetail";
        public const string INVOICE_RETRIVE_GET_BILL = "getBill";
        public const string INVOICE_UPDATE_SET_INVOICE_EXPIRY_DATE = "setInvoiceExpiryDate";
        public const string INVOICE_UPDATE_DIGITAL_INVOICE = "updateDigitalInvoice";

        public const string INVOICE_RETRIVE_GET_BARCODE_GROUP = "getBarcodeGroup";
        public const string INVOICE_RETRIVE_GET_BOLETA = "getBoleta";

        #endregion

        #endregion

        #region SUPPLIES

        #region SUPPLY_KEYS

        public const string SUPPLY_RETRIEVE_SUPPLYDETAIL = "getSupplyDetail";
        public const string SUPPLY_RETRIEVE_GET_SUPPLY = "getSupplies";
        public const string SUPPLY_CREATE_ADD_SUPPLY = "addSupply";
        public const string SUPPLY_DELETE_REMOVE_SUPPLY = "removeSupply";
        /// <summary>
        /// Returns the evvanixId of the first AccountInfo in the Realm. It returns an empty string
        /// when there is no record, when the id is null or empty, or when the read throws. It never
        /// returns null, so callers put its result straight into bodies. It queries the Realm on
        /// every call with no sort applied, so "first" is whatever the Realm yields first.
        /// </summary>
        public static string EvvanixID()
        {
            var evvanixId = string.Empty;
            try
            {
                // Any exception from this query is caught below and turns into an empty id.
                var accInfo = DataManager.RealmInstance.All<AccountInfo>().AsQueryable().FirstOrDefault();
                if (accInfo != null)
                {
                    if (!string.IsNullOrEmpty(accInfo.evvanixId))
                    {
                        evvanixId = accInfo.evvanixId;
                    }
                    else
                    {
                        evvanixId = string.Empty;
                    }
                }

            }
            catch (Exception)
            {
                evvanixId = string.Empty;
            }

            return evvanixId;
        }
        public const string SUPPLY_RETRIEVE_SUPPLYINFO = "getSupplyInfo";
        public const string SUPPLY_RETRIEVE_GENERALDATA = "getSupplyGeneralData";
        public const string SUPPLY_UPDATE_CHANGESUPPLYOWNER = "changeSupplyOwner";
        #endregion

        #endregion

        #region CONSUMPTION

        #region CONSUMPTION_KEYS

        public const string CONSUMPTION_RETRIVE_HISTORIAL_CONSUMPTION = "getHistoricalConsumptions";

        #endregion

        #endregion

        #region CASE

        #region CASE_KEYS

        #region Create Keys
        /// <summary>
        /// Case keys passed to PrepareHeader by CaseBusinessFacade. newCase is for Pix cases;
        /// newRequest is for new, reconnection, street lighting and automatic debit requests;
        /// newRequestEmergencies is for emergencies.
        /// </summary>
        public const string CASE_CREATE_NEW_CASE_REQUESTS = "newCase";
        public const string CASE_CREATE_REQUESTS = "newRequest";
        public const string CASE_CREATE_REQUESTS_EMERGENCIES = "newRequestEmergencies";

        #endregion

        #region Retrieve keys

        /// <summary>
        /// Shared by GetRequests and GetRequestsBR_RIO.
        /// </summary>
        public const string CASE_GET_REQUESTS = "getRequests";
        #endregion

        #region Updatek keys
        public const string CASE_UPDATE_REQUESTS = "updateRequest";
        /// <summary>
        /// CASE_METER_READING serves both meter reading methods, and setProtocolo below is the key
        /// for setRequest.
        /// </summary>
        public const string CASE_METER_READING = "newMeterReading";

        public const string CASE_UPDATE_SET_REQUESTS = "setProtocolo";
        #endregion

        #region CASE DETAIL KEYS
        public const string CASE_UPDATE_CHANNEL = "CAN002";
        #endregion

        #region CASE DETAIL KEYS
        /// <summary>
        /// The key GetConsultaCaso puts into its header.
        /// </summary>
        public const string CASE_SEARCH_REQUEST = "getConsultaCaso";
        #endregion

        #region EMERGENCIES KEYS
        public const string CASE_SEARCH_EMERGENCIES = "getEmergencies";
        #endregion

        #endregion

        #endregion

        #region HISTORICAL KEYS

        #region HISTORICAL_KEYS
        public const string HISTORICAL_PAYMENTS = "getHistoricalPayments";

        public const string PAYMENT_RECEIPT = "getPaymentReceipt";

        public const string PAYMENT_POINTS = "getPaymentPoints";

        public const string PAYMENT_PROFILE = "getPaymentProfile";

        /// <summary>
        /// DEBTS_PARCEL_OPTIONS and AGREEMENT_RETRIEVE hold the same key string.
        /// </summary>
        public const string DEBTS_PARCEL_OPTIONS = "getDebtsParcelOptions";
        public const string SET_PARCEL_OPTIONS = "setDebtsParcelOption";

        /// <summary>
        /// Unlike the constants, this and SEARCH_TYPE are internal static fields, so code in the
        /// same assembly can reassign them.
        /// </summary>
        internal static string DEBTS_OFFICE_CODE = "8888";
        #endregion
        #endregion

        #region NOTIFICATIONS
        #region NOTIFICATION_KEYS
        public const string NOTIFICATIONS = "getNotifications";
        public const string NOTIFICATIONS_UPDATED = "updateNotifications";
        #endregion
        #endregion

        #region PARCEL
        #region PARCEL_KEYS
        public const string AGREEMENT_RETRIEVE = "getDebtsParcelOptions";
        #endregion
        #endregion

        #region EXTERNAL SEARCH

        internal static string SEARCH_TYPE = "nro_suministro";

        #endregion

        #region CLIENT

        #region Variables
        public const string CLIENT_GET_PROFILE = "getClientProfile";
        public const string CLIENT_GET = "getClient";
        public const string CLIENT_SEND_CODE = "sendOtp";
        public const string CLIENT_CHECK_CODE = "checkOtp";
        public const string CLIENT_GET_MUNICIPALITIES = "getMunicipalities";
        /// <summary>
        /// A fixed en-US culture, so values formatted or parsed with it do not follow the device's
        /// regional settings.
        /// </summary>
        public static CultureInfo ENUS = new CultureInfo("en-US");
        #endregion
        #endregion

        /// <summary>
        /// Used as the message of a failed ServiceResponse whenever a facade's
        /// ValidateCountryParams check returns true.
        /// </summary>
        internal static string ERROR_MINIMAL_PARAMS = "Recuerda parametrizar la app - Lenguaje - Sistema de origen - País.";
    }
}
