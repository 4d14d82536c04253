/*
 * Lets the user choose whether the email or the phone on the stored account is the login to
 * replace. FindViews rebuilds DataManager.usernames from the first stored AccountInfo, shows both
 * values, and wires the radio buttons and finish button to ChangeUsernamePresenter, which reads
 * that dictionary when finish is tapped. The presenter calls back
 * NavigateToChangeUsernameNewFragment once DataManager.resetUsername is set. The nav controller
 * used there comes from OnViewCreated.
 */
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using AndroidX.Navigation.Fragment;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.IView;

namespace JallaRix.Droid.Modules.PrivateZone.UserManagement.ChangeUsername
{
    public class ChangeUsernameFragment : BaseFragment, IChangeUsernameView
    {
        private Button btnRecoverUserFinish;
        private TextView txtRecoverUserEmail;
        private TextView txtRecoverUserPhone;
        private LinearLayout llBtnBack;
        private TextView lblNameActivity;
        private TextView lblRecoverUsernameHeader;
        private RadioButton rbtnEmail;
        private RadioButton rbtnPhone;
        /// <summary>
        /// Created in OnCreate; the handlers set up in FindViews call it only when the user taps.
        /// </summary>
        private ChangeUsernamePresenter changeUsernamePresenter;
        private NavController navController;

        public ChangeUsernameFragment() {}

        public override int ProvideLayoutId()
        {
            return Resource.Layout.change_username_fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            changeUsernamePresenter = new ChangeUsernamePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {
            btnRecoverUserFinish = view.FindViewById<Button>(Resource.Id.btnRecoverUserFinish);
            txtRecoverUserEmail = view.FindViewById<TextView>(Resource.Id.txtRecoverUserEmail);
            txtRecoverUserPhone = view.FindViewById<TextView>(Resource.Id.txtRecoverUserPhone);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            rbtnEmail = view.FindViewById<RadioButton>(Resource.Id.rbtnEmail);
            rbtnPhone = view.FindViewById<RadioButton>(Resource.Id.rbtnPhone);
            lblRecoverUsernameHeader = view.FindViewById<TextView>(Resource.Id.lblRecoverUsernameHeader);

            // A fresh dictionary is needed each time the views are bound. Dictionary.Add throws on
            // a key that is already present, so adding EMAIL and PHONE to the old one would fail
            // on a second pass.
            Common.functions.DataManager.usernames = new System.Collections.Generic.Dictionary<string, string>();
            // Only the first stored account is used; its email and phone are stored as they are,
            // null included.
            var data = Common.functions.DataManager.RealmInstance.All<Data.models.Response.User.Retrieve.AccountInfo>().FirstOrDefault();
            Common.functions.DataManager.usernames.Add("EMAIL", data.email);
            Common.functions.DataManager.usernames.Add("PHONE", data.phoneNumber);
            // Any key other than EMAIL is shown in the phone field; with just the two keys added
            // above, that key is PHONE.
            foreach (var item in Common.functions.DataManager.usernames)
            {
                if(item.Key == "EMAIL")
                {
                    txtRecoverUserEmail.Text = item.Value;
                }
                else
                {
                    txtRecoverUserPhone.Text = item.Value;
                }
            }


            // CheckedChange fires both on a tap and when the presenter unchecks the other button
            // in code, so each presenter handler also runs as a side effect of the other.
            rbtnEmail.CheckedChange += delegate
            {
                changeUsernamePresenter.ClickEmailCheckBox(Activity, rbtnEmail, rbtnPhone, btnRecoverUserFinish);
            };

            rbtnPhone.CheckedChange += delegate
            {
                changeUsernamePresenter.ClickPhoneCheckBox(Activity, rbtnEmail, rbtnPhone, btnRecoverUserFinish);
            };

            btnRecoverUserFinish.Click += delegate
            {
                // The TextInputLayout is looked up when the button is tapped and passed in for the
                // block-list error; the presenter uses it only when the email matches that list.
                changeUsernamePresenter.ClickBtnResetUsernameFinish(Activity, btnRecoverUserFinish, rbtnEmail, rbtnPhone, txtRecoverUserEmail, txtRecoverUserPhone, view.FindViewById<Google.Android.Material.TextField.TextInputLayout>(Resource.Id.changeNewUsernameFragment));
            };

            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += delegate
            {
                navController.PopBackStack();
            };

            lblNameActivity.Text = Context.GetString(Resource.String.label_login_data);
        }

        /// <summary>
        /// Opens the screen for entering the new login; the chosen old login is in
        /// DataManager.resetUsername.
        /// </summary>
        public void NavigateToChangeUsernameNewFragment()
        {
            navController.Navigate(Resource.Id.changeNewUsernameFragment, null, ToLoadPage());
        }
    }
}
