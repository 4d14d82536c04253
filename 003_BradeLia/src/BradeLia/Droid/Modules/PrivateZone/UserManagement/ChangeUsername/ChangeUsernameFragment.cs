/*
 * Shows the account's e-mail and phone as the two logins that can be changed, and lets the user
 * pick one before moving on. FindViews reads the first stored AccountInfo from Realm, rebuilds the
 * shared DataManager.usernames map from it and fills both labels. It then hands radio changes and
 * the finish tap to ChangeUsernamePresenter, along with the views that presenter needs.
 * NavigateToChangeUsernameNewFragment and NavigateToSslAlert are the IChangeUsernameView members
 * given to that presenter when it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Common.functions;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.IView;
using Realms;
using AccountInfo = Data.models.Response.User.Retrieve.AccountInfo;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername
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
        private ChangeUsernamePresenter changeUsernamePresenter;
        private AndroidX.Navigation.NavController navController;

        public ChangeUsernameFragment() { }

        public override int ProvideLayoutId() => Resource.Layout.activity_change_username;


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            changeUsernamePresenter = new ChangeUsernamePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = AndroidX.Navigation.Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {
            btnRecoverUserFinish = view.FindViewById<Button>(Resource.Id.btnRecoverUserFinish);
            txtRecoverUserEmail = view.FindViewById<TextView>(Resource.Id.txtRecoverUserEmail);
            txtRecoverUserPhone = view.FindViewById<TextView>(Resource.Id.txtRecoverUserPhone);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.tl_nameActivity);
            rbtnEmail = view.FindViewById<RadioButton>(Resource.Id.rbtnEmail);
            rbtnPhone = view.FindViewById<RadioButton>(Resource.Id.rbtnPhone);
            lblRecoverUsernameHeader = view.FindViewById<TextView>(Resource.Id.lblRecoverUsernameHeader);

            // A new map replaces any earlier one on every call, so the two Add calls below never
            // meet a duplicate key.
            DataManager.usernames = new Dictionary<string, string>();

            // FirstOrDefault returns null when no AccountInfo is stored, and the property reads
            // below would then throw, so an account record must exist before this screen opens.
            AccountInfo accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            DataManager.usernames.Add("EMAIL", accountInfo.email);
            DataManager.usernames.Add("PHONE", accountInfo.phoneNumber);

            // Keys other than "EMAIL" fill the phone label; with only the two keys added above,
            // each label gets its own value.
            foreach (KeyValuePair<string, string> entry in DataManager.usernames)
            {
                if (entry.Key == "EMAIL")
                {
                    txtRecoverUserEmail.Text = entry.Value;
                }
                else
                {
                    txtRecoverUserPhone.Text = entry.Value;
                }
            }


            // Both radio handlers pass the same views, so on each change the presenter can see
            // both radio buttons and the finish button.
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
                changeUsernamePresenter.ClickBtnResetUsernameFinish(Activity, btnRecoverUserFinish, rbtnEmail, rbtnPhone,txtRecoverUserEmail,txtRecoverUserPhone);
            };

            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += delegate
            {
               // navController is read when the tap happens, not when the handler is attached, so
               // it only has to be set by then.
               navController.PopBackStack();
            };

            lblNameActivity.Text = Context.GetString(Resource.String.mudar_nome_usuario);

        }


        /// <summary>
        /// Navigates with no arguments; the next screen's presenter reads the chosen login type
        /// from DataManager.resetUsername instead of a bundle.
        /// </summary>
        public void NavigateToChangeUsernameNewFragment()
        {
            navController.Navigate(Resource.Id.changeUsernameNewUsernameFragment, null, ToLoadPage());
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
