using System;
using System.Linq;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Contact.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.Contact.Presenter
{
    /// <summary>
    /// Checks the customer's phones and e-mail and saves them for the principal supply.
    /// </summary>
    public class ContactMyDataPresenter : BasePresenter
    {
        IContactMyData _view;
        SupplyPrincipal supply;
        UserSession userSession;

        public ContactMyDataPresenter(IContactMyData view)
        {
            _view = view;
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        /// <summary>
        /// Every field is checked (not only up to the first wrong one), so each shows its error.
        /// </summary>
        internal bool ButtonIsEnabled =>
            ValidatePhone(_view.GetPhoneOne(), _view.ShowPhoneOneError) & ValidatePhone(_view.GetPhoneTwo(), _view.ShowPhoneTwoError)
            & ValidatePhone(_view.GetPhoneThree(), _view.ShowPhoneThreeError) & ValidatePhone(_view.GetPhoneFour(), _view.ShowPhoneFourError)
            & ValidatePhone(_view.GetPhoneFive(), _view.ShowPhoneFiveError) & ValidateEmail();

        /// <summary>
        /// A phone may be left empty; one given is a mobile or a landline with its area code (DDD).
        /// </summary>
        private static bool ValidatePhone(string phone, Action<bool, string> showError)
        {
            var value = ValidationsUtiils.Unmask(phone);
            var isValid = value == string.Empty || value.CellPhoneIsValid() || value.PhoneIsValid();
            showError(isValid, isValid ? string.Empty : value.DDD_IsValid() ? "Digite um telefone válido" : "DDD inválido");
            return isValid;
        }

        private bool ValidateEmail()
        {
            var isValid = _view.GetEmail().EmailIsValid();
            _view.ShowEmailError(isValid);
            return isValid;
        }

        internal async Task CallSetContact()
        {
            string phone1 = ValidationsUtiils.Unmask(_view.GetPhoneOne()), phone2 = ValidationsUtiils.Unmask(_view.GetPhoneTwo());
            string phone3 = ValidationsUtiils.Unmask(_view.GetPhoneThree()), phone4 = ValidationsUtiils.Unmask(_view.GetPhoneFour()), phone5 = ValidationsUtiils.Unmask(_view.GetPhoneFive());
            var response = await BusinessBase<UserBusinessFacade>.Instance.SetContact(supply?.CodigoSuministro, userSession?.userData?.IdCliente, phone1, phone2, phone3, phone4, phone5, _view.GetEmail());
            if (!response.Success)
            {
                _view.ShowError();
                return;
            }
            // The first two phones are kept as my data reads them: area code and number apart.
            _view.UpdateBundle(new ContactDTO(LGPDHelper.HandlePhoneNumber(Number(phone1)), LGPDHelper.HandlePhoneNumber(Number(phone2)), phone3, phone4, phone5,
                LGPDHelper.HandlePrefix(phone1, AreaCode(phone1)), LGPDHelper.HandlePrefix(phone2, AreaCode(phone2)), _view.GetEmail(), null, null, null));
            _view.ShowSuccess();
        }

        private static string AreaCode(string phone) => phone.Length > 2 ? phone.Substring(0, 2) : string.Empty;
        private static string Number(string phone) => phone.Length > 2 ? phone.Substring(2) : phone;

        public override void OnDestroy()
        {
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
