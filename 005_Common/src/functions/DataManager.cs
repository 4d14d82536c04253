/*
 * Holds app-wide state in static members so that screens and services can share it, and lazily
 * opens the local Realm database. Branch and location data, user identity, session and account
 * records, supplies, payments, invoices, cached screen data, consent data and UI navigation flags
 * all live here, and every reader and writer sees the same values. Nothing is reset automatically,
 * so a value stays until code assigns it again. The Realm getter opens the database once and keeps
 * the instance for later calls. It first tries a versioned configuration, then a delete-and-retry,
 * and falls back to Realm's default instance if both fail.
 */
using Data.models.Home;
using Data.models.Logger;
using Data.models.Request.Case.Create;
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Response.Address;
using Data.models.Response.Case.Create;
using Data.models.Response.Debt.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Maps;
using Data.models.Response.Payment.Retrieve;
using Data.models.Response.Payment_method.Retrieve;
using Data.models.Response.Supply.Retrive;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Response.User.Update;
using Data.models.Security;
using Data.models.Session;
using Data.models.SmartMeter;
using Data.services.Result;
using Realms;
using System;
using System.Collections.Generic;
using System.Resources;
using static Data.models.SmartMeter.SmartMeterData;

namespace Common.functions
{
    /// <summary>
    /// Has no instance state, since every member is static, so creating an instance gives no
    /// separate copy of any of this data.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Reference-typed properties with no initializer, like this list and the selected branch,
        /// start as null until some code assigns them, so readers must cope with null.
        /// </summary>
        public static List<Sucursal> BranchOffices { get; set; }
        public static Sucursal SelectedBranch { get; set; }
        /// <summary>
        /// Coordinates are held as strings, not numbers, so any arithmetic needs parsing first.
        /// </summary>
        public static string CurrentLatitude { get; set; }
        public static string CurrentLongitude { get; set; }
        public static string Email { get; set; }
        public static string DocumentNumber { get; set; }
        public static string DocumentType { get; set; }
        public static string NumberCase { get; set; }
        public static Dictionary<int, List<string>> DataGraphic { get; set; }
        public static string Password { get; set; }
        /// <summary>
        /// These are plain public fields rather than properties, but they behave the same way as
        /// shared static storage.
        /// </summary>
        public static string PublicSuministro;
        public static string PublicDireccion;
        public static string PublicComuna;
        public static string FromActivityNameToListSupply;
        public static bool fingerPrintOnRegister;
        /// <summary>
        /// Like the other response objects stored here, this keeps the last response assigned until
        /// something replaces it.
        /// </summary>
        public static RecoverPasswordResponse DataObjetRecoverPasswordResponse { get; set; }
        public static UserSession UserSessionObject { get; set; }
        public static GetProfileBody UserProfile { get; set; }
        public static ListaSuministro SupplyPrincipal { get; set; }
        public static ListaSuministro SupplyFormContact { get; set; }
        public static ListaSuministro DeleteSupply { get; set; }
        public static SupplyDetailBody SupplyDetail { get; set; }
        public static string NumeroSuministroSelected { get; set; }

        public static SelectedChannel SelectedChannel { get; set; }

        public static bool ShowPaymentAlert { get; set; }

        public static List<Url> ListUrlPad { get; set; }

        public static GetPaymentMethodsResponse GetPaymentMethodsResponse { get; set; }

        public static NewRequestResponse ResponseCase { get; set; }

        public static NewRequestEmergenciesResponse EmergenciesResponseCase { get; set; }

        /// <summary>
        /// The bool and int flags from here on start at the values shown, which apply once per
        /// process, and hold whatever the last writer set afterwards.
        /// </summary>
        public static bool FromTermsAndCondition = false;

        public static bool StatusCheckTermsAndCondition = false;

        public static bool StatusCheckOthersPurposes = false;

        public static bool FromUserManagement = false;

        /// <summary>
        /// Payments are kept in three separate lists, one for each of the three year slots named,
        /// and each list is null until assigned.
        /// </summary>
        public static List<GetHistoricalPaymentsListaPagos> CurrentYearListPayments { get; set; }
        public static List<GetHistoricalPaymentsListaPagos> YearAgoPayments { get; set; }
        public static List<GetHistoricalPaymentsListaPagos> TwoYearsAgoPayments { get; set; }

        /// <summary>
        /// The invoice lists mirror the three payment lists above, with the same null start.
        /// </summary>
        public static List<GetHistoricalInvoicesListaFactura> CurrentYearListInvoices { get; set; }
        public static List<GetHistoricalInvoicesListaFactura> YearAgoInvoices { get; set; }
        public static List<GetHistoricalInvoicesListaFactura> TwoYearsAgoInvoices { get; set; }

        /// <summary>
        /// Starts at 0, and any other meaning of its values is set by the code that writes it.
        /// </summary>
        public static int HomeError = 0;

        public static int ErrorHomeSupply = 0;

        public static bool SelectedRowSupply = false;

        public static bool IsSelectedSupplySM = false;

        public static int PaymentStatus = 0;

        public static int FormContactStatus = 0;

        /// <summary>
        /// Unlike most flags here, this one starts true.
        /// </summary>
        public static bool ShowMessageLGPD = true;

        public static bool IsViewPay = false;

        public static bool IsViewFormContactMessage = false;

        public static bool ReloadViewResumen = false;

        public static bool SelectedIndexTabBar = false;

        public static bool FromListSupply = true;

        public static bool SelectedDeleteRowList = false;

        public static bool WithoutSupply = false;

        public static bool IsCreatedOrUpdated = false;

        /// <summary>
        /// The type is written with its full namespace, so this property holds the DireccionXY from
        /// Data.models.Request.Case.Create.
        /// </summary>
        public static Data.models.Request.Case.Create.DireccionXY requestDirectionXY { get; set; }

        public static Resultado directionSelected { get; set; }

        public static string streetLightingCaseCode { get; set; }

        public static NewRequestResponse ResponseCaseEmergencyBlackout { get; set; }

        public static string EmergencyBlackoutNumberCase { get; set; }

        public static bool isActiveChatBot = false;

        public static bool isGetClienInfo = false;

        public static bool isMailGetClienInfo = false;

        public static bool isPhoneGetClienInfo = false;

        public static bool isEmailClientInfo = false;

        public static bool isPhoneClientInfo = false;

        public static bool BackWebViewHistoricalInvoices = false;

        public static bool PressButtonReCallServicesGeneral = false;

        public static bool isErrorPreviousPayment = false;

        public static bool NewRootView = false;

        public static int TypeViewHelp = 0;

        public static int EmergencyBlackoutFormStatus = 0;

        public static bool IsViewEmergencyBlackoutFormMessage = false;

        public static string EncryptionKeyUat = "";

        public static string AdobeSelfReading = "";
        public static string AdobeSelfReadingType = "";
        public static string AdobeSelfReadingTypeAnd = "";

        public static bool ShowModalDebtsFeeResume = true;

        public static string responseConvenio = "";

        public static bool ConvenioTermYCond = false;

        public static bool ConvenioPage = false;

        public static SupplyDetailBody PublicPaySupplyDetail { get; set; }

        public static string PublicPayEmail { get; set; }

        public static List<Deuda> PublicPayDebts { get; set; }

        public static int CodResultMeterReading { get; set; }

        /// <summary>
        /// The explicit null matches the default, so this property behaves like the uninitialized
        /// ones.
        /// </summary>
        public static string UserConsents { get; set; } = null;

        public static string ConsentTitle { get; set; }

        public static string ConsentDescription { get; set; }

        public static string ConsentID { get; set; }

        public static string VerificationID { get; set; }

        public static string Phone { get; set; }

        public static string SuministroConvenios = "";

        public static string PiePagarConvenios = "";
        public static bool PagoDesdeConvenios = false;

        public static bool isAppAvailable = false;

        public static NewAccountBodyUniqueId CreateAccountBody { get; set; }

        public static NewAccountBody CreateAccountBodySF { get; set; }

        /// <summary>
        /// Starts as an empty, non-null list, so callers can add to it without a null check, unlike
        /// the other lists here.
        /// </summary>
        public static List<Account> MergeAccounts = new List<Account>();

        /// <summary>
        /// Also starts as an empty, non-null list, separate from MergeAccounts.
        /// </summary>
        public static List<Account> ReverseMergeAccounts = new List<Account>();

        public static GetUserAccountsResponse UserAccounts { get; set; }

        public static GetUserKeyIdAccountsResponse UserKeyIdAccounts { get; set; }

        public static string MigrationToken { get; set; }

        public static GetLegacyUserData UserDataMigration { get; set; }

        public static MigrationAccountBody MigrationAccountBody { get; set; }

        public static LoginBody LoginData { get; set; }

        public static string EvvanixId { get; set; }

        /// <summary>
        /// This field and the Mensaje_RemoteConfig property below differ only in case but are
        /// separate storage, so writing one leaves the other unchanged.
        /// </summary>
        public static string mensaje_RemoteConfig = "";

        public static string Mensaje_RemoteConfig { get; set; }

        public static Account UniqueIDAccount { get; set; }

        public static bool IsMigratrionProcess { get; set; }

        /// <summary>
        /// KeyValuePair is a struct, so this property is never null: unset, it holds a pair whose
        /// Key and Value are both null.
        /// </summary>
        public static KeyValuePair<string, string> resetID { get; set; }

        public static Dictionary<string, string> usernames { get; set; }

        public static KeyValuePair<string, string> resetUsername { get; set; }

        public static string NewUsername { get; set; }

        public static bool AfterResetFlow { get; set; }

        public static AccountInfo AccountInfo { get; set; }

        public static AccountInfoResponse AccountInfoResponse { get; set; }

        public static int ChangeUsernameStep { get; set; }

        public static int ManageSocialAccountsStep { get; set; }

        public static DataSession SessionData { get; set; }

        public static int AddPersonalIdStep { get; set; }

        /// <summary>
        /// LoginSilence and LoginSilent are independent flags with opposite starting values, and
        /// setting one does not affect the other.
        /// </summary>
        public static bool LoginSilence = true;

        public static bool LoginSilent = false;

        public static bool Enable_LT { get; set; }

        public static bool Enable_P { get; set; }

        public static ReverseMergeResponse reverseResponse { get; set; }

        /// <summary>
        /// Has the same type as UserSessionObject but is separate storage, so assigning one does
        /// not update the other.
        /// </summary>
        public static UserSession UserSession { get; set; }

        public static bool IsFromDifferentCountry { get; set; }

        public static List<SocialAccount> UserSocialAccounts { get; set; }

        public static SocialAccount DeleteAccount { get; set; }

        public static KeyValuePair<string, string> DeleteSocialAccounts { get; set; }

        public static bool SocialLogin { get; set; }

        public static string socialProvider { get; set; }

        public static string PwdRefreshToken { get; set; }

        public static string UserRefreshToken { get; set; }

        public static string EvvanixIDCompletionConsent { get; set; }

        public static SmartMeterData smartMeterData { get; set; }

        public static List<ErrorMessage> ErrorMessage { get; set; }

        /// <summary>
        /// PreferredcactType and PreferredContactType below are distinct properties, and only the
        /// latter starts non-null.
        /// </summary>
        public static string PreferredcactType { get; set; }

        public static string idKeyPDF { get; set; }
        public static string UrlPDF { get; set; }
        public static GetDebtsByServiceListModel InvoceReceipt { get; set; }

        public static string PreferredContactType { get; set; } = "";

        public static bool FirstTimeResume = true;

        public static bool IsEmailOnRegister { get; set; }

        public static int RegistrationType { get; set; }

        public static bool LoadResume = false;

        public static bool LoadSupply = false;

        /// <summary>
        /// Each Refresh timestamp starts at DateTime.MinValue, earlier than any real time, so it
        /// reads as not yet set until assigned.
        /// </summary>
        public static DateTime RefreshResume = DateTime.MinValue;

        public static DateTime RefreshHistoricalPayment = DateTime.MinValue;

        public static DateTime RefreshHistoricalConsumption = DateTime.MinValue;

        public static DateTime RefreshHistoricalInvoice = DateTime.MinValue;

        /// <summary>
        /// Resume, consumption and invoice caches are kept in two parallel sets, one for each
        /// suffix, and each set is filled and read on its own.
        /// </summary>
        public static SupplyGeneralDataBodyBR_RIO CacheResume_RIO { get; set; }

        public static HistoricalConsumptionsBR_RIO CacheConsumption_RIO { get; set; }

        public static IList<HistoricalInvoices> CacheHistoricalInvoice_RIO { get; set; }

        public static SupplyGeneralDataBodyBR_TORNERO CacheResume_TORNERO { get; set; }

        public static HistoricalConsumptionsBR_TORNERO CacheConsumption_TORNERO { get; set; }

        public static IList<HistoricalInvoices> CacheHistoricalInvoice_TORNERO { get; set; }

        public static GetContractResponse ContractResponse { get; set; }
        public static GetContactResponse ContactResponse { get; set; }
        public static GetPaymentProfileResponse PaymentProfileResponse { get; set; }

        public static Data.models.Response.ClientInfo.ResponseBodyClientInfo ClientInfoResponse { get; set; }

        public static string CCgetClienInfo { get; set; }

        public static string CCNumbergetClienInfo { get; set; }

        public static string PhonegeClienInfo { get; set; }

        public static string MailgeClienInfo { get; set; }

        public static bool IsPhoneLogin { get; set; }

        public static string ProcessEngagement { get; set; } = "";

        public static ServiceResponse ParalelServiceInit { get; set; }

        /// <summary>
        /// Pinning keys, the domain list and the last exception message are stored together here
        /// for whatever code performs the pinning checks.
        /// </summary>
        public static SSLPinningKeys SSLValues { get; set; }

        public static List<SSLPinningKeys.DomainList> DomainList { get; set; }

        public static string SSLExceptionMessage { get; set; }

        public static string ConvenioCodigoCampana { get; set; } = "";

        public static string ConvenioDeudaCL { get; set; } = "";

        public static string ConvenioDeudaValorMinCL { get; set; } = "";

        public static string ConvenioTasaInteresCL { get; set; } = "";

        public static bool centerLocationPE = true;

        /// <summary>
        /// Opens the database on first read and returns the same cached instance on later reads.
        /// </summary>
        public static Realm RealmInstance
        {
            get
            {
                // Only a null field triggers opening, so once an instance is stored, the
                // configured and fallback paths are not run again.
                if (realm == null)
                {
                    try
                    {
                        // GetInstanceWithConfiguration can still throw after its own retry, and
                        // that case lands in the catch below.
                        realm = GetInstanceWithConfiguration();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        // Falls back to Realm's default configuration, not the versioned one, so
                        // this instance may point at a different database than the configured path
                        // would.
                        realm = Realm.GetInstance();
                    }
                }
                return realm;
            }
        }

        /// <summary>
        /// Like the other unset properties, this stays null until assigned.
        /// </summary>
        public static SimulacionAlternativa ListaSimulacionAlternativasInit { get; set; }


        /// <summary>
        /// Backing field for RealmInstance, shared by all callers and only written by the getter.
        /// </summary>
        private static Realm realm;

        /// <summary>
        /// Tries to open the versioned database, and on failure deletes the database file and opens
        /// it again once.
        /// </summary>
        private static Realm GetInstanceWithConfiguration()
        {
            // With ShouldDeleteIfMigrationNeeded, Realm deletes a stored file whose schema does
            // not match version 11 instead of migrating it, so local data is lost on a schema
            // change.
            RealmConfiguration realmConfiguration = new RealmConfiguration()
            {
                SchemaVersion = 11,
                ShouldDeleteIfMigrationNeeded = true
            };

            try
            {
                // Returns at once on success, skipping the delete below.
                return Realm.GetInstance(realmConfiguration);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // Deleting the file removes all locally stored objects, which gives the next open
                // a fresh file.
                Realm.DeleteRealm(realmConfiguration);
            }
            // The retry is not wrapped, so a second failure propagates to RealmInstance, which
            // then uses the default instance.
            return Realm.GetInstance(realmConfiguration);
        }
    }
}
