/*
 * Keeps the locally stored login state and the per-supply cached data in a Realm database, and
 * provides string, date, amount and identifier helpers used across the app. Every persistence
 * method reaches the database through the shared DataManager.RealmInstance. It treats UserSession
 * and AccountInfo as single records: it reads the first one with FirstOrDefault, then either
 * updates it inside a write transaction or adds a new one. The session-closing methods chain the
 * stored-record deletions with CleanupDataManager, which resets the in-memory DataManager fields,
 * so both layers are emptied together. The remaining helpers work only on their arguments, apart
 * from console logging, the current time and the current culture that some of them read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Linq;
using Realms;
using Data.models.Response.Supply.Retrive;
using Data.models.Home;
using Data.models.ManageLocalData;
using Data.models.Session;
using Data.models.Response.User.Retrieve;
using Data.models.Response.Client;
using Data.models.Response.Notification;

namespace Common.functions
{
    /// <summary>
    /// All members are static and the class holds no state of its own; anything shared between
    /// calls lives in DataManager or in the Realm database.
    /// </summary>
    public class ValidationUtility
    {
        /// <summary>
        /// Stores the login credentials and the profile into the single UserSession record,
        /// creating that record on first use. txtTypeDocument defaults to an empty string when the
        /// caller omits it.
        /// </summary>
        public static void SaveUserSession(string txtLoginUser, string txtLoginPassword, Data.models.Response.User.Retrieve.GetProfileBody getProfileBody, string txtTypeDocument = "")
        {
            // A null profile is replaced by an empty one, so the field normalisation below and the
            // later assignment to userData still have an object to work on.
            if (getProfileBody == null)
            {
                getProfileBody = new Data.models.Response.User.Retrieve.GetProfileBody();
            }
            // Each listed string field is turned from null into an empty string one by one, so
            // readers of the saved profile can treat these fields as non-null; fields not listed
            // keep whatever value the profile had.
            getProfileBody.Nombre = getProfileBody.Nombre ?? "";
            getProfileBody.SegundoNombre = getProfileBody.SegundoNombre ?? "";
            getProfileBody.ApellidoMaterno = getProfileBody.ApellidoMaterno ?? "";
            getProfileBody.ApellidoPaterno = getProfileBody.ApellidoPaterno ?? "";
            getProfileBody.CodigoResultado = getProfileBody.CodigoResultado ?? "";
            getProfileBody.Email = getProfileBody.Email ?? "";
            getProfileBody.EmailSecundario = getProfileBody.EmailSecundario ?? "";
            getProfileBody.IdCliente = getProfileBody.IdCliente ?? "";
            getProfileBody.TipoDocumentoIdentidad = getProfileBody.TipoDocumentoIdentidad ?? "";
            getProfileBody.NumeroDocumentoIdentidad = getProfileBody.NumeroDocumentoIdentidad ?? "";
            getProfileBody.TelefonoPrincipal = getProfileBody.TelefonoPrincipal ?? "";
            getProfileBody.TelefonoSecundario = getProfileBody.TelefonoSecundario ?? "";
            getProfileBody.TipoCliente = getProfileBody.TipoCliente ?? "";
            getProfileBody.TipoTelefonoPrincipal = getProfileBody.TipoTelefonoPrincipal ?? "";
            getProfileBody.DescripcionResultado = getProfileBody.DescripcionResultado ?? "";

            // Only the first stored session is ever used. When none exists, a new unmanaged object
            // is built here and inserted by the Add call inside the transaction.
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (userSession == null)
            {
                userSession = new UserSession();
            }

            DataManager.RealmInstance.Write(() =>
            {
                userSession.Username = txtLoginUser;
                userSession.Password = txtLoginPassword;
                userSession.TypeDocument = txtTypeDocument;
                // An email already stored on the session wins over the one in the incoming
                // profile. The profile's email is used only when the stored one is null or empty,
                // which includes the first save, when no userData exists yet.
                getProfileBody.Email = !string.IsNullOrEmpty(userSession?.userData?.Email) ? userSession?.userData?.Email : getProfileBody.Email;
                userSession.userData = getProfileBody;
                // The login username and password come from the in-memory DataManager.UserSession
                // when it holds a non-empty value; otherwise the value already on the record is
                // kept. On a brand-new record both stay at their defaults unless DataManager
                // supplies them.
                userSession.UsernameLogin = string.IsNullOrEmpty(DataManager.UserSession?.UsernameLogin) ? userSession.UsernameLogin : DataManager.UserSession?.UsernameLogin;
                userSession.PasswordLogin = string.IsNullOrEmpty(DataManager.UserSession?.PasswordLogin) ? userSession.PasswordLogin :  DataManager.UserSession?.PasswordLogin;
                // With update set to false, Add inserts the record when it is new. A session read
                // from the database is already managed, so the assignments above are recorded by
                // the open write transaction.
                DataManager.RealmInstance.Add(userSession, false);
            });
        }


        /// <summary>
        /// Writes refreshToken into the Password field of the stored session; the rest of the
        /// record is written back as it was. A stored session must exist, because the first record
        /// is dereferenced inside the transaction without a null check.
        /// </summary>
        public static void UpdateRefreshToken(string refreshToken)
        {
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            DataManager.RealmInstance.Write(() =>
            {
                userSession.Username = userSession.Username;
                userSession.Password = refreshToken;
                userSession.userData = userSession.userData;
                DataManager.RealmInstance.Add(userSession, false);
            });
        }

        /// <summary>
        /// Stores the token in token_id of the existing session. Like UpdateRefreshToken, it
        /// requires a stored session.
        /// </summary>
        public static void UpdateTokenId(string token)
        {
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            DataManager.RealmInstance.Write(() =>
            {
                userSession.token_id = token;
                DataManager.RealmInstance.Add(userSession, false);
            });
        }

        /// <summary>
        /// Changes only evvanixId on the stored AccountInfo; when no account record exists, no
        /// transaction is opened and nothing is written.
        /// </summary>
        public static void UpdateEvvanixId(string evvanixId)
        {
            AccountInfo AccountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            if (AccountInfo != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    AccountInfo.evvanixId = evvanixId;
                    DataManager.RealmInstance.Add(AccountInfo, false);
                });
            }
        }

        /// <summary>
        /// Returns the first stored session, or null when none has been saved yet or after
        /// DeleteUserSession or CloseSession has removed it.
        /// </summary>
        public static UserSession GetSession()
        {
            return DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        /// <summary>
        /// Copies the account response into the single AccountInfo record, adding the record when
        /// none exists. personalId is taken only from the claims of attributes whose country equals
        /// the country argument, compared with exact, case-sensitive string equality.
        /// </summary>
        public static void SaveAccountInfo(Data.models.Response.User.Retrieve.AccountInfoResponse accountInfo, string country)
        {
            // Stays empty when no attribute matches the country, or when no matching attribute
            // carries a personalId or businessId claim.
            string personalId = "";
            for (int indexAttributes = 0; indexAttributes < accountInfo.attributes.Length; indexAttributes++)
            {
                if (accountInfo.attributes[indexAttributes].country == country)
                {
                    Data.models.Request.User.Create.Claim[] getAttributeClaims = accountInfo.attributes[indexAttributes].claims;
                    foreach (Data.models.Request.User.Create.Claim itemClaims in getAttributeClaims)
                    {
                        // personalId and businessId fill the same value, and each later matching
                        // claim overwrites the earlier one. When an attribute has both, whichever
                        // comes last in its claims array is stored, and a later matching attribute
                        // likewise overrides an earlier one.
                        if (itemClaims.name == "personalId")
                        {
                            personalId = itemClaims.value;
                        }
                        else if (itemClaims.name == "businessId")
                        {
                            personalId = itemClaims.value;
                        }
                    }
                }
            }
            AccountInfo accountInfoRealm = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (accountInfoRealm == null)
            {
                accountInfoRealm = new AccountInfo();
            }

            // Every account field is overwritten from the response inside one transaction, so null
            // or default values in the response replace what was stored before.
            DataManager.RealmInstance.Write(() =>
            {
                accountInfoRealm.evvanixId = accountInfo.evvanixId;
                accountInfoRealm.email = accountInfo.email;
                accountInfoRealm.firstName = accountInfo.firstName;
                accountInfoRealm.lastName = accountInfo.lastName;
                accountInfoRealm.countryCode = accountInfo.countryCode;
                accountInfoRealm.phoneNumber = accountInfo.phoneNumber;
                accountInfoRealm.enabled = accountInfo.enabled;
                accountInfoRealm.fastRegistration = accountInfo.fastRegistration;
                accountInfoRealm.personalId = personalId;
                DataManager.RealmInstance.Add(accountInfoRealm, false);
            });
        }

        /// <summary>
        /// Replaces personalId on the existing AccountInfo, while the other assignments write back
        /// the values already stored. A stored account record is required, because it is
        /// dereferenced without a null check.
        /// </summary>
        public static void UpdateAccountInfo(string personalId)
        {
            AccountInfo accountInfoRealm = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            DataManager.RealmInstance.Write(() =>
            {
                accountInfoRealm.evvanixId = accountInfoRealm.evvanixId;
                accountInfoRealm.email = accountInfoRealm.email;
                accountInfoRealm.firstName = accountInfoRealm.firstName;
                accountInfoRealm.lastName = accountInfoRealm.lastName;
                accountInfoRealm.countryCode = accountInfoRealm.countryCode;
                accountInfoRealm.phoneNumber = accountInfoRealm.phoneNumber;
                accountInfoRealm.enabled = accountInfoRealm.enabled;
                accountInfoRealm.fastRegistration = accountInfoRealm.fastRegistration;
                accountInfoRealm.personalId = personalId;
                DataManager.RealmInstance.Add(accountInfoRealm, false);
            });
        }

        /// <summary>
        /// Stores username as the account email when it matches the same pattern that EmailIsValid
        /// uses, and otherwise as the phone number. The other of the two fields is left unchanged.
        /// A stored account record is required.
        /// </summary>
        public static void UpdateUsernameAccountInfo(string username)
        {
            // The pattern needs two to 64 characters from the listed set before '@'. After it
            // comes either a bracketed prefix of three dot-separated numbers or one or more dotted
            // word labels. It then needs a final part of two to four letters or one to three
            // digits, with an optional closing bracket. A string of digits only therefore fails
            // and is stored as a phone number.
            var matches = Regex.IsMatch(username, @"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            AccountInfo accountInfoRealm = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (matches)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    accountInfoRealm.evvanixId = accountInfoRealm.evvanixId;
                    accountInfoRealm.email = username;
                    accountInfoRealm.firstName = accountInfoRealm.firstName;
                    accountInfoRealm.lastName = accountInfoRealm.lastName;
                    accountInfoRealm.countryCode = accountInfoRealm.countryCode;
                    accountInfoRealm.phoneNumber = accountInfoRealm.phoneNumber;
                    accountInfoRealm.enabled = accountInfoRealm.enabled;
                    accountInfoRealm.fastRegistration = accountInfoRealm.fastRegistration;
                    DataManager.RealmInstance.Add(accountInfoRealm, false);
                });
            }
            else
            {
                DataManager.RealmInstance.Write(() =>
                {
                    accountInfoRealm.evvanixId = accountInfoRealm.evvanixId;
                    accountInfoRealm.email = accountInfoRealm.email;
                    accountInfoRealm.firstName = accountInfoRealm.firstName;
                    accountInfoRealm.lastName = accountInfoRealm.lastName;
                    accountInfoRealm.countryCode = accountInfoRealm.countryCode;
                    accountInfoRealm.phoneNumber = username;
                    accountInfoRealm.enabled = accountInfoRealm.enabled;
                    accountInfoRealm.fastRegistration = accountInfoRealm.fastRegistration;
                    DataManager.RealmInstance.Add(accountInfoRealm, false);
                });
            }
        }

        /// <summary>
        /// Removes only the first stored session; when there is none, no transaction is opened.
        /// DeleteUserSessionAsync does the same work.
        /// </summary>
        public static void DeleteUserSession()
        {
            var thereIsAUser = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (thereIsAUser != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Remove(thereIsAUser);
                });
            }
        }

        /// <summary>
        /// Removes the first AccountInfo record if there is one; otherwise it does nothing.
        /// </summary>
        public static void DeleteAccountInfo()
        {
            var accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (accountInfo != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Remove(accountInfo);
                });
            }

        }

        /// <summary>
        /// Resets the in-memory DataManager state to its logged-out values without touching the
        /// database. References become null and flags become false. RefreshResume and
        /// RefreshHistoricalPayment go back to DateTime.MinValue, while FirstTimeResume and
        /// ShowModalDebtsFeeResume are set back to true.
        /// </summary>
        public static void CleanupDataManager()
        {
            DataManager.AccountInfoResponse = null;
            DataManager.LoginData = null;
            DataManager.SelectedDeleteRowList = false;
            DataManager.SelectedIndexTabBar = false;
            DataManager.SelectedRowSupply = false;
            DataManager.IsSelectedSupplySM = false;
            DataManager.SocialLogin = false;
            DataManager.StatusCheckTermsAndCondition = false;
            DataManager.SessionData = null;
            DataManager.UniqueIDAccount = null;
            DataManager.UserAccounts = null;
            DataManager.UserSession = null;

            DataManager.AfterResetFlow = false;
            DataManager.BackWebViewHistoricalInvoices = false;
            DataManager.Enable_LT = false;
            DataManager.Enable_P = false;
            DataManager.IsMigratrionProcess = false;
            DataManager.LoginSilent = false;
            DataManager.RefreshResume = DateTime.MinValue;
            DataManager.RefreshHistoricalPayment = DateTime.MinValue;
            DataManager.FirstTimeResume = true;
            DataManager.ShowModalDebtsFeeResume = true;
        }

        /// <summary>
        /// Contains no await, so it runs to completion synchronously on the calling thread and
        /// returns an already-completed task.
        /// </summary>
        public static async Task DeleteAccountInfoAsync()
        {
            var accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (accountInfo != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Remove(accountInfo);
                });
            }
        }

        /// <summary>
        /// Runs synchronously in the same way as DeleteAccountInfoAsync, applied to the stored
        /// session.
        /// </summary>
        public static async Task DeleteUserSessionAsync()
        {
            var thereIsAUser = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (thereIsAUser != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Remove(thereIsAUser);
                });
            }
        }

        /// <summary>
        /// Removes every MunicipalitiesList object, but opens a write transaction only when at
        /// least one exists.
        /// </summary>
        public static async Task DeleteMunicipalitiesList()
        {
            if (DataManager.RealmInstance.All<MunicipalitiesList>().FirstOrDefault() != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<MunicipalitiesList>();
                });
            }
        }

        /// <summary>
        /// Clears the profile reference on the stored session while keeping the credentials and
        /// flags. The explicit transaction is committed only after the assignment; disposing it
        /// uncommitted, for example when an exception escapes the using block, rolls the change
        /// back.
        /// </summary>
        public static void DeleteUserDataOnUserSession()
        {
            var session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session != null)
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    session.userData = null;
                    trans.Commit();
                }
            }
        }
        /// <summary>
        /// Converts a number that uses '.' for thousands and ',' for decimals into one with '.' as
        /// the decimal point: "1.234,56" becomes "1234.56". The order matters, because replacing
        /// ',' first would create a '.' that the next step then deletes.
        /// </summary>
        public static string DatoParaFactura(string a)
        {
            string altered = a;
            string[] separators = { ".", "," };
            altered = altered.Replace(separators[0], string.Empty);
            altered = altered.Replace(separators[1], ".");
            return altered;
        }

        /// <summary>
        /// Sets Username and Password of the stored session to null and keeps the rest of the
        /// record; without a stored session nothing changes.
        /// </summary>
        public static void DeleteUserAndPassUserSession()
        {
            var session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session != null)
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    session.Username = null;
                    session.Password = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Logs out locally in a fixed order: stored session, cached supply data and account
        /// record, then the DataManager reset, then the municipalities. Every awaited task
        /// completes synchronously, so the whole sequence has finished when the call returns.
        /// Because the method is async void, callers cannot await it or catch its exceptions.
        /// </summary>
        public static async void CloseSession()
        {
            await DeleteUserSessionAsync();
            await DeleteListSupplyAsync();
            await DeleteAccountInfoAsync();
            CleanupDataManager();
            await DeleteMunicipalitiesList();
        }

        /// <summary>
        /// Builds a new ManageLocalData on every call, stamps it with today's date as dd/MM/yyyy
        /// through FormatDateToString, and adds it.
        /// </summary>
        public static void SaveDateChargeSupplies()
        {
            ManageLocalData manageLocalData = new ManageLocalData();
            manageLocalData.DateChargeSupplies = FormatDateToString(DateTime.Now);
            DataManager.RealmInstance.Write(() =>
            {
                DataManager.RealmInstance.Add(manageLocalData, false);
            });
        }

        /// <summary>
        /// Removes notifications, the supply list, the principal supply and the digital ticket
        /// statuses in one transaction. This happens only when at least one ListaSuministro exists;
        /// with no supplies stored, the other three types are left in place.
        /// </summary>
        public static void DeleteListSupply()
        {
            if (DataManager.RealmInstance.All<ListaSuministro>().Any())
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<ListNotifications>();
                    DataManager.RealmInstance.RemoveAll<ListaSuministro>();
                    DataManager.RealmInstance.RemoveAll<SupplyPrincipal>();
                    DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>();
                });
            }
        }

        /// <summary>
        /// Removes all notifications, opening a write transaction even when there are none.
        /// </summary>
        public static void DeleteListNotification()
        {
            DataManager.RealmInstance.Write(() =>
            {
                DataManager.RealmInstance.RemoveAll<ListNotifications>();
            });
        }

        /// <summary>
        /// Clears the same four types as DeleteListSupply, but in four separate transactions, so a
        /// failure part-way through leaves the earlier types already removed. It runs
        /// synchronously, like the other async deletions here.
        /// </summary>
        public static async Task DeleteListSupplyAsync()
        {
            if (DataManager.RealmInstance.All<ListaSuministro>() != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<ListaSuministro>();
                });
            }

            if (DataManager.RealmInstance.All<DigitalTicketStatus>() != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>();
                });
            }

            if (DataManager.RealmInstance.All<SupplyPrincipal>() != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<SupplyPrincipal>();
                });
            }

            if(DataManager.RealmInstance.All<ListNotifications>() != null)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<ListNotifications>();
                });
            }

        }

        /// <summary>
        /// Removes the first supply whose CodigoSuministro equals supplyCode, inside an explicit
        /// transaction; SupplyPrincipal objects are not touched.
        /// </summary>
        public static void deleteSpecificSupply(string supplyCode)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == supplyCode).FirstOrDefault();
            using (Transaction trans = DataManager.RealmInstance.BeginWrite())
            {
                DataManager.RealmInstance.Remove(listaSuministroResult);
                trans.Commit();
            }
        }

        /// <summary>
        /// Resets four refresh timestamps in DataManager to DateTime.MinValue before removing every
        /// SupplyPrincipal. Unlike the other deletions here, it uses WriteAsync, so the removal is
        /// genuinely awaited and callers continue once it completes.
        /// </summary>
        public static async Task DeleteSupplyPrincipal()
        {
            DataManager.RefreshResume = DateTime.MinValue;
            DataManager.RefreshHistoricalConsumption = DateTime.MinValue;
            DataManager.RefreshHistoricalInvoice = DateTime.MinValue;
            DataManager.RefreshHistoricalPayment = DateTime.MinValue;
            await DataManager.RealmInstance.WriteAsync(() =>
            {
                DataManager.RealmInstance.RemoveAll<SupplyPrincipal>();
            });
        }

        /// <summary>
        /// Clears the debts on both the supply matching numberClient and the first stored
        /// SupplyPrincipal, in one transaction. The principal is not matched by number; it is
        /// whichever one is stored first. If either object is missing, nothing changes, so the two
        /// copies are cleared together or not at all. The per-client methods below follow the same
        /// pairing rule.
        /// </summary>
        public static void DeleteDebtsFromSupplyPrincipal(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.debtsResponse = null;
                    supplyPrincipalResult.debtsResponse = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Empties the payment history lists and clears the debts on both objects. The lists are
        /// emptied in place with Clear, while the single references are set to null.
        /// </summary>
        public static void DeletePaymentFromSupplyAndListRealm(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.ListHistoricalPayment.Clear();
                    listaSuministroResult.debtsResponse = null;
                    supplyPrincipalResult.ListHistoricalPayments.Clear();
                    supplyPrincipalResult.debtsResponse = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Clears SupplyInfo on both the matched supply and the first SupplyPrincipal.
        /// </summary>
        public static void DeleteSupplyInfoFromSupplyAndListRealm(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyInfo = null;
                    supplyPrincipalResult.SupplyInfo = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes both the supply with that number and the first SupplyPrincipal in a single
        /// transaction; when either is missing, neither is deleted.
        /// </summary>
        public static void DeleteSupplyByNumberClientRealm(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    DataManager.RealmInstance.Remove(listaSuministroResult);
                    DataManager.RealmInstance.Remove(supplyPrincipalResult);
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// On the supply, clears HistoricalConsumptions and the debts. On the principal, clears the
        /// BR_RIO consumption reference, empties its consumption list and clears its debts, all in
        /// one commit.
        /// </summary>
        public static void DeleteDebsAndListConsumption(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.HistoricalConsumptions.Clear();
                    listaSuministroResult.debtsResponse = null;

                    supplyPrincipalResult.ListHistoricalConsumptionsBR_RIO = null;
                    supplyPrincipalResult.ListConsumptionBR_RIO.Clear();
                    supplyPrincipalResult.debtsResponse = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Does the same as DeleteDebsAndListConsumption but leaves the debts untouched.
        /// </summary>
        public static void DeleteListaConsumo(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.HistoricalConsumptions.Clear();
                    supplyPrincipalResult.ListHistoricalConsumptionsBR_RIO = null;
                    supplyPrincipalResult.ListConsumptionBR_RIO.Clear();
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Empties the invoice history lists of both the matched supply and the first
        /// SupplyPrincipal.
        /// </summary>
        public static void DeleteHistoricalInvoice(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.ListHistoricalInvoices.Clear();
                    supplyPrincipalResult.ListHistoricalInvoices.Clear();
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Clears SupplyGeneralData on both objects. The BR, BR_RIO, BR_TORNERO and PE variants
        /// below clear their own matching property in the same way.
        /// </summary>
        public static void DeleteGeneralData(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyGeneralData = null;
                    supplyPrincipalResult.SupplyGeneralData = null;
                    trans.Commit();
                }
            }
        }

        public static void DeleteGeneralDataBR(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyGeneralDataBR = null;
                    supplyPrincipalResult.SupplyGeneralDataBR = null;
                    trans.Commit();
                }
            }
        }

        public static void DeleteGeneralDataBR_RIO(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyGeneralDataBR_RIO = null;
                    supplyPrincipalResult.SupplyGeneralDataBR_RIO = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Clears SupplyDetail on both objects, under the same pairing rule.
        /// </summary>
        public static void DeleteSupplyDetail(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyDetail = null;
                    supplyPrincipalResult.SupplyDetail = null;
                    trans.Commit();
                }
            }
        }

        public static void DeleteGeneralDataBR_TORNERO(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyGeneralDataBR_TORNERO = null;
                    supplyPrincipalResult.SupplyGeneralDataBR_TORNERO = null;
                    trans.Commit();
                }
            }
        }

        public static void DeleteGeneralDataPE(string numberClient)
        {
            var listaSuministroResult = DataManager.RealmInstance.All<ListaSuministro>().Where(x => x.CodigoSuministro == numberClient).FirstOrDefault();
            var supplyPrincipalResult = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            if ((listaSuministroResult != null) && (supplyPrincipalResult != null))
            {
                using (Transaction trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroResult.SupplyGeneralDataPE = null;
                    supplyPrincipalResult.SupplyGeneralDataPE = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Strips leading zeros only: "000123" becomes "123", and a string made only of zeros
        /// becomes empty.
        /// </summary>
        public static string SupplyCOLCast(string number)
        {
            return number.TrimStart('0');
        }

        /// <summary>
        /// Checks a number whose last character is a check character, after removing dots and
        /// dashes. The digits before that last character are read from the right, weighted with 9,
        /// 8, 7, 6, 5, 4 repeating, and accumulated modulo 11 starting from 1. Any parse failure
        /// returns false instead of throwing, for example an empty string, a non-digit body, or a
        /// body beyond int range.
        /// </summary>
        public static bool ModuleOnceIsValid(string number)
        {
            var val = false;
            try
            {
                number = number.Replace(".", "");
                number = number.Replace("-", "");
                // The body must fit in an int. A value above int.MaxValue makes int.Parse throw,
                // and the catch returns false.
                int num = int.Parse(number.Substring(0, number.Length - 1));
                char dig = char.Parse(number.Substring(number.Length - 1, 1));

                int count = 0;
                int mod = 1;
                while (num != 0)
                {
                    // Trace for "12.345.678-5": the body 12345678 is read as 8,7,6,5,4,3,2,1 with
                    // weights 9,8,7,6,5,4,9,8. That gives the successive mod values 7, 8, 6, 3, 1,
                    // 2, 9 and 6, so mod ends at 6.
                    mod = (mod + (num % 10) * (9 - (count++ % 6))) % 11;
                    num /= 10;
                }

                // The comparisons are between a char and character codes. Adding 47 to a mod of 1
                // to 10 gives the codes of '0' through '9', so mod 6 expects '5' and the example
                // above is valid. When mod is 0, the check character must be 'K' (code 75) or,
                // through the second test, 'k' (code 107).
                if (dig == (mod != 0 ? mod + 47 : 75))
                    val = true;
                if (dig == (mod != 0 ? mod + 47 : 107))
                    val = true;
            }
            catch (Exception)
            {
                val = false;
            }
            return val;
        }

        /// <summary>
        /// Masks an email's local part after its first run of three consecutive word characters.
        /// The lookbehind requires those three characters before the match, the lookahead requires
        /// '@' right after it, and every matched character becomes 'x'. A local part "abcdefg"
        /// keeps "abc" and shows "xxxx" before the '@'. A local part of three characters or fewer
        /// is unchanged, and the domain is never masked because no '@' follows it.
        /// </summary>
        public static string ConvertFormatEmailSecurity(string email)
        {
            string regularExpression = @"(?<=[\w]{3})[\w-\._\+%]*(?=[\w]{0}@)";

            return Regex.Replace(email, regularExpression, m => new string('x', m.Length));
        }

        /// <summary>
        /// Replaces the characters at indexes 5 to 9 with 'x'. A twelve-character value keeps five
        /// leading and two trailing characters with five 'x' between them. The input needs at least
        /// ten characters; otherwise the index write throws IndexOutOfRangeException.
        /// </summary>
        public static string ConvertFormatPhoneSecurity(string phone)
        {
            char[] chars = phone.ToCharArray();
            for (int i = 0; i < 5; i++)
            {
                chars[i + 5] = 'x';
            }

            return new string(chars);
        }

        /// <summary>
        /// Keeps the first five and last three characters and turns everything between them into
        /// 'x', so a 14-character number becomes five characters, six 'x' and three characters.
        /// Inputs shorter than eight characters throw, either from Substring or from the negative
        /// array size.
        /// </summary>
        public static string ConvertFormatPhoneSecurityBRZendetor(string phone)
        {
            string initialDigits = phone.Substring(0, 5);
            string finalDigits = phone.Substring(phone.Length - 3, 3);
            int middleDigits = phone.Length - 8;

            char[] chars = new char[middleDigits];

            for (int i = 0; i < middleDigits; i++)
            {
                chars[i] = 'x';
            }

            string maskedPhone = initialDigits + new string(chars) + finalDigits;
            return maskedPhone;
        }

        /// <summary>
        /// Masks indexes 3 to 7: "12.345.678-5" becomes "12.xxxxx78-5". The input needs at least
        /// eight characters.
        /// </summary>
        public static string ConvertFormatRUTSecurity(string RUT)
        {
            char[] chars = RUT.ToCharArray();
            for (int i = 0; i < 5; i++)
            {
                chars[i + 3] = 'x';
            }

            return new string(chars);
        }

        /// <summary>
        /// Appends a mod-11 check character. Digits are weighted from the right with 2 to 7
        /// repeating, non-digits count as 0, and the check value is 11 minus the sum modulo 11,
        /// written as "0" for 11 and "K" for 10. For "12345678" the weighted sum is 138 and 138 %
        /// 11 is 6, so the result is "12345678-5". The character is recomputed on each iteration,
        /// and the value after the leftmost character is the one kept. An empty serial gives the
        /// serial followed by "-".
        /// </summary>
        public static string AddCheckDigit(string serial, string v = null)
        {
            int sum = 0;
            var DigitVerify = string.Empty;
            for (int i = serial.Length - 1; i >= 0; i--)
            {
                sum += int.Parse(Char.IsDigit(serial[i]) ? serial[i].ToString() : "0") * (((serial.Length - (i + 1)) % 6) + 2);
                var digit = (11 - sum % 11);
                DigitVerify = digit == 11 ? "0" : digit == 10 ? "K" : digit.ToString();
            }
            return serial + "-" + DigitVerify;
        }

        /// <summary>
        /// Joins the number and its check digit from AddCheckDigitCol with a dash: "1234" gives
        /// "1234-6".
        /// </summary>
        public static string ConcatCheckDigitCol(string number)
        {
            return number + "-" + AddCheckDigitCol(number);
        }

        /// <summary>
        /// Removes dots and dashes. With range 1 it also drops the last remaining character, which
        /// throws if nothing remains; any other range value only cleans.
        /// </summary>
        public static string Clean(string _text, int range = 0)
        {
            _text = _text.Replace(".", "").Replace("-", "");
            if (range == 1)
            {
                _text = _text.Remove(_text.Length - 1);
            }

            return _text;
        }

        /// <summary>
        /// Computes a check digit from the cleaned number: digits are weighted from the right with
        /// 2, then 7, 6, 5, 4, 3, 2, then 7 again, and the last decimal digit of the sum is
        /// returned. For "1234", 4·2 + 3·7 + 2·6 + 1·5 = 46, so the digit is "6". An empty number
        /// gives a sum of 0 and the digit "0".
        /// </summary>
        public static string AddCheckDigitCol(string number)
        {
            string texto = Clean(number);
            string digitoverificacion = "";

            if (texto.Length >= 0)
            {
                int peso = 2;
                int suma = 0;
                for (int i = texto.Length; i > 0; )
                {
                    // Subtracting 48, the code of '0', turns a digit character into its numeric
                    // value.
                    suma += ((int)texto[i - 1] - 48) * peso;
                    // After weight 2 the cycle restarts at 7; otherwise the weight drops by one.
                    // Both branches move i one position to the left.
                    if (peso == 2)
                    {
                        peso = 7;
                        i--;
                    }
                    else
                    {
                        peso--;
                        i--;
                    }
                }

                string last = suma.ToString();
                digitoverificacion = last[last.Length - 1].ToString();
            }

            return digitoverificacion;
        }

        /// <summary>
        /// Returns serial unchanged.
        /// </summary>
        public static string SupplyNumber(string serial)
        {
            int sum = 0;
            var DigitVerify = string.Empty;
            for (int i = serial.Length - 1; i >= 0; i--)
            {
                sum += int.Parse(Char.IsDigit(serial[i]) ? serial[i].ToString() : "0") * (((serial.Length - (i + 1)) % 6) + 2);
                var digit = (11 - sum % 11);
                if (digit != 11 && digit != 10)
                    DigitVerify = digit.ToString();
            }
            return serial;
        }

        /// <summary>
        /// Builds the Spanish greeting. A null, empty or longer-than-15-character name gives the
        /// nameless "Hola, "; otherwise the name is inserted between "Hola " and ", ".
        /// </summary>
        public static string ValidateCharacterName(string name)
        {
            string nameValidate;
            if (string.IsNullOrEmpty(name))
            {
                nameValidate = "Hola, ";
            }
            else if (name.Length > 15)
            {
                nameValidate = "Hola, ";
            }
            else
            {
                nameValidate = "Hola " + name + ", ";
            }
            return nameValidate;
        }

        /// <summary>
        /// Always inserts the name without checks, so a null name yields "Olá , ".
        /// </summary>
        public static string ValidateCharacterNameBR(string name)
        {
            return "Olá " + name + ", ";
        }

        /// <summary>
        /// Formats a date string as day/month. The text is parsed with es-PE rules, so day-first
        /// input is read as day, then month. Null, empty or strings starting with "00" give " - ".
        /// A call with one argument binds to this overload rather than the one below, because C#
        /// prefers the candidate that needs no default arguments.
        /// </summary>
        public static string FormattedDate(string date)
        {
            if (!string.IsNullOrEmpty(date) && !date.StartsWith("00"))
            {
                IFormatProvider culture = new CultureInfo("es-PE", true);
                DateTime result = DateTime.Parse(date, culture);
                // In a custom format, '/' stands for the culture's date separator, so the Replace
                // turns a '-' separator produced by the current culture back into '/'.
                date = result.ToString("dd/MM").Replace("-", "/");
            }
            else
            {
                date = " - ";
            }

            return date;
        }

        /// <summary>
        /// Works like the overload above, but with the output format chosen by the caller. Text
        /// that DateTime.Parse cannot read throws FormatException, which neither overload catches.
        /// </summary>
        public static string FormattedDate(string date, string format = "dd/MM")
        {
            if (!string.IsNullOrEmpty(date) && !date.StartsWith("00"))
            {
                IFormatProvider culture = new CultureInfo("es-PE", true);
                DateTime result = DateTime.Parse(date, culture);
                date = result.ToString("dd/MM").Replace("-", "/");
                date = result.ToString(format).Replace("-", "/");
            }
            else
            {
                date = " - ";
            }

            return date;
        }

        /// <summary>
        /// Rebuilds the date from its day, month and year through a string, which drops the time of
        /// day and leaves the DateTimeKind Unspecified. On any exception, the current local time is
        /// returned instead.
        /// </summary>
        public static DateTime FormattedDateService(DateTime dateTime)
        {
            try
            {
                DateTime result = dateTime;

                string dataStrng = result.ToString("MM/dd/yyyy");
                string d = dateTime.Day.ToString("0");
                string m = dateTime.Month.ToString("0");
                string y = dateTime.Year.ToString("0000");

                string dd = d + "-" + m + "-" + y;
                // The invariant "d-M-yyyy" layout reads the unpadded day and month produced just
                // above.
                result = DateTime.ParseExact(dd, "d-M-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                return result;
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Parses with the current culture, so unparsable text becomes 0 and shows "0". The n0
        /// format rounds to a whole number and groups thousands. Under a culture whose group
        /// separator is ',', the commas become dots, so "1234567" yields "1.234.567" and "1234.6"
        /// yields "1.235".
        /// </summary>
        public static string FormattedAmount(string amountString)
        {
            double.TryParse(amountString, out double amount);
            return (string.Format("{0:n0}", amount)).Replace(",", ".");
        }

        /// <summary>
        /// Applies the same grouping as FormattedAmount and then passes the text through
        /// formatoRequerido. Null or empty input returns an empty string. Input that fails to parse
        /// also returns an empty string, because the exception is thrown before formattedAmount is
        /// assigned; the exception is logged to the console.
        /// </summary>
        public static string FormattedAmountOther(string amountString)
        {
            var formattedAmount = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(amountString))
                {
                    formattedAmount = string.Format("{0:n0}", double.Parse(amountString));
                    formattedAmount = formattedAmount.Replace(",", ".");
                    formattedAmount = formatoRequerido(formattedAmount);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ValidationUtility - FormattedAmount - Exception : " + e.ToString());
            }

            return formattedAmount;
        }

        /// <summary>
        /// Prefixes "$" to FormattedAmount's text; null or empty input gives an empty string rather
        /// than "$0".
        /// </summary>
        public static string ReturnFormattedAmountWithSymbols(string amountString)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(amountString))
            {
                value = "$" + FormattedAmount(amountString);
            }
            return value;
        }

        /// <summary>
        /// Prefixes "$" to FormattedAmountOther's text; non-empty input that fails to parse gives
        /// just "$".
        /// </summary>
        public static string ReturnFormattedAmountWithSymbolsOther(string amountString)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(amountString))
            {
                value = "$" + FormattedAmountOther(amountString);
            }
            return value;
        }

        /// <summary>
        /// Keeps the text before the first '.': "123.45" gives "123", and "123" is returned whole.
        /// Null or empty input gives an empty string.
        /// </summary>
        public static string ReturnStringValueOnlyInteger(string value)
        {
            var result = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    result = value.Split(".")[0];
                }
            }catch (Exception)
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// The inner string.Format treats amountString as a format string with no arguments.
        /// "{0:C2}" applied to a string argument ignores the specifier, so "12.5" becomes "S/12.5"
        /// without reformatting. Text that is not a valid format string, such as one with an
        /// unmatched brace, throws, and the input is returned as given.
        /// </summary>
        public static string FormattedAmountPE(string amountString)
        {
            try
            {
                string currency = string.Format("{0:C2}", string.Format(amountString, new System.Globalization.CultureInfo("es-PE")));
                return "S/" + currency;
            }
            catch (Exception)
            {
                return amountString;
            }
        }

        /// <summary>
        /// Built the same way as FormattedAmountPE, so "15" yields "15%", and text that is not a
        /// valid format string is returned unchanged.
        /// </summary>
        public static string FormattedPercent(string percentString)
        {
            try
            {
                var percentFormatted = string.Format("{0:C2}", string.Format(percentString, new System.Globalization.CultureInfo("es-PE")));
                return percentFormatted + "%";
            }
            catch (Exception)
            {
                return percentString;
            }
        }

        /// <summary>
        /// Runs the same sequence as CloseSession but without removing the municipalities list.
        /// </summary>
        public static async void CloseSesion()
        {
            await DeleteUserSessionAsync();
            await DeleteListSupplyAsync();
            await DeleteAccountInfoAsync();
            CleanupDataManager();
        }

        /// <summary>
        /// Uses the same pattern as UpdateUsernameAccountInfo, so both decide identically whether a
        /// string counts as an email.
        /// </summary>
        public static bool EmailIsValid(string email)
        {
            var matches = Regex.IsMatch(email, @"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            return matches;
        }

        /// <summary>
        /// Round-trips the date through text. Formatting with the current culture and replacing '-'
        /// gives a slash-separated string that ParseExact reads under es-PE, and the result is
        /// written back as dd/MM/yyyy in es-PE. The time of day is discarded. If the current
        /// culture's date separator is neither '/' nor '-', ParseExact throws.
        /// </summary>
        public static String FormatDateToString(DateTime date)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo("es-PE")).ToString("dd/MM/yyyy", new CultureInfo("es-PE"));
            return value;
        }

        /// <summary>
        /// Parses a day-first date, accepting '-' or '/' as the separator; null or empty input
        /// gives today at midnight. Any other layout throws FormatException.
        /// </summary>
        public static DateTime FormatStringToDate(string date)
        {
            DateTime value;
            if (!string.IsNullOrEmpty(date))
            {
                value = DateTime.ParseExact(date.Replace("-", "/"), "dd/MM/yyyy", new CultureInfo("es-PE"));
            }
            else
            {
                value = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy", new CultureInfo("es-PE"));
            }
            return value;
        }

        /// <summary>
        /// Parses the same way with the given culture. In ParseExact, the '/' in the format matches
        /// that culture's date separator, so a culture whose separator is not '/' cannot read the
        /// slash-normalised text.
        /// </summary>
        public static DateTime FormatStringToDate(string date, CultureInfo cultureInfo)
        {
            DateTime value;
            if (!string.IsNullOrEmpty(date))
            {
                value = DateTime.ParseExact(date.Replace("-", "/"), "dd/MM/yyyy", cultureInfo);
            }
            else
            {
                value = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy", cultureInfo);
            }
            return value;
        }

        /// <summary>
        /// Produces the dd/MM text of the date under es-PE, after the same round-trip as
        /// FormatDateToString.
        /// </summary>
        public static String FormatDateToStringOnlyDaysAndMonths(DateTime date)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo("es-PE")).ToString("dd/MM", new CultureInfo("es-PE"));
            return value;
        }

        /// <summary>
        /// Gives the day and the abbreviated month name under es-PE, with any dots the culture adds
        /// to the abbreviation removed.
        /// </summary>
        public static String FormatDateToStringOnlyDaysAndMonthsInWords(DateTime date)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo("es-PE")).ToString("dd MMM", new CultureInfo("es-PE")).Replace(".", "");
            return value;
        }

        /// <summary>
        /// Produces day/month, using the given culture for both parsing and output.
        /// </summary>
        public static String FormatDateToStringOnlyDaysAndMonths(DateTime date, CultureInfo cultureInfo)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              cultureInfo).ToString("dd/MM", cultureInfo);
            return value;
        }

        /// <summary>
        /// Produces day/month/two-digit year in the given culture.
        /// </summary>
        public static String FormatDateToStringWithTwoYearDigits(DateTime date, CultureInfo cultureInfo)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              cultureInfo).ToString("dd/MM/yy", cultureInfo);
            return value;
        }

        /// <summary>
        /// Takes characters 3 and 4 of the dd/MM/yyyy text, which are the two month digits.
        /// </summary>
        public static String FormatDateToStringOnlyMonth(DateTime date)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo("es-PE")).ToString("dd/MM/yyyy", new CultureInfo("es-PE")).Substring(3, 2);
            return value;
        }

        /// <summary>
        /// Returns the first three characters of the es-PE abbreviated month name; a shorter
        /// abbreviation makes Substring throw.
        /// </summary>
        public static String FormatDateToStringOnlyMonthInWords(DateTime date)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo("es-PE")).ToString("MMM", new CultureInfo("es-PE")).Substring(0, 3);
            return value;
        }

        /// <summary>
        /// Does the same with the culture given by name; an unknown name throws
        /// CultureNotFoundException.
        /// </summary>
        public static String FormatDateToStringOnlyMonthInWords(DateTime date, string cultureInfo)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo(cultureInfo)).ToString("MMM", new CultureInfo(cultureInfo)).Substring(0, 3);
            return value;
        }

        /// <summary>
        /// Does the same with a CultureInfo object supplied by the caller.
        /// </summary>
        public static String FormatDateToStringOnlyMonthInWords(DateTime date, CultureInfo cultureInfo)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              cultureInfo).ToString("MMM", cultureInfo).Substring(0, 3);
            return value;
        }

        /// <summary>
        /// Converts "MM/yyyy" text to "MM/yy", parsing with the invariant culture; any other layout
        /// throws FormatException.
        /// </summary>
        public static String StringDateShortYear(string date)
        {
            string value = DateTime.ParseExact(date, "MM/yyyy", CultureInfo.InvariantCulture).ToString("MM/yy");
            return value;
        }

        /// <summary>
        /// Converts dd/MM/yyyy text to dd/MM and throws on any other layout.
        /// </summary>
        public static String StringDateDayMonth(string date)
        {
            String value = DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("dd/MM");
            return value;
        }
        /// <summary>
        /// Extracts the date part of a date-time string. Every '-' in the input is turned into '/'
        /// first, so the input format should use '/'. A mismatch returns an empty string instead of
        /// throwing, but a null string throws from Replace.
        /// </summary>
        public static string GetDateFromDateAndTime(string dateAndTime, string inputFormat = "dd/MM/yyyy HH:mm:ss", string outputFormat = "dd/MM/yyyy")
        {
            if (DateTime.TryParseExact(dateAndTime.Replace("-", "/"), inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime tempDate))
            {
                return tempDate.ToString(outputFormat);
            }
            return string.Empty;
        }

        /// <summary>
        /// Parses like GetDateFromDateAndTime but returns the time part, HH:mm by default.
        /// </summary>
        public static string GetTimeFromDateAndTime(string dateAndTime, string inputFormat = "dd/MM/yyyy HH:mm:ss", string outputFormat = "HH:mm")
        {
            if (DateTime.TryParseExact(dateAndTime.Replace("-", "/"), inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime tempDate))
            {
                return tempDate.ToString(outputFormat);
            }
            return string.Empty;
        }

        /// <summary>
        /// Takes the text from index 6 of dd/MM/yyyy, which is the four-digit year.
        /// </summary>
        public static String FormatDateToStringOnlyYear(DateTime date)
        {
            String value = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                              new CultureInfo("es-PE")).ToString("dd/MM/yyyy", new CultureInfo("es-PE")).Substring(6);
            return value;
        }

        /// <summary>
        /// Normalises a date string to dd/MM/yyyy by trying three layouts one after another; null
        /// or empty input gives today. The outer catch returns whatever value holds at that point.
        /// </summary>
        public static String FormatDateStringToGeneralFormatString(string date)
        {
            String value = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(date))
                {
                    DateTime fechaResult;
                    fechaResult = new DateTime();
                    var newStringFecha = date.Replace("-", "/");
                    // Keeping only the first ten characters reduces "yyyy-MM-dd HH:mm:ss" style
                    // text to its date part before parsing.
                    if (newStringFecha.Length > 10)
                    {
                        newStringFecha = newStringFecha.Substring(0, 10);
                    }

                    // The three parses are independent: a failure only writes a console line, and
                    // each later success overwrites the earlier result.
                    try
                    {
                        fechaResult = DateTime.ParseExact(newStringFecha, "yyyy/MM/dd",
                            new CultureInfo("es-PE"));

                    }
                    catch (Exception)
                    {
                        System.Console.WriteLine("Error format yyyy/MM/dd");
                    }
                    try
                    {
                        fechaResult = DateTime.ParseExact(newStringFecha, "dd/MM/yyyy",
                            new CultureInfo("es-PE"));
                    }
                    catch (Exception)
                    {
                        System.Console.WriteLine("Error format dd/MM/yyyy");
                    }
                    try
                    {
                        // Reads a full Portuguese month name between the day and the year.
                        fechaResult = DateTime.ParseExact(newStringFecha, "dd/MMMM/yyyy",
                            new CultureInfo("pt-BR"));
                    }
                    catch (Exception)
                    {
                        System.Console.WriteLine("Error format dd/MMMM/yyyy");
                    }

                    // If no layout matched, fechaResult keeps its default value, so the returned
                    // text is "01/01/0001" rather than an empty string.
                    value = fechaResult.ToString("dd/MM/yyyy",
                        new CultureInfo("es-PE"));
                }
                else
                {
                    var dt = DateTime.ParseExact(
                            DateTime.Now.ToString("dd/MM/yyyy"), "dd/MM/yyyy",
                            new CultureInfo("es-PE"));
                    value = dt.ToString("dd/MM/yyyy",
                            new CultureInfo("es-PE"));
                }

                return value;
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// Accepts only a day, a full Portuguese month name and a year, separated by '/' or '-',
        /// and the text is used whole even past ten characters. If parsing fails, the default
        /// DateTime is formatted; empty input gives today.
        /// </summary>
        public static String FormatDateStringToGeneralFormatStringBRCE(string date)
        {
            String value = string.Empty;
            var formatBR = CultureInfo.InvariantCulture;
            try
            {
                if (!string.IsNullOrEmpty(date))
                {
                    DateTime fechaResult;
                    fechaResult = new DateTime();
                    var newStringFecha = date.Replace("-", "/");
                    if (newStringFecha.Length > 10)
                    {
                        newStringFecha = newStringFecha.Substring(0, newStringFecha.Length);
                    }

                    try
                    {
                        fechaResult = DateTime.ParseExact(newStringFecha, "dd/MMMM/yyyy",
                            new CultureInfo("pt-BR"));
                    }
                    catch (Exception)
                    {
                        System.Console.WriteLine("Error format dd/MMMM/yyyy");
                    }

                    // The output uses the invariant culture, whose date separator is '/'.
                    value = fechaResult.ToString("dd/MM/yyyy", formatBR);
                }
                else
                {
                    var dt = DateTime.ParseExact(
                            DateTime.Now.ToString("dd/MM/yyyy"), "dd/MM/yyyy",
                            formatBR);
                    value = dt.ToString("dd/MM/yyyy",
                            formatBR);
                }

                return value;
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// Handles the yyyy/MM/dd and dd/MM/yyyy layouts like
        /// FormatDateStringToGeneralFormatString, but empty input falls back to the last day of the
        /// month in fechaReference, which must read MM/yyyy or MM-yyyy. Nothing here is wrapped in
        /// an outer try, so a bad fechaReference throws.
        /// </summary>
        public static String FormatDateStringToGeneralFormatStringIsNULL(string date, string fechaReference)
        {
            String value = string.Empty;
            if (!string.IsNullOrEmpty(date))
            {
                DateTime fechaResult;
                fechaResult = new DateTime();
                var newStringFecha = date.Replace("-", "/");
                if (newStringFecha.Length > 10)
                {
                    newStringFecha = newStringFecha.Substring(0, 10);
                }
                try
                {
                    fechaResult = DateTime.ParseExact(newStringFecha, "yyyy/MM/dd",
                    new CultureInfo("es-PE"));

                }
                catch (Exception)
                {
                }
                try
                {
                    fechaResult = DateTime.ParseExact(newStringFecha, "dd/MM/yyyy",
                    new CultureInfo("es-PE"));
                }
                catch (Exception)
                {
                }
                // When neither layout matched, the default DateTime is formatted, as in
                // FormatDateStringToGeneralFormatString.
                value = fechaResult.ToString("dd/MM/yyyy",
                    new CultureInfo("es-PE"));
            }
            else
            {
                // Parsing day one of the reference month yields the year and month that
                // DateTime.DaysInMonth needs. That day count then prefixes the reference to build
                // the final date, for example 29 for February of a leap year.
                var dtFechaDesde = DateTime.ParseExact(
                    ("01/" + fechaReference).Replace("-", "/"), "dd/MM/yyyy",
                    new CultureInfo("es-PE"));
                var anio = dtFechaDesde.Year;
                var mes = dtFechaDesde.Month;

                var dt = DateTime.ParseExact(
                    (DateTime.DaysInMonth(anio, mes) + "/" + fechaReference).Replace("-", "/"), "dd/MM/yyyy",
                    new CultureInfo("es-PE"));
                value = dt.ToString("dd/MM/yyyy",
                        new CultureInfo("es-PE"));
            }

            return value;
        }

        /// <summary>
        /// Writes the day, the word "de", the full month name and the year in the named culture. A
        /// failed round-trip or an unknown culture name leaves an empty string.
        /// </summary>
        public static String FormatDateToStringDayofMonthYear(DateTime date, string cultureInfo)
        {
            String value = string.Empty;
            try
            {
                var dt = DateTime.ParseExact(date.ToString("dd/MM/yyyy").Replace("-", "/"), "dd/MM/yyyy",
                   new CultureInfo(cultureInfo));
                value = dt.ToString("dd ", new CultureInfo(cultureInfo)) + "de " + dt.ToString("MMMM yyyy", new CultureInfo(cultureInfo));
            }
            catch (Exception)
            {
                Console.WriteLine("Error format dd/MMMM/yyyy");
            }
            return value;
        }

        /// <summary>
        /// Parses "yyyy-MM-dd HH:mm:ss" in the named culture; null or empty input gives today at
        /// midnight.
        /// </summary>
        public static DateTime FormatStringToDate(string date, string cultureInfo)
        {
            DateTime datet;
            datet = new DateTime();
            try
            {
                if (!string.IsNullOrEmpty(date))
                {
                    // Only this exact layout is accepted: a date without a time fails, and the
                    // catch returns the default DateTime.
                    datet = DateTime.ParseExact(date, "yyyy-MM-dd HH:mm:ss", new CultureInfo(cultureInfo));
                }
                else
                {
                    datet = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", new CultureInfo(cultureInfo)), "dd/MM/yyyy", new CultureInfo(cultureInfo));
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Error format yyyy/MM/dd");
            }
            return datet;
        }

        /// <summary>
        /// Removes diacritics. Decomposing to FormD splits accented letters into a base letter plus
        /// combining marks, the marks are dropped, and FormC recomposes what remains, so "ação"
        /// becomes "acao" and "ñ" becomes "n".
        /// </summary>
        public static string ReplaceAccentsFromString(string text)
        {
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var c in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }
            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Requires '+' followed by eleven digits (two, then nine), twelve characters in all.
        /// </summary>
        public static bool ValidatePhonesPE(string phone)
        {

            return Regex.IsMatch(phone, @"^[+]{1}[0-9]{2}[0-9]{9}$");
        }

        /// <summary>
        /// Requires exactly nine digits starting with 9.
        /// </summary>
        public static bool ValidatePhonesPENoPrefix(string phone)
        {
            return Regex.IsMatch(phone, @"^(9){1}[0-9]{8}$");
        }

        /// <summary>
        /// Requires digits only and at least seven of them; the leading group may be empty or any
        /// length, so longer digit strings also pass.
        /// </summary>
        public static bool ValidatePhonesFijoPE(string phone)
        {
            var expression = @"^([0-9]*)\d{7}$";
            return Regex.IsMatch(phone, expression);
        }

        /// <summary>
        /// Requires '+' and two digits, followed by nine or ten more digits.
        /// </summary>
        public static bool ValidatePhoneCo(string phone)
        {

            var expression = @"^[+]{1}[0-9]{2}[0-9]{9,10}$";
            return Regex.IsMatch(phone, expression);
        }

        /// <summary>
        /// Requires exactly ten digits starting with 3.
        /// </summary>
        public static bool ValidatePhoneCoSaleforce(string phone)
        {
            var expression = @"^(3)[0-9]\d{8}$";
            return Regex.IsMatch(phone, expression);
        }

        /// <summary>
        /// Requires nine digits, or ten when country contains "colombia" in any letter case.
        /// </summary>
        public static bool ValidatePhoneCoWithoutPrefix(string phone, string country)
        {
            var phoneLengthValidation = @"^[0-9]{9}$";
            if (country.ToLower().Contains("colombia"))
            {
                phoneLengthValidation = @"^[0-9]{10}$";
            }

            return Regex.IsMatch(phone, phoneLengthValidation);
        }

        /// <summary>
        /// The pattern is not anchored at the start, so any text ending in six digits passes,
        /// including longer numbers or ones with a prefix.
        /// </summary>
        public static bool ValidateSecondPhoneCo(string phone)
        {
            var expression = @"[0-9]{6}$";
            return Regex.IsMatch(phone, expression);
        }

        /// <summary>
        /// Only the first character is checked; everything after it is ignored.
        /// </summary>
        public static bool ValidatePhoneStartInThreeCO(string phone)
        {
            var expression = @"^3";
            return Regex.IsMatch(phone, expression);
        }

        /// <summary>
        /// Only checks that the first character is 7.
        /// </summary>
        public static bool ValidateSecondPhoneStartInSevenCO(string phone)
        {
            var expression = @"^7";
            return Regex.IsMatch(phone, expression);
        }
        /// <summary>
        /// Verifies the last character as the check digit of the rest, using the same weights as
        /// AddCheckDigitCol, after removing dots and dashes. "12346" passes because
        /// AddCheckDigitCol("1234") is "6". Input that is empty after cleaning returns false.
        /// </summary>
        public static bool CheckDVCol(string fullnumber)
        {
            bool result = false;
            fullnumber = fullnumber.Replace(".", "");
            fullnumber = fullnumber.Replace("-", "");
            if (fullnumber.Length > 0)
            {

                string DigitoVerificador = fullnumber.Substring(fullnumber.Length - 1, 1);
                string Numero = fullnumber.Substring(0, fullnumber.Length - 1);
                if (Numero.Length >= 0 && DigitoVerificador.Length >= 0)
                {
                    int peso = 2;
                    int suma = 0;
                    for (int i = Numero.Length; i > 0; )
                    {

                        suma += ((int)Numero[i - 1] - 48) * peso;
                        if (peso == 2)
                        {
                            peso = 7;
                            i--;
                        }
                        else
                        {
                            peso--;
                            i--;
                        }
                    }

                    string valida = suma.ToString();
                    char ultimo = valida[valida.Length - 1];
                    result = DigitoVerificador == ultimo.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the input unless it is null or empty, in which case
        /// CommonsConstants.WITHOUT_INFORMATION is returned; whitespace-only input is kept as is.
        /// </summary>
        public static string ValidationField(string FieldInput)
        {
            string strNotInformation = CommonsConstants.WITHOUT_INFORMATION;
            if (FieldInput != null && !FieldInput.Equals(""))
            {
                strNotInformation = FieldInput;
            }
            return strNotInformation;
        }

        /// <summary>
        /// Maps Portuguese month names to two-digit numbers. The match is exact and case-sensitive,
        /// so "janeiro" returns "-".
        /// </summary>
        public static string ConvertMonthStringToNumberString(string month)
        {
            switch (month)
            {
                case "Janeiro":
                    return "01";
                case "Fevereiro":
                    return "02";
                case "Março":
                    return "03";
                case "Abril":
                    return "04";
                case "Maio":
                    return "05";
                case "Junho":
                    return "06";
                case "Julho":
                    return "07";
                case "Agosto":
                    return "08";
                case "Setembro":
                    return "09";
                case "Outubro":
                    return "10";
                case "Novembro":
                    return "11";
                case "Dezembro":
                    return "12";
                default:
                    return "-";
            }
        }

        /// <summary>
        /// Removes every dot and trims the result. Only null gives "-"; an empty string stays
        /// empty.
        /// </summary>
        public static string GetUserAddress(string address)
        {
            return address?.Replace(".", "").Trim() ?? "-";
        }

        /// <summary>
        /// Removes every character that is not a word character, so spaces, punctuation and
        /// currency symbols go: "R$ 1.234,56" becomes "R123456". The exception from null input is
        /// caught, logged, and turned into an empty string.
        /// </summary>
        public static string cleanString(string amountString)
        {
            string regex = @"[^\w]";
            try
            {
                Regex myRegex = new Regex(regex);

                return myRegex.Replace(amountString, "");
            }
            catch (Exception e)
            {
                Console.WriteLine("ValidationUtility - cleanString - Exception : " + e.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Turns null into an empty string and returns anything else as given.
        /// </summary>
        public static string ValidationString(string amountString)
        {
            var value = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(amountString))
                {
                    value = amountString;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ValidationUtility - validationString - Exception : " + e.ToString());
            }

            return value;
        }
        /// <summary>
        /// Parses with the invariant culture but formats with the current culture, which affects
        /// month names and the '/' separator in the output. A mismatch or null input returns "-".
        /// </summary>
        public static string ConvertDateStringToEspecificFormat(string date, string inputFormat, string ouputFotmat)
        {
            try
            {
                var parsedDate = DateTime.ParseExact(date, inputFormat, System.Globalization.CultureInfo.InvariantCulture);
                return parsedDate.ToString(ouputFotmat);
            }
            catch (Exception)
            {
                return "-";
            }
        }

        /// <summary>
        /// Uses pt-BR for both parsing and output, so month names are read and written in
        /// Portuguese; failures return "-".
        /// </summary>
        public static string ConvertDateStringToEspecificFormatBR(string dateString, string inputFormat, string outputFormat)
        {
            try
            {
                var cultureInfo = new CultureInfo("pt-BR");
                var parsedDate = DateTime.ParseExact(dateString, inputFormat, cultureInfo);
                return parsedDate.ToString(outputFormat, cultureInfo);
            }
            catch (Exception)
            {
                return "-";
            }
        }

        /// <summary>
        /// Returns the input when it looks like an email, the country code joined to the input when
        /// it is exactly nine digits, and an empty string otherwise. This email pattern needs at
        /// least two local characters with no upper limit and no accented letters, so it can accept
        /// strings that EmailIsValid rejects and the other way round.
        /// </summary>
        public static string VerificarCorreoONumero(string str, string CountryCodes)
        {
            //Validar correo
            var matchesMail = Regex.IsMatch(str, @"^([a-zA-Z0-9.!#$%&’*+/=?^_`{|}~-]{2,})@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            if (matchesMail)
            {
                return str;
            }

            var matchesNumber = Regex.IsMatch(str, @"^\d{9}$");

            if (matchesNumber)
            {
                return CountryCodes + str;
            }
            return "";
        }
        /// <summary>
        /// Like VerificarCorreoONumero, but input that is not an email is prefixed with "+56" and
        /// checked against a mobile pattern; the full prefixed number is returned on a match.
        /// </summary>
        public static string VerificarCorreoONumeroAndroid(string str, string CountryCodes)
        {
            //Validar correo
            var matchesMail = Regex.IsMatch(str, @"^([a-zA-Z0-9.!#$%&’*+/=?^_`{|}~-]{2,})@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            if (matchesMail)
            {
                return str;
            }

            var phone = "+56" + str;
            // Because "+56" is already prepended, only the "\+?56" branch can match, so str itself
            // must be nine digits starting with 9.
            var rg = new Regex(@"^(\+?56|0)[9]\d{8}$");
            if (rg.IsMatch(phone))
            {
                return phone;
            }
            return "";
        }

        /// <summary>
        /// Rewrites a dotted number so that its last '.' becomes a decimal comma with two decimals.
        /// "12.50" gives "12,50", while an all-zero fraction such as "12.00" drops the decimals and
        /// gives "12". Text without '.' comes back unchanged, and exactly three decimals are
        /// rounded: "1234.567" gives "1234,57" and "1234.564" gives "1234,56".
        /// </summary>
        public static string formatoRequerido(string a)
        {
            string resultFormat = string.Empty;
            string resultFormatched = string.Empty;
            bool bandera = true;
            int cantCaracteres = 0;
            string impCaracter = a.ToString();
            char[] resultFormat2 = impCaracter.ToCharArray();
            // Scans from the right up to the last '.': bandera ends false if any character after
            // the dot is not '0', and cantCaracteres counts the characters after it.
            for (int f = resultFormat2.Length - 1; f >= 0; f--)
            {
                if (resultFormat2[f] != '0' && resultFormat2[f] != '.')
                {
                    bandera = false;
                }

                if (resultFormat2[f] == '.')
                {
                    resultFormat2[f] = ',';
                    // A fraction that is not all zeros keeps the ',' separator. An all-zero
                    // fraction marks the separator with '-', which the copying loop treats as the
                    // end of the result.
                    if (!bandera)
                        break;
                    resultFormat2[f] = '-';
                    break;
                }
                cantCaracteres++;
            }

            // Copies characters up to and including the ','; after it, two digits are appended,
            // or, when there are three decimals and the fraction is not all zeros, the value is
            // rounded to two.
            for (int f = 0; f <= resultFormat2.Length - 1; f++)
            {
                if (resultFormat2[f] == '-')
                    break;

                resultFormat += resultFormat2[f].ToString();
                if (resultFormat2[f] == ',')
                {
                    if ((!bandera) && cantCaracteres == 3)
                    {
                        resultFormatched += resultFormat2[f + 1].ToString();
                        resultFormatched += resultFormat2[f + 2].ToString();
                        resultFormatched += resultFormat2[f + 3].ToString();
                        // Rounding trace for fraction 567: the last digit 7 is at least 5, so (567
                        // + 10) / 10 = 57 is appended. For 564 the last digit is below 5, so the
                        // plain copy below appends "56".
                        int numConvert = Convert.ToInt32(resultFormatched);
                        int resto = numConvert % 10;
                        if (resto >= 5)
                        {
                            numConvert += 10;
                            numConvert = numConvert / 10;
                            resultFormat += Convert.ToString(numConvert);
                            break;
                        }
                    }

                    // Expects at least two characters after the separator, since index f + 2 is
                    // read directly.
                    resultFormat += resultFormat2[f + 1].ToString();
                    resultFormat += resultFormat2[f + 2].ToString();
                    break;
                }
            }

            return resultFormat;
        }

        /// <summary>
        /// Sets FingerPrint on the stored session, creating a session that holds only this flag
        /// when none exists. Any exception is written to the console instead of propagating.
        /// </summary>
        public static void UpdateFingerPrint(bool FingerPrint)
        {
            UserSession userSession;
            try
            {
                userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                if (userSession == null)
                {
                    userSession = new UserSession();
                }

                DataManager.RealmInstance.Write(() =>
                {
                    userSession.FingerPrint = FingerPrint;
                    DataManager.RealmInstance.Add(userSession, false);
                });
            }
            catch (Exception e)
            {
                Console.Write(e.ToString());
            }
        }

        /// <summary>
        /// Performs the same upsert as UpdateFingerPrint for IsPhoneLogin, with the same creation
        /// of a new session and the same console logging on failure.
        /// </summary>
        public static void UpdateIsPhone(bool IsPhoneLogin)
        {
            UserSession userSession;
            try
            {
                userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                if (userSession == null)
                {
                    userSession = new UserSession();
                }

                DataManager.RealmInstance.Write(() =>
                {
                    userSession.IsPhoneLogin = IsPhoneLogin;
                    DataManager.RealmInstance.Add(userSession, false);
                });
            }
            catch (Exception e)
            {
                Console.Write(e.ToString());
            }
        }

        /// <summary>
        /// Performs the same upsert as UpdateFingerPrint for the AutomaticLogoff timestamp, with
        /// the same creation of a new session and the same console logging on failure.
        /// </summary>
        public static void UpdateAutomaticLogoff(DateTimeOffset AutomaticLogoff)
        {
            UserSession userSession;
            try
            {
                userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                if (userSession == null)
                {
                    userSession = new UserSession();
                }

                DataManager.RealmInstance.Write(() =>
                {
                    userSession.AutomaticLogoff = AutomaticLogoff;
                    DataManager.RealmInstance.Add(userSession, false);
                });

            }
            catch (Exception e)
            {
                Console.Write(e.ToString());
            }
        }


    }
}
