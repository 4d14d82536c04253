/*
 * Receives fingerprint results for the login screen. Start begins authentication through the
 * activity's fingerprint manager. A success calls the fragment's fingerprint login. An error
 * passes the biometric error title and the system's message to the fragment's dialog. Both public
 * fields must be set before Start is called.
 */
using Android.App;
using Android.OS;
using AndroidX.Core.Hardware.Fingerprint;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.Fragment
{
    /// <summary>
    /// Fingerprint check of the login screen: a recognised fingerprint logs in, an error shows the
    /// blocked-fingerprint dialog.
    /// </summary>
    public class AuthCallback : FingerprintManagerCompat.AuthenticationCallback
    {
        public Activity _activity;
        public LoginUserFragment _loginUserFragment;

        public void Start(Bundle savedInstanceState)
        {
            FingerprintManagerCompat.From(_activity).Authenticate(null, 0, null, this, null);
        }

        public override void OnAuthenticationSucceeded(FingerprintManagerCompat.AuthenticationResult result)
        {
            _loginUserFragment.LoginFingerPrint();
        }

        public override void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString)
        {
            _loginUserFragment.ShowErrorFingerPrintDialog(_activity.GetString(Resource.String.error_biometric_title), errString?.ToString());
        }
    }
}
