using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using Common.functions;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.IView;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    /// <summary>
    /// Second step of the username recovery: the logins the CPF step found (masked), one to
    /// replace. The choice is the username change's (ChangeUsernamePresenter); the code goes to
    /// the other login before the new-username step opens.
    /// </summary>
    public class UsernameRecoveryFragment : BaseFragment, IChangeUsernameView
    {
        private Button btnRecoverUserFinish;
        private RadioButton rbtnEmail, rbtnPhone;
        private TextView txtRecoverUserEmail, txtRecoverUserPhone, lblNameActivity;
        private LinearLayout llBtnBack;
        private ChangeUsernamePresenter changeUsernamePresenter;

        public override int ProvideLayoutId() => Resource.Layout.activity_change_username;

        public override void FindViews(View view)
        {
            changeUsernamePresenter = new ChangeUsernamePresenter(this);
            btnRecoverUserFinish = view.FindViewById<Button>(Resource.Id.btnRecoverUserFinish);
            txtRecoverUserEmail = view.FindViewById<TextView>(Resource.Id.txtRecoverUserEmail);
            txtRecoverUserPhone = view.FindViewById<TextView>(Resource.Id.txtRecoverUserPhone);
            rbtnEmail = view.FindViewById<RadioButton>(Resource.Id.rbtnEmail);
            rbtnPhone = view.FindViewById<RadioButton>(Resource.Id.rbtnPhone);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.tl_nameActivity);

            lblNameActivity.Text = Resources.GetString(Resource.String.login_forgot_username);
            txtRecoverUserEmail.Text = DataManager.usernames["EMAIL"];
            txtRecoverUserPhone.Text = DataManager.usernames["PHONE"];

            rbtnEmail.CheckedChange += delegate { changeUsernamePresenter.ClickEmailCheckBox(Activity, rbtnEmail, rbtnPhone, btnRecoverUserFinish); };
            rbtnPhone.CheckedChange += delegate { changeUsernamePresenter.ClickPhoneCheckBox(Activity, rbtnEmail, rbtnPhone, btnRecoverUserFinish); };
            btnRecoverUserFinish.Click += delegate { changeUsernamePresenter.ClickBtnResetUsernameFinish(Activity, btnRecoverUserFinish, rbtnEmail, rbtnPhone, txtRecoverUserEmail, txtRecoverUserPhone); };

            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += delegate { Navigation.FindNavController(llBtnBack).PopBackStack(); };
        }

        /// <summary>
        /// The code is sent by the account's key id to the login that stays; the next step reads it
        /// with the new login.
        /// </summary>
        public async void NavigateToChangeUsernameNewFragment()
        {
            await ValidationAndroid.sendMobileOTPKeyId(Activity, "RESET_USERNAME_1", false);
            Navigate(Resource.Id.recoverNewUsernameFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }
    }
}
