using Bussines.Base;
using Bussines.Properties;
using Common.functions;
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Request.User.Update;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Delegate;
using Data.services.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Bussines.Facade
{
    /// <summary>
    /// Lógica de negocio de la identidad del usuario: perfil, cuentas, login y registro.
    /// </summary>
    public class UserBusinessFacade : BusinessBase<UserBusinessFacade>
    {
        /// <summary>
        /// Canal de la app en Rio, el mismo que llevan los consentimientos y la metadata.
        /// </summary>
        private const string CHANNEL_UID = "EVVANIX_RJO_APP_BRA";

        #region GetProfile
        /// <summary>
        /// Perfil del usuario en la consola.
        /// </summary>
        /// <param name="user">Nombre de usuario (documento o e-mail)</param>
        /// <param name="pass">Contraseña</param>
        public async Task<ServiceResponse> GetProfile(string user, string pass)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            GetProfileRequest request = new GetProfileRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_GET_PROFILE),
                Body = new GetProfileBodyAUX
                {
                    TipoCliente = BusinessConstants.CLIENT_TYPE,
                    Username = user,
                    Password = pass,
                    evvanixID = BusinessConstants.EvvanixID(),
                    Idioma = BusinessConstants.LANGUAGE,
                    Origen = BusinessConstants.ORIGIN
                }
            };
            return await UserServiceDelegate.Instance.GetProfile(request);
        }

        /// <summary>
        /// Credenciales de un usuario empresa en la consola.
        /// </summary>
        public async Task<ServiceResponse> CheckCredential(string email, string password)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            CheckCredentialRequest request = new CheckCredentialRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_CHECK_CREDENTIAL),
                Body = new CheckCredentialBody
                {
                    Username = email,
                    Password = password,
                    TipoCliente = BusinessConstants.CLIENT_TYPE,
                    Idioma = BusinessConstants.LANGUAGE,
                    Origen = BusinessConstants.ORIGIN
                }
            };
            return await UserServiceDelegate.Instance.CheckCredential(request);
        }
        #endregion

        #region Login
        /// <summary>
        /// Login con usuario y contraseña. La región (RIO) es de Brasil: el cliente del login es el
        /// del país. Un 444 trae el token de migración de una cuenta del portal antiguo.
        /// </summary>
        public async Task<ServiceResponse> LoginUser(string user, string password, string region)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            LoginBody body = new LoginBody { grant_type = "password", scope = "openid", username = user, password = password };
            return await LoginServiceDelegate.Instance.LoginUser(body, BusinessConstants.COUNTRY);
        }

        /// <summary>
        /// Renueva la sesión con el refresh token guardado en el Password de la sesión.
        /// </summary>
        public async Task<ServiceResponse> RefreshToken(UserSession session, string region)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await LoginServiceDelegate.Instance.RefreshToken(session, BusinessConstants.COUNTRY);
        }

        /// <summary>
        /// Login social con el código que devolvió el proveedor.
        /// </summary>
        public async Task<ServiceResponse> SocialLogin(string code, string redirect_uri, string region)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SocialLoginBody body = new SocialLoginBody { code = code, redirect_uri = redirect_uri };
            return await LoginServiceDelegate.Instance.SocialLogin(body, BusinessConstants.COUNTRY);
        }

        /// <summary>
        /// Página de autorización del proveedor social.
        /// </summary>
        public static string GetURLSocialLogin(string provider, string region) =>
            LoginServiceDelegate.Instance.GetURLSocialLogin(provider, BusinessConstants.COUNTRY);

        /// <summary>
        /// Página de autorización del proveedor social para una plataforma (ANDROID usa su propia redirección).
        /// </summary>
        public static string GetURLFacebookForPlatform(string provider, string region, string platform) =>
            LoginServiceDelegate.Instance.GetURLFacebookForPlatform(provider, BusinessConstants.COUNTRY, platform);
        #endregion

        #region Cuentas
        /// <summary>
        /// Cuenta del usuario de la sesión guardada.
        /// </summary>
        public async Task<ServiceResponse> SearchAccountInfo(string country)
        {
            string username = DataManager.RealmInstance.All<UserSession>().FirstOrDefault()?.Username;
            return await SearchAccountInfo(username, null, null, country);
        }

        /// <summary>
        /// Cuenta por usuario; en el login social, por el e-mail del proveedor.
        /// </summary>
        public async Task<ServiceResponse> SearchAccountInfo(string user, string password, string socialemail, string country = BusinessConstants.COUNTRY)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            GetUserAccountsRequest request = new GetUserAccountsRequest
            {
                username = string.IsNullOrEmpty(socialemail) ? user : socialemail,
                personalId = ""
            };
            return await ProfileServiceDelegate.Instance.SearchAccountInfo(request, country);
        }

        /// <summary>
        /// Cuenta recién migrada, por el e-mail del cuerpo de migración.
        /// </summary>
        public async Task<ServiceResponse> SearchAccountInfoMigrationAutologin(string country) =>
            await SearchAccountInfo(DataManager.MigrationAccountBody.email, null, null, country);

        /// <summary>
        /// Usuarios (nuevos y del portal antiguo) por usuario. Sin usuario: con sesión iniciada, los
        /// de la cuenta guardada (e-mail y documento); si no, los del e-mail y documento del registro.
        /// </summary>
        public async Task<ServiceResponse> GetUserAccounts(string country, bool isLogged = false, string username = null)
        {
            if (username != null)
                return await GetUserAccountsParameters(username, "", country);
            if (isLogged)
            {
                AccountInfo account = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
                return await GetUserAccountsParameters(account?.email, account?.personalId, country);
            }
            return await GetUserAccountsParameters(DataManager.Email, DataManager.DocumentNumber, country);
        }

        /// <summary>
        /// Usuarios por usuario (e-mail o teléfono) y documento.
        /// </summary>
        public async Task<ServiceResponse> GetUserAccountsParameters(string username, string personalId, string country)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            GetUserAccountsRequest request = new GetUserAccountsRequest { username = username, personalId = personalId, personalIdCountry = country };
            return await MigrationAccountServiceDelegate.Instance.GetUserAccounts(request, country);
        }

        /// <summary>
        /// Usuarios que ya tienen el nuevo usuario elegido.
        /// </summary>
        public async Task<ServiceResponse> GetUserAccountsUsernameValidation(string country) =>
            await GetUserAccounts(country, false, DataManager.NewUsername);

        /// <summary>
        /// Usuarios por documento, con los contactos enmascarados y el key id.
        /// </summary>
        public async Task<ServiceResponse> GetUserKeyIdAccounts(GetUserAccountsRequest request, string country)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await MigrationAccountServiceDelegate.Instance.GetUserKeyIdAccounts(request, country);
        }
        #endregion

        #region OTP
        /// <summary>
        /// Envía un código al contacto (teléfono o e-mail según contactType) para el proceso dado.
        /// </summary>
        /// <param name="contact">Teléfono o e-mail al que va el código</param>
        /// <param name="username">Usuario de la cuenta</param>
        public async Task<ServiceResponse> SendMobileOTP(string country, string process, string contact, string contactType, string username)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SendOTPBody body = new SendOTPBody
            {
                process = process,
                templateName = "OTP_TEMPLATE",
                contact = contact,
                contactType = contactType,
                language = "pt_BR",
                channel = CHANNEL_UID,
                username = username,
                sessionId = Guid.NewGuid().ToString()
            };
            return await RegisterOTPServiceDelegate.Instance.SendOTP(body);
        }

        /// <summary>
        /// Envía un código a un contacto de la cuenta identificada por su key id.
        /// </summary>
        public async Task<ServiceResponse> SendMobileOTPKeyId(SendOTPBody body)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await RegisterOTPServiceDelegate.Instance.SendOTPKeyId(body);
        }

        /// <summary>
        /// Verifica el código del último envío (DataManager.VerificationID).
        /// </summary>
        public async Task<ServiceResponse> VerifyOTP(string code)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            VerifyOTPBody body = new VerifyOTPBody { verificationId = DataManager.VerificationID, code = code, metadata = PrepareMetadata() };
            return await RegisterOTPServiceDelegate.Instance.VerifyOTP(body);
        }
        #endregion

        #region Recuperación
        /// <summary>
        /// Nueva contraseña del usuario en recuperación (DataManager.resetID) con el código recibido.
        /// </summary>
        public async Task<ServiceResponse> ResetPassword(string newPassword, string code)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            ResetPasswordRequest request = new ResetPasswordRequest
            {
                username = DataManager.resetID.Value,
                newPassword = newPassword,
                verificationId = DataManager.VerificationID,
                code = code,
                metadata = PrepareMetadata()
            };
            return await ProvisioningResetServiceDelegate.Instance.ResetPassword(request);
        }

        /// <summary>
        /// Nuevo usuario (DataManager.NewUsername) en la recuperación de usuario, con el código recibido.
        /// </summary>
        public async Task<ServiceResponse> ResetUsername(string code)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            ResetUsernameRequest request = new ResetUsernameRequest
            {
                username = DataManager.resetUsername.Value,
                newUsername = DataManager.NewUsername,
                usernameType = DataManager.resetUsername.Key,
                verificationId = DataManager.VerificationID,
                code = code,
                metadata = PrepareMetadata(),
                keyId = DataManager.usernames["KEYID"]
            };
            return await ProvisioningResetServiceDelegate.Instance.ResetUsername(request);
        }

        /// <summary>
        /// Nuevo usuario (DataManager.NewUsername) de la cuenta con sesión, con el código recibido.
        /// </summary>
        public async Task<ServiceResponse> ChangeUsername(string code, string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            ChangeUsernameRequest request = new ChangeUsernameRequest
            {
                newUsername = DataManager.NewUsername,
                usernameType = DataManager.resetUsername.Key,
                verificationId = DataManager.VerificationID,
                code = code,
                metadata = PrepareMetadata()
            };
            return await ProvisioningChangeServiceDelegate.Instance.ChangeUsername(request, evvanixId);
        }

        /// <summary>
        /// Nueva contraseña de la cuenta con sesión, con la contraseña actual.
        /// </summary>
        public async Task<ServiceResponse> ChangePassword(string username, string idCliente, string currentPassword, string newPassword)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            ChangePasswordRequest request = new ChangePasswordRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_CHANGE_PASSWORD),
                Body = new ChangePasswordBody { Username = username, IdCliente = idCliente, PasswordVieja = currentPassword, PasswordNueva = newPassword }
            };
            return await UserServiceDelegate.Instance.ChangePassword(request);
        }

        /// <summary>
        /// Página web de recuperación de contraseña de la región.
        /// </summary>
        public static string GetUrlResetPasswordSFForBrazilRegions(string region) =>
            ProvisioningResetServiceDelegate.Instance.GetUrlResetPasswordSForBrazilRegions(region);
        #endregion

        #region Registro
        /// <summary>
        /// Alta de la cuenta en la consola.
        /// </summary>
        public async Task<ServiceResponse> CreateNewAccount(NewAccountBody body)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            NewAccountRequest request = new NewAccountRequest { Header = PrepareHeader(BusinessConstants.USER_CREATE_NEW_ACCOUNT), Body = body };
            return await UserServiceDelegate.Instance.CreateNewAccount(request);
        }

        /// <summary>
        /// Alta en la consola de la cuenta de identidad dada (sincronización tras el login).
        /// </summary>
        public async Task<ServiceResponse> CreateNewAccountUniqueId(AccountInfoResponse account)
        {
            string document = account.attributes?.SelectMany(a => a.claims).FirstOrDefault(c => c.name == "personalId")?.value ?? "";
            NewAccountBody body = CreateNewAccountBodySF(account.firstName, account.lastName, account.email, "CPF", document, account.phoneNumber);
            body.evvanixID = account.evvanixId;
            return await CreateNewAccount(body);
        }

        /// <summary>
        /// Alta de la cuenta de identidad.
        /// </summary>
        public async Task<ServiceResponse> CreateNewAccountUID(NewAccountBodyUniqueId body)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await RegisterAccountServiceDelegate.Instance.CreateNewAccountUniqueId(body);
        }

        /// <summary>
        /// Perfil en la consola de la cuenta recién creada.
        /// </summary>
        public async Task<ServiceResponse> SetProfile(NewAccountBody account, string document)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SetProfileRequest request = new SetProfileRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_SET_PROFILE),
                Body = new SetProfileBody
                {
                    TipoCliente = BusinessConstants.CLIENT_TYPE,
                    Username = account.Username,
                    Nombre = account.Nombre,
                    ApellidoPaterno = account.ApellidoPaterno,
                    TelefonoPrincipal = account.TelefonoPrincipal,
                    Email = account.Email,
                    TipoDocumentoUsuario = account.TipoDocumento,
                    NumeroDocumentoUsuario = document,
                    Origen = BusinessConstants.ORIGIN
                }
            };
            return await UserServiceDelegate.Instance.SetProfile(request);
        }

        /// <summary>
        /// Perfil en la consola de la cuenta migrada.
        /// </summary>
        public async Task<ServiceResponse> SetProfileMigration(string evvanixId, string idCliente, string firstName, string lastName, string phone,
            string email, string documentType, string documentNumber, string use)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SetProfileMigrationRequest request = new SetProfileMigrationRequest
            {
                Header = PrepareHeader("setProfileMigration"),
                Body = new SetProfileMigrationBody
                {
                    TipoCliente = BusinessConstants.CLIENT_TYPE,
                    Username = email,
                    Nombre = firstName,
                    ApellidoPaterno = lastName,
                    TelefonoPrincipal = phone,
                    Email = email,
                    TipoDocumentoUsuario = documentType,
                    NumeroDocumentoUsuario = documentNumber,
                    Origen = BusinessConstants.ORIGIN,
                    IdCliente = idCliente,
                    evvanixID = evvanixId,
                    Uso = use
                }
            };
            return await UserServiceDelegate.Instance.SetProfileMigration(request);
        }

        /// <summary>
        /// Agrega a la cuenta el documento de Brasil ("CPF-número").
        /// </summary>
        public async Task<ServiceResponse> AddPersonalId(string typeDocument, string document, string evvanixId)
        {
            AddPersonalIdRequest request = new AddPersonalIdRequest
            {
                attributes = new[]
                {
                    new UserAttributes
                    {
                        country = BusinessConstants.COUNTRY,
                        claims = new[] { new Claim { name = "personalId", value = typeDocument + "-" + document } }
                    }
                }
            };
            return await AddPersonalIdAllCountries(request, evvanixId);
        }

        /// <summary>
        /// Agrega a la cuenta el documento de cualquier país.
        /// </summary>
        public async Task<ServiceResponse> AddPersonalIdAllCountries(AddPersonalIdRequest request, string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await RegisterAccountServiceDelegate.Instance.AddPersonalId(request, evvanixId);
        }

        /// <summary>
        /// Baja de la cuenta de identidad.
        /// </summary>
        public async Task<ServiceResponse> DeleteAccount(string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            DeleteAccountRequest request = new DeleteAccountRequest { metadata = PrepareMetadata() };
            return await RegisterAccountServiceDelegate.Instance.DeleteAccount(request, evvanixId);
        }

        /// <summary>
        /// Estado del registro (R2, R3, M2, M4, D1) de la cuenta o del documento dado.
        /// </summary>
        public async Task<ServiceResponse> ChangeStatus(string statusCode, string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            ChangeStatusRequest request = new ChangeStatusRequest
            {
                country = BusinessConstants.COUNTRY,
                statusUID = statusCode,
                evvanixID = evvanixId,
                username = DataManager.Email
            };
            return await ChangeStatusServiceDelegate.Instance.ChangeStatus(request);
        }
        #endregion

        #region Migración
        /// <summary>
        /// Cuerpo de la cuenta migrada: el documento, los consentimientos y la metadata del registro,
        /// con el token de migración.
        /// </summary>
        /// <param name="phonePrefix">Prefijo elegido, ej: "Brasil,(+55)"</param>
        public MigrationAccountBody CreateMigrationAccountBody(string country, string phonePrefix, string phone, string email, string firstName, string lastName)
        {
            NewAccountBodyUniqueId account = CreateNewAccountBodyUniqueId(firstName, lastName, email, null, country);
            return new MigrationAccountBody
            {
                token = DataManager.MigrationToken,
                email = email,
                firstName = firstName,
                lastName = lastName,
                phoneNumber = CrossFunctionsUniqueId.CleanupPrefix(phonePrefix) + phone,
                countryCode = country,
                attributes = account.attributes,
                consents = account.consents,
                metadata = account.metadata
            };
        }

        /// <summary>
        /// Alta de la cuenta de identidad de un usuario del portal antiguo.
        /// </summary>
        public async Task<ServiceResponse> MigrationAccount(MigrationAccountBody body)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await MigrationAccountServiceDelegate.Instance.MigrationAccount(body);
        }

        /// <summary>
        /// Datos del usuario del portal antiguo por el token de migración.
        /// </summary>
        public async Task<ServiceResponse> GetLegacyUser(GetLegacyUserRequest request)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await MigrationLegacyServiceDelegate.Instance.GetLegacyUser(request);
        }

        /// <summary>
        /// Login de la cuenta migrada con el token de migración.
        /// </summary>
        public async Task<ServiceResponse> MigrationAutologin(string country)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            MigrationAutologinRequest request = new MigrationAutologinRequest { token = DataManager.MigrationToken, channel = CHANNEL_UID };
            return await MigrationAccountServiceDelegate.Instance.MigrationAutologin(request);
        }

        /// <summary>
        /// Avisa al usuario que su cuenta fue migrada.
        /// </summary>
        public async Task<ServiceResponse> NotifyMigrationUser(string country, string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            NotifyUserMigrationRequest request = new NotifyUserMigrationRequest { token = DataManager.MigrationToken, metadata = PrepareMetadata() };
            return await MigrationAccountEvvanixIdServiceDelegate.Instance.NotifyMigrationUser(request, evvanixId);
        }

        /// <summary>
        /// Une una cuenta del portal antiguo a la cuenta con sesión.
        /// </summary>
        public async Task<ServiceResponse> MergeAccount(MergeRequest request, string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await MigrationAccountEvvanixIdServiceDelegate.Instance.MergeAccount(request, evvanixId);
        }

        /// <summary>
        /// Une una cuenta del portal antiguo a la cuenta migrada.
        /// </summary>
        public async Task<ServiceResponse> MergeAccountMigrationProcess(MergeMigrationRequest request, string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await MigrationAccountEvvanixIdServiceDelegate.Instance.MergeAccountMigrationProcess(request, evvanixId);
        }
        #endregion

        #region Consentimientos
        /// <summary>
        /// Textos de los consentimientos de la app.
        /// </summary>
        public async Task<ServiceResponse> RetrieveConsents()
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await RegisterConsentServiceDelegate.Instance.RetrieveConsents(PrepareConsentsRequest("75", CHANNEL_UID));
        }

        /// <summary>
        /// Consentimientos de la app dados por el usuario.
        /// </summary>
        public async Task<ServiceResponse> RetrieveUserConsents(string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await RegisterConsentServiceDelegate.Instance.RetrieveUserConsents(PrepareConsentsRequest("75", CHANNEL_UID), evvanixId);
        }

        /// <summary>
        /// Consentimientos de contacto (teléfono y e-mail) dados por el usuario en la web.
        /// </summary>
        public async Task<ServiceResponse> RetrieveUserConsentsForWebChannel(string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            return await RegisterConsentServiceDelegate.Instance.RetrieveUserConsents(PrepareConsentsRequest("56", "EVVANIX_RJO_WEB_BRA"), evvanixId);
        }

        /// <summary>
        /// Da en la app los consentimientos guardados (DataManager.UserConsents), como en el registro.
        /// </summary>
        public async Task<ServiceResponse> UpdateUserConsents(string evvanixId)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            var request = new Data.models.Request.User.Create.UpdateUserConsents
            {
                consents = CreateNewAccountBodyUniqueId(null, null, null, null, BusinessConstants.COUNTRY).consents
            };
            return await RegisterConsentServiceDelegate.Instance.UpdateUserConsents(request, evvanixId);
        }
        #endregion

        #region Datos del cliente
        /// <summary>
        /// Datos del contrato del suministro.
        /// </summary>
        public async Task<ServiceResponse> GetContract(string idCliente, string supply)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            GetContractRequest request = new GetContractRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_GET_CONTRACT),
                Body = new GetContractBody { codigoEmpresa = BusinessConstants.CODE_COMPANY, installationNumber = supply, docNumber = idCliente }
            };
            return await UserServiceDelegate.Instance.GetContract(request);
        }

        /// <summary>
        /// Actualiza los datos del contrato del suministro.
        /// </summary>
        public async Task<ServiceResponse> SetContract(string supply, string idCliente, string userDocumentType, string userDocumentNum, string maternalSurname,
            string birthday, string legalRepresentativeName, string legalRepresentativeCpf, string conjugeName, string conjugeCpf)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SetContractRequest request = new SetContractRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_SET_CONTRACT),
                Body = new SetContractRequestBody
                {
                    codigoEmpresa = BusinessConstants.CODE_COMPANY,
                    installationNumber = supply,
                    docNumber = idCliente,
                    userDocumentType = userDocumentType,
                    userDocumentNum = userDocumentNum,
                    maternalSurname = maternalSurname,
                    birthday = birthday,
                    legalRepresentativeName = legalRepresentativeName,
                    legalRepresentativeCpf = legalRepresentativeCpf,
                    conjugeName = conjugeName,
                    conjugeCpf = conjugeCpf
                }
            };
            return await UserServiceDelegate.Instance.SetContract(request);
        }

        /// <summary>
        /// Medios de contacto del cliente.
        /// </summary>
        public async Task<ServiceResponse> GetContact(string idCliente, string supply)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            GetContactRequest request = new GetContactRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_GET_CONTACT),
                Body = new GetContactBody { codigoEmpresa = BusinessConstants.CODE_COMPANY, installationNumber = supply, docNumber = idCliente }
            };
            return await UserServiceDelegate.Instance.GetContact(request);
        }

        /// <summary>
        /// Actualiza los medios de contacto del cliente: teléfonos con su DDD y e-mail.
        /// </summary>
        public async Task<ServiceResponse> SetContact(string supply, string idCliente, string phone1, string phone2, string phone3, string phone4, string phone5, string email)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SetContactRequest request = new SetContactRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_SET_CONTACT),
                Body = new SetContactBody
                {
                    codigoEmpresa = BusinessConstants.CODE_COMPANY,
                    installationNumber = supply,
                    docNumber = idCliente,
                    phone1 = phone1,
                    phone2 = phone2,
                    phone3 = phone3,
                    phone4 = phone4,
                    phone5 = phone5,
                    email = email
                }
            };
            return await UserServiceDelegate.Instance.SetContact(request);
        }

        /// <summary>
        /// Respuesta del cliente al modal de confirmación de datos.
        /// </summary>
        public async Task<ServiceResponse> SetDataConfirmation(string supply, string idCliente, string modalDataConfirmation)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SetDataConfirmationRequest request = new SetDataConfirmationRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_SET_DATA_CONFIRMATION),
                Body = new SetDataConfirmationBody
                {
                    codigoEmpresa = BusinessConstants.CODE_COMPANY,
                    installationNumber = supply,
                    docNumber = idCliente,
                    modalDataConfirmation = modalDataConfirmation
                }
            };
            return await UserServiceDelegate.Instance.SetDataConfirmation(request);
        }

        /// <summary>
        /// Guarda los consentimientos LGPD del contrato y pide el envío o la descarga de los términos.
        /// </summary>
        public async Task<ServiceResponse> SetConsentTerm(SetConsentTermBody body)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            body.codigoEmpresa = BusinessConstants.CODE_COMPANY;
            SetConsentTermRequest request = new SetConsentTermRequest { Header = PrepareHeader(BusinessConstants.USER_SET_CONSENT_TERM), Body = body };
            return await UserServiceDelegate.Instance.SetConsentTerm(request);
        }

        /// <summary>
        /// Pide el informe de los datos personales marcados, por e-mail o para descargar.
        /// </summary>
        public async Task<ServiceResponse> ReportGeneration(ReportGenerationBody body)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            body.codigoEmpresa = BusinessConstants.CODE_COMPANY;
            ReportGenerationRequest request = new ReportGenerationRequest { Header = PrepareHeader(BusinessConstants.USER_REPORT_GENERATION), Body = body };
            return await UserServiceDelegate.Instance.ReportGeneration(request);
        }
        #endregion

        #region Correo
        /// <summary>
        /// Envía un correo (denuncias) con sus adjuntos.
        /// </summary>
        public async Task<ServiceResponse> SendMail(string subject, string text, List<string> to, List<Parametro> attachments)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            SendMailRequest request = new SendMailRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_SEND_MAIL),
                Body = new SendMailBody { CodigoPais = BusinessConstants.COUNTRY, AsuntoCorreo = subject, CuerpoCorreo = text, ListaCorreo = to, ListaParametro = attachments }
            };
            return await UserServiceDelegate.Instance.SendMail(request);
        }

        /// <summary>
        /// Suscribe el suministro a la factura digital en el e-mail dado.
        /// </summary>
        public async Task<ServiceResponse> VirtualInvoiceSendConfirmationMail(string supply, string email)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            VirtualInvoiceSendConfirmationMailRequest request = new VirtualInvoiceSendConfirmationMailRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_SEND_CONFIRMATION_MAIL),
                Body = new VirtualInvoiceSendConfirmationMailBody
                {
                    NumeroSuministro = supply,
                    EmailPrincipal = email,
                    FaturaPorEmailID = "S",
                    Canal = BusinessConstants.CHANNEL,
                    CodigoEmpresa = BusinessConstants.CODE_COMPANY
                }
            };
            return await UserServiceDelegate.Instance.VirtualInvoiceSendConfirmationMail(request);
        }

        /// <summary>
        /// Cambia el e-mail de la factura digital del suministro, o la da de baja.
        /// </summary>
        /// <param name="invoiceByEmail">"S" factura por e-mail, "N" baja</param>
        /// <param name="consent">Consentimiento del cliente ("true")</param>
        public async Task<ServiceResponse> VirtualInvoiceModifyMail(string supply, string email, string invoiceByEmail, string consent)
        {
            if (ValidateCountryParams())
                return MinimalParamsResponse();
            VirtualInvoiceModifyEmailRequest request = new VirtualInvoiceModifyEmailRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_MODIFY_MAIL),
                Body = new VirtualInvoiceModifyEmailBody
                {
                    NumeroSuministro = supply,
                    EmailPrincipal = email,
                    FaturaPorEmailID = invoiceByEmail,
                    Canal = BusinessConstants.CHANNEL,
                    CodigoEmpresa = BusinessConstants.CODE_COMPANY
                }
            };
            return await UserServiceDelegate.Instance.VirtualInvoiceModifyMail(request);
        }
        #endregion

        #region Auxiliares
        /// <summary>
        /// Respuesta cuando falta parametrizar país, origen o idioma: no se llama al servicio.
        /// </summary>
        private static ServiceResponse MinimalParamsResponse() =>
            new ServiceResponse { Success = false, Message = BusinessConstants.ERROR_MINIMAL_PARAMS };

        private static Metadata PrepareMetadata() => new Metadata { language = "pt_BR", processChannel = CHANNEL_UID };

        private static RetrieveConsentsRequest PrepareConsentsRequest(string group, string channel) =>
            new RetrieveConsentsRequest { Group = group, Channel = channel, Language = "pt_BR" };
        #endregion
    }
}
