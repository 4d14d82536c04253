/*
 * Checks, without the device, the rules that screens and services rely on: document, e-mail and
 * phone validation, the facade's refusal to call out before its settings are set, header building
 * from the origin system, the mapping of failures to status codes, and local data that survives
 * only committed writes. Parallel runs are turned off for the whole assembly because these tests
 * and the device tests share static settings, Preferences, DataManager.RealmInstance and the
 * in-process backend data.
 */
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Base;
using Data.services.Result;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeLia.Tests
{
    public class CoreRulesTests
    {
        /// <summary>
        /// Each bad case differs from a good one in one way: a changed last digit, all digits
        /// equal, a digit short, or a letter in place of a digit. The RG row passes with a number
        /// that is also valid as a CPF.
        /// </summary>
        [Theory]
        [InlineData("CPF", "111.444.777-35", true)]
        [InlineData("CPF", "111.444.777-36", false)]
        [InlineData("CPF", "111.111.111-11", false)]
        [InlineData("CPF", "1114447773", false)]
        [InlineData("CPF", "111.444.77a-35", false)]
        [InlineData("CNPJ", "11.222.333/0001-81", true)]
        [InlineData("CNPJ", "11.222.333/0001-80", false)]
        [InlineData("CNPJ", "11.222.33a/0001-81", false)]
        [InlineData("RG", "111.444.777-35", true)]
        public void Documents_are_checked_by_their_check_digits(string type, string number, bool valid)
        {
            Assert.Equal(valid, CrossFunctionsUniqueId.ValidateDocument(type, number));
        }

        [Fact]
        public void Email_and_phone_rules()
        {
            Assert.True(ValidationUtility.EmailIsValid("ana.souza@example.com"));
            Assert.False(ValidationUtility.EmailIsValid("ana.souza@"));
            // +5521987654321 has nine digits after area code 21; the same number without its
            // leading 9 fails.
            Assert.True(CrossFunctionsUniqueId.ValidatePhonesBR("+5521987654321"));
            Assert.False(CrossFunctionsUniqueId.ValidatePhonesBR("+552187654321"));
            Assert.True(CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix("987654321", "Brasil", "21"));
            Assert.False(CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix("87654321", "Brasil", "21"));
            // A null country fails even with a valid nine-digit number.
            Assert.False(CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix("987654321", null));
        }

        [Fact]
        public async Task A_facade_sends_nothing_until_country_origin_and_language_are_set()
        {
            // With no country set, the facade answers at once with Success false and
            // ERROR_MINIMAL_PARAMS instead of a service response.
            BusinessBase<UserBusinessFacade>.SetCountry(null);
            var response = await UserBusinessFacade.Instance.GetProfile("ana", "secret");
            Assert.False(response.Success);
            Assert.Equal(BusinessConstants.ERROR_MINIMAL_PARAMS, response.Message);
        }

        [Fact]
        public void Header_takes_the_system_code_of_its_position()
        {
            BusinessBase<UserBusinessFacade>.SetOriginSystem("AMP");
            // Origin system AMP at position 2 gives the system code FICARIO, while the origin
            // passed in becomes SistemaOrigen. An origin system with no entry, such as XYZ, makes
            // the lookup throw KeyNotFoundException.
            var header = BusinessBase<UserBusinessFacade>.PrepareHeader("getDebtsParcelOptions", "APP", 2);
            Assert.Equal("APP", header.SistemaOrigen);
            Assert.Equal("getDebtsParcelOptions", header.Funcionalidad);
            Assert.Equal("FICARIO", header.CodSistema);
            Assert.Equal("OH", BusinessBase<UserBusinessFacade>.PrepareHeader("newRequest", OriginType.OH).SistemaOrigen);
            BusinessBase<UserBusinessFacade>.SetOriginSystem("XYZ");
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => BusinessBase<UserBusinessFacade>.PrepareHeader("getSupplies"));
        }

        [Fact]
        public void Service_errors_map_to_the_codes_the_screens_check()
        {
            // Offline maps to -1 and an HttpRequestException maps to -888456. Any other exception,
            // passed through the ref overload, maps to -999 with Success false.
            var offline = MasterBase.PrepareNoInternetResponse(new ServiceResponse());
            Assert.Equal(-1, offline.StatusCode);
            Assert.Equal(-888456, MasterBase.PrepareReponseException(new ServiceResponse(), new HttpRequestException("ssl")).StatusCode);
            var other = new ServiceResponse();
            MasterBase.PrepareReponseException(ref other, new InvalidOperationException("x"));
            Assert.Equal(-999, other.StatusCode);
            Assert.False(other.Success);

            // An HTTP failure keeps the response's own status and body: 502 and "down".
            var http = Data.services.Delegate.SupplyServiceDelegate.Instance.PrepareHttpError(new ServiceResponse(),
                new HttpResponseMessage(HttpStatusCode.BadGateway) { Content = new StringContent("down") });
            Assert.Equal(502, http.StatusCode);
            Assert.Equal("down", http.ResponseBody);

            // A business error takes CodigoResultado both as the numeric status and as the
            // message; DescripcionResultado is used for neither.
            var business = Data.services.Delegate.SupplyServiceDelegate.Instance.PrepareErrorResponse(new ServiceResponse(),
                JObject.Parse("{\"Body\":{\"CodigoResultado\":\"15\",\"DescripcionResultado\":\"Usuario no registrado\"}}"));
            Assert.Equal(15, business.StatusCode);
            Assert.Equal("15", business.Message);
        }

        [Fact]
        public void Local_data_is_kept_only_when_its_transaction_commits()
        {
            // The profile has no e-mail, and the session's userData.Email comes back as an empty
            // string, not null.
            ValidationUtility.SaveUserSession("ana@example.com", "pw", new GetProfileBody { Nombre = "Ana" });
            var session = ValidationUtility.GetSession();
            Assert.Equal("ana@example.com", session.Username);
            Assert.Equal("", session.userData.Email);

            DataManager.RealmInstance.Write(() => DataManager.RealmInstance.Add(new ListaSuministro { CodigoSuministro = "100200" }));
            // The transaction is disposed without Commit, so the RemoveAll is rolled back and the
            // supply written just before is still the only one.
            using (var transaction = DataManager.RealmInstance.BeginWrite())
            {
                DataManager.RealmInstance.RemoveAll<ListaSuministro>();
            }
            Assert.Single(DataManager.RealmInstance.All<ListaSuministro>());
            ValidationUtility.deleteSpecificSupply("100200");
            Assert.Empty(DataManager.RealmInstance.All<ListaSuministro>());

            ValidationUtility.DeleteUserSession();
            Assert.Empty(DataManager.RealmInstance.All<UserSession>());
        }
    }
}
