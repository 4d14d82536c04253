/*
 * Contact data view contract: five phone getters and an email getter each have a matching error
 * method; the phone ones take an isValid flag and a message, the email one only the flag.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.Contact.IView
{
    public interface IContactMyData
    {
        void ShowError();
        void ShowForm(ContactDTO contactDTO);
        string GetPhoneOne();
        string GetPhoneTwo();
        string GetPhoneThree();
        string GetPhoneFour();
        string GetPhoneFive();
        string GetEmail();
        void ShowPhoneOneError(bool isValid, string message);
        void ShowPhoneTwoError(bool isValid, string message);
        void ShowPhoneThreeError(bool isValid, string message);
        void ShowPhoneFourError(bool isValid, string message);
        void ShowPhoneFiveError(bool isValid, string message);
        void ShowEmailError(bool isValid);
        void ShowSuccess();
        /// <summary>
        /// UpdateBundle receives a ContactDTO, the same type ShowForm fills the form from.
        /// </summary>
        void UpdateBundle(ContactDTO contactDTO);
        void NavigateToSslAlert();
    }
}
