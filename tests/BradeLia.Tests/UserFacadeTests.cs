/*
 * Exercises the user facade's identity calls in xUnit tests: password login, token refresh,
 * account lookup by document, one-time code sending and checking, registration, password reset and
 * consents. Every test goes through UserBusinessFacade.Instance. Several facade calls take no
 * parameter for some inputs the test sets in the static DataManager fields, so each test fills
 * those fields before the call that needs them. The constructor sets country, origin system and
 * language on the static base before each test, and Dispose clears DataManager afterwards.
 * Responses arrive as ServiceResponse, and the helpers turn a body into a typed response through a
 * JSON round trip.
 */
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The identity jobs through UserBusinessFacade, its delegates and the backend stand-in.
    /// </summary>
    public class UserFacadeTests : IDisposable
    {
        /// <summary>
        /// Expression-bodied, so Instance is read on every use and no test keeps its own facade
        /// reference.
        /// </summary>
        private static UserBusinessFacade Facade => UserBusinessFacade.Instance;

        public UserFacadeTests()
        {
            // xUnit creates a new class instance for each test, so these static settings are
            // applied again before every test method.
            BusinessBase<UserBusinessFacade>.SetCountry("BR");
            BusinessBase<UserBusinessFacade>.SetOriginSystem("AMP");
            BusinessBase<UserBusinessFacade>.SetLanguage("pR");
        }

        /// <summary>
        /// The values these tests put in DataManager stand for screens the other tests go through.
        /// </summary>
        public void Dispose()
        {
            // The chained assignment nulls all five fields so a value left by one test, such as a
            // VerificationID, cannot reach the next test's DataManager-driven calls.
            DataManager.Email = DataManager.DocumentNumber = DataManager.Phone = DataManager.UserConsents = DataManager.VerificationID = null;
            // KeyValuePair is a struct, so it is reset to its default with both key and value
            // null.
            DataManager.resetID = new KeyValuePair<string, string>();
        }

        /// <summary>
        /// The screens read an identity response by writing its body back to JSON.
        /// </summary>
        private static T As<T>(ServiceResponse response) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(response.ResponseBody));

        /// <summary>
        /// Sends a code as the screens do and gives the code the backend wrote to its console.
        /// </summary>
        private static async Task<string> SendCode(string process, string contact, string contactType, string username)
        {
            // The first argument is the country, matching the one set in the constructor.
            var sent = await Facade.SendMobileOTP("BR", process, contact, contactType, username);
            Assert.True(sent.Success);
            // The later VerifyOTP and ResetPassword calls receive only the code, so the id kept
            // here is the only link these tests give them to this send.
            DataManager.VerificationID = As<SendOTPResponse>(sent).verificationId;
            // Codes is keyed by verification id, and each entry holds the sent code under "code".
            return Backend.Db.Codes[DataManager.VerificationID]["code"].ToString();
        }

        /// <summary>
        /// Adds one and wraps at a million, then pads to six digits, so a six-digit code always
        /// maps to a different one: "000123" gives "000124", "999999" gives "000000".
        /// </summary>
        private static string OtherCode(string code) => ((int.Parse(code) + 1) % 1000000).ToString("D6");

        /// <summary>
        /// Registers a new account with the body the check-in screen builds, consents loaded as the
        /// public home loads them.
        /// </summary>
        private static async Task<ServiceResponse> Register(string email, string cpf, string phone, bool withConsents = true)
        {
            // Consents, document and phone are stored before the body is built because the builder
            // is not passed them.
            DataManager.UserConsents = JsonConvert.SerializeObject((await Facade.RetrieveConsents()).ResponseBody);
            DataManager.DocumentNumber = cpf;
            DataManager.Phone = phone;
            var body = Facade.CreateNewAccountBodyUniqueId("Bruno", "Alves", email, "Bruno@2025", "BR");
            // An empty array makes the account start with no consents, which the consents test
            // relies on.
            if (!withConsents)
                body.consents = new UserConsents[0];
            return await Facade.CreateNewAccountUID(body);
        }

        [Fact]
        public async Task Password_login_gives_a_session_or_the_migration_of_an_old_portal_account()
        {
            var login = await Facade.LoginUser("ana.souza@example.com", "Bradelia@2024", "RIO");
            Assert.True(login.Success);
            // On success the body is a DataSession, and a refresh token must be present.
            Assert.False(string.IsNullOrEmpty(((DataSession)login.ResponseBody).refresh_token));

            var wrong = await Facade.LoginUser("ana.souza@example.com", "Errada@2024", "RIO");
            Assert.False(wrong.Success);
            Assert.Equal(400, wrong.StatusCode);

            var legacy = await Facade.LoginUser("marina.ribeiro@example.com", "Marina@2019", "RIO");
            // An old-portal account gets status 444 instead of a session, and its body is the
            // token string that GetLegacyUser takes.
            Assert.Equal(444, legacy.StatusCode);
            var user = await Facade.GetLegacyUser(new GetLegacyUserRequest { token = (string)legacy.ResponseBody });
            Assert.Contains(As<GetLegacyUserResponse>(user).claims, c => c.name == "personalId" && c.value == "71460325826");
        }

        [Fact]
        public async Task Refresh_token_renews_the_session_once()
        {
            var login = await Facade.LoginUser("ana.souza@example.com", "Bradelia@2024", "RIO");
            // The refresh token travels in the session's Password field.
            var session = new UserSession { Password = ((DataSession)login.ResponseBody).refresh_token };

            var renewed = await Facade.RefreshToken(session, "RIO");
            Assert.True(renewed.Success);
            Assert.NotEqual(session.Password, ((DataSession)renewed.ResponseBody).refresh_token);
            // An unknown refresh token is rejected with 400.
            Assert.Equal(400, (await Facade.RefreshToken(new UserSession { Password = "desconhecido" }, "RIO")).StatusCode);
        }

        [Fact]
        public async Task Accounts_are_found_by_document()
        {
            // The username is empty, so the lookup rests on the document number and its country.
            var request = new GetUserAccountsRequest { username = "", personalId = "52998224725", personalIdCountry = "BR" };
            var user = Assert.Single(As<GetUserKeyIdAccountsResponse>(await Facade.GetUserKeyIdAccounts(request, "BR")).Users);
            Assert.True(user.isEvvanixId);
            Assert.Equal("KID0F3A77C91B22", user.usernames.keyId);

            // Completing an old-portal account: the typed e-mail and document find the account
            // still to migrate, and no new one.
            DataManager.Email = "marina.costa@example.com";
            // The document carries a prefix here, unlike the bare number passed to
            // GetUserKeyIdAccounts above.
            DataManager.DocumentNumber = "CPF-71460325826";
            var legacy = Assert.Single(As<GetUserAccountsResponse>(await Facade.GetUserAccounts("BR", false, null)).Users);
            Assert.False(legacy.isEvvanixId);
        }

        [Fact]
        public async Task Code_sent_is_verified_only_with_the_right_code()
        {
            var code = await SendCode("REGISTRATION", "+5521900001111", "PHONE", "codigo@example.com");

            // The wrong code is tried first, and the right code still succeeds afterwards.
            var wrong = await Facade.VerifyOTP(OtherCode(code));
            Assert.False(wrong.Success);
            Assert.Equal(20002, wrong.StatusCode);

            var right = await Facade.VerifyOTP(code);
            Assert.True(right.Success);
            Assert.True(As<VerifyOTPResponse>(right).success);
        }

        [Fact]
        public async Task New_account_logs_in_and_its_e_mail_cannot_register_twice()
        {
            var created = await Register("bruno.alves@example.com", "11144477735", "+5521911112222");
            Assert.True(created.Success);
            // The new account's id must begin with the prefix checked here.
            Assert.StartsWith("EVX", As<NewAccountResponseDTT>(created).evvanixId);
            Assert.True((await Facade.LoginUser("bruno.alves@example.com", "Bruno@2025", "RIO")).Success);

            // The same e-mail is rejected with 409 even though document and phone are empty.
            var again = await Register("bruno.alves@example.com", "", "");
            Assert.False(again.Success);
            Assert.Equal(409, again.StatusCode);
        }

        [Fact]
        public async Task Password_is_reset_with_the_code_sent_to_the_e_mail()
        {
            const string email = "rafael.nunes@example.com";
            // The account must exist before a reset, and resetID names the channel and the contact
            // it is reached by.
            await Register(email, "", "+5521922223333");
            DataManager.resetID = new KeyValuePair<string, string>("EMAIL", email);
            var code = await SendCode("RESET_PASSWORD", email, "EMAIL", email);

            // A wrong code is refused with 20002, and the later login proves that only the right
            // code changed the password.
            Assert.Equal(20002, (await Facade.ResetPassword("Nova@2025", OtherCode(code))).StatusCode);
            Assert.True((await Facade.ResetPassword("Nova@2025", code)).Success);
            Assert.True((await Facade.LoginUser(email, "Nova@2025", "RIO")).Success);
        }

        [Fact]
        public async Task Consents_are_retrieved_and_given_in_the_app()
        {
            var created = await Register("lucia.prado@example.com", "", "+5521933334444", withConsents: false);
            string evvanixId = As<NewAccountResponseDTT>(created).evvanixId;
            // A local function, so each call fetches the consents again rather than reusing the
            // first result.
            async Task<Consent[]> UserConsents() => As<RetrieveConsentsResponse>(await Facade.RetrieveUserConsents(evvanixId)).Consents;
            Assert.All(await UserConsents(), c => Assert.False(c.Given));

            // The update is given only the account id, and afterwards the three consents come back
            // in this order, all given.
            Assert.True((await Facade.UpdateUserConsents(evvanixId)).Success);
            var consents = await UserConsents();
            Assert.Equal(new[] { "119", "120", "121" }, consents.Select(c => c.Id));
            Assert.All(consents, c => Assert.True(c.Given));
        }
    }
}
