using System.Linq;
using Android.App;
using Android.Widget;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangePassword.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangePassword
{
    /// <summary>
    /// The logged user's new password: the current one, and a new one that keeps the password rules
    /// and is typed twice alike.
    /// </summary>
    public class ChangePasswordPresenter : BasePresenter
    {
        private IChangePasswordView view;

        public ChangePasswordPresenter(IChangePasswordView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// The button is enabled once the current password is given and the new one has eight
        /// characters, an upper and a lower case letter, a number and a special character, and
        /// matches its confirmation (the mismatch shows under the confirmation).
        /// </summary>
        public void TextChangeEditText(EditText txtCurrentPassword, EditText txtNewPassword, EditText txtConfirmNewPassword, TextInputLayout tilConfirmNewPassword, Button btnChangePassword)
        {
            var newPassword = txtNewPassword.Text;
            var itEquals = txtConfirmNewPassword.Text.Equals(newPassword);
            tilConfirmNewPassword.Error = itEquals || txtConfirmNewPassword.Text.Length == 0 ? null : CommonsConstantsBR_RIO.MESSAGE_RECOVERPASS_INVALIDREENTERPASS;
            btnChangePassword.Enabled = txtCurrentPassword.Text.Length > 0 && itEquals && newPassword.Trim().Length >= 8
                && TransverseUtilitiesAndroid.ValidUpperCase(newPassword) && TransverseUtilitiesAndroid.ValidLowerCase(newPassword)
                && TransverseUtilitiesAndroid.ValidNumberPass(newPassword) && TransverseUtilitiesAndroid.ValidSpecialChar(newPassword);
        }

        /// <summary>
        /// A wrong current password shows the service's error and leaves the form as it was.
        /// </summary>
        public async void ClickChangePassword(Activity activity, Button btnChangePassword, string currentPassword, string newPassword)
        {
            btnChangePassword.Enabled = false;
            LoadingDialog.ViewDialogoLoading(activity);
            var session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            var response = await BusinessBase<UserBusinessFacade>.Instance.ChangePassword(session?.Username, session?.userData?.IdCliente, currentPassword, newPassword);
            if (await SSLExceptionManagerCore.RetrieveResponse(response, this)) return;
            LoadingDialog.CloseDialogoLoading();
            btnChangePassword.Enabled = true;
            if (response.Success)
                view?.NavigateToMyEvvanix();
            else
                ValidationAndroid.ShowErrorMessage(response, activity);
        }
    }
}
