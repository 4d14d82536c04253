/*
 * Builds the deep link that opens a bank app for a payment, picking the link by bank name.
 * GetUrlBank hands off to one helper per known bank, and any other name, null included, returns
 * DEFAULT_URL. For the first bank, the helper replaces "[CODE]" with the bar code. When it gets no
 * client id, that helper reads the stored UserSession from the Realm and keeps it in the
 * userSession field.
 */
using System.Linq;
using Data;
using Data.models.Session;
using Realms;

namespace Common.functions
{
    public class BankManagerUtils
    {
        private UserSession userSession = new UserSession();

        public const string BANK_SANTANDER = "Santander";
        public const string BANK_ITAU = "Itaú";
        public const string SANTANDER_CPF_URL = "santanderpf://deeplink?tela=[CODE]";
        public const string SANTANDER_CNPJ_URL = "santanderpj://deeplink?tela=[CODE]";
        public const string ITAU_URL = "itauvarejo://pagamentos?barcode=[CODE]";
        public const string ITAU_PERSONALITE_URL = "itaupersonnalite://pagamentos?barcode=[CODE]";
        public const string ITAU_EMPRESAS_URL_IPHONE = "itauempresas://pagamentos";

        public const string DEFAULT_URL = "https://evvanix.com.br";

        public string GetUrlBank(string bankName, string barCode, string clientID = null, bool isTypeItauGeneral = false, bool isIphone = false, string districtCode = "UNDEFINED")
        {
            switch (bankName)
            {
                case BANK_SANTANDER:
                    return GetSantanderUrl(barCode, clientID);
                case BANK_ITAU:
                    return GetItauUrl(districtCode, isTypeItauGeneral, isIphone);
                default:
                    return DEFAULT_URL;
            }
        }

        /// <summary>
        /// Count() counts characters: exactly 11 selects the CPF link, and any other length selects
        /// the CNPJ link. For example, an 11-character id with barCode "999" gives the CPF link
        /// ending "tela=999". With a null or empty clientID, a UserSession with userData must
        /// already be stored.
        /// </summary>
        public string GetSantanderUrl(string barCode, string clientID = null)
        {
            if (string.IsNullOrEmpty(clientID))
            {
                userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                clientID = userSession.userData.IdCliente;
            }

            if (clientID.Count() == 11)
            {
                return SANTANDER_CPF_URL.Replace("[CODE]", barCode);
            }

            return SANTANDER_CNPJ_URL.Replace("[CODE]", barCode);
        }

        public string GetItauUrl(string districtCode, bool isTypeItauGeneral = false, bool isIphone = false)
        {
            // The comparison with "TORNERO" is exact and case sensitive. The default "UNDEFINED"
            // never matches, so non-iPhone devices and other districts get the personnalite link
            // unless the general Itau link is asked for.
            if (isIphone && districtCode == "TORNERO")
            {
                return isTypeItauGeneral ? ITAU_URL : ITAU_EMPRESAS_URL_IPHONE;
            }

            return isTypeItauGeneral ? ITAU_URL : ITAU_PERSONALITE_URL;
        }
    }

}
