/*
 * Hosts the change-password form and passes its input to ChangePasswordPresenter. OnViewCreated
 * runs after FindViews has bound the fields. It creates the presenter and masks the three fields
 * as passwords. After any edit in any of them, it asks the presenter to check all three again,
 * which sets the confirmation error and whether the button is enabled. The button sends the
 * current and the new password. On success the presenter calls NavigateToMyEvvanix, which
 * navigates up.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangePassword.IView;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangePassword
{
    /// <summary>
    /// My account's "Alterar senha": the current password and the new one twice; done, back to my
    /// account.
    /// </summary>
    public class ChangePasswordFragment : BaseFragment, IChangePasswordView
    {
        private CustomToolbar customToolbar;
        private EditText txtChangePasswordCurrent;
        private EditText txtChangePasswordNew;
        private EditText txtChangePasswordConfirmNew;
        private TextInputLayout tilChangePasswordConfirmNew;
        private Button btnChangePassword;
        private ChangePasswordPresenter changePasswordPresenter;

        public override int ProvideLayoutId() => Resource.Layout.changepassword_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            txtChangePasswordCurrent = view.FindViewById<EditText>(Resource.Id.txtChangePasswordCurrent);
            txtChangePasswordNew = view.FindViewById<EditText>(Resource.Id.txtChangePasswordNew);
            txtChangePasswordConfirmNew = view.FindViewById<EditText>(Resource.Id.txtChangePasswordConfirmNew);
            tilChangePasswordConfirmNew = view.FindViewById<TextInputLayout>(Resource.Id.tilChangePasswordConfirmNew);
            btnChangePassword = view.FindViewById<Button>(Resource.Id.btnChangePassword);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter must exist before the handlers below can fire, because every handler
            // calls it.
            changePasswordPresenter = new ChangePasswordPresenter(this);
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.my_evvanix_change_password));
            foreach (var field in new[] { txtChangePasswordCurrent, txtChangePasswordNew, txtChangePasswordConfirmNew })
            {
                // ClassText combined with TextVariationPassword masks the typed characters.
                field.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
                // Every field passes all three fields and the button. So one edit checks the whole
                // form again: typing the current password can enable the button once the new
                // password and its confirmation already qualify.
                field.TextChanged += (c, e) => changePasswordPresenter.TextChangeEditText(txtChangePasswordCurrent, txtChangePasswordNew, txtChangePasswordConfirmNew, tilChangePasswordConfirmNew, btnChangePassword);
            }
            // The text is read when the button is tapped, so the passwords sent are the ones on
            // screen at that moment.
            btnChangePassword.Click += (c, e) => changePasswordPresenter.ClickChangePassword(Activity, btnChangePassword, txtChangePasswordCurrent.Text, txtChangePasswordNew.Text);
        }

        public void NavigateToMyEvvanix() => NavigateUp();

        public void NavigateToSslAlert() => NavigateToSslException(-1);
    }
}
