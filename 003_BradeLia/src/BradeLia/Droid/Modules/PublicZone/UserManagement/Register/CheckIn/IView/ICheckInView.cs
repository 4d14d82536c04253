/*
 * Registration screen contract. The screen supplies its Context and the fingerprint switch state,
 * and it is told where to navigate after each registration step.
 */
using Android.Content;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.IView
{
    /// <summary>
    /// Contract for the registration form.
    /// </summary>
    public interface ICheckInView
    {
        Context GetContext();
        bool SwitchFingerPrint();
        void NavigateToVerifyCheckIn();
        void NavigateToFinishCheckIn();
        void NavigateToOptionAlreadyRegister(bool isEmail);
        void NavigateToMerge();
        void NavigateToVerifyHome();
        void NavigateToSslAlert();
    }
}
