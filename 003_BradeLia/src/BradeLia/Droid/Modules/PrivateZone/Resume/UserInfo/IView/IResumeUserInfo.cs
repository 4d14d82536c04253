/*
 * User info card: receives styled text as a SpannableStringBuilder, returns a checking value as a
 * string, or shows an error.
 */
using Android.Text;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo.IView
{
    public interface IResumeUserInfo
    {
        void ShowUserError();
        void SetUserInfo(SpannableStringBuilder text);
        string GetUserCheckingInfo();
        void NavigateToSslAlert();
    }
}
