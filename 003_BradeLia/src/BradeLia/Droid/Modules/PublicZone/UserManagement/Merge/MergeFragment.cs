/*
 * Shows one row per legacy account in DataManager.MergeAccounts. Each row has a checkbox, a
 * password field and a password-recovery button, and the user picks which accounts to merge. Check
 * and password edits go into the accountsToMerge map and into the shared Account objects, then
 * pass to MergePresenter. The presenter decides whether the enter button is enabled and runs the
 * merge when the button is tapped. It calls back through IMergeView to navigate home or to the SSL
 * alert screen.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Common.functions;
using Data.models;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Merge.IView;
using Google.Android.Material.TextField;
using AndroidX.Navigation;
using Browser = Xamarin.Essentials.Browser;
using Bussines.Facade;
using System.Linq;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Merge
{
    public class MergeFragment : BaseFragment, IMergeView
    {
        Button btnMergeEnter;
        LinearLayout linearLayoutParent;
        /// <summary>
        /// Tracks the checked state of each account. As a field it survives view recreation, so
        /// rebuilt rows get their earlier check state back instead of resetting to false.
        /// </summary>
        Dictionary<Account, bool> accountsToMerge = new Dictionary<Account, bool>();

        View accountView;
        TextView accountName, lblMergeTitle;
        CheckBox accountCheck;
        TextInputLayout tilAccountPassword;
        EditText txtAccountPassword;
        Button btnMergeRecoverPassword;

        TextView lblNameActivity;

        MergePresenter mergePresenter;

        /// <summary>
        /// Not read in any shown code; the rows come from DataManager.MergeAccounts.
        /// </summary>
        List<Account> dummyAccounts = new List<Account>();
        private NavController navController;

        #region IMPLEMENTACION BASE FRAGMENT
        public override int ProvideLayoutId()
        {
            return Resource.Layout.merge_layout;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter is created once per fragment instance and holds this fragment as its
            // IMergeView.
            mergePresenter = new MergePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // NavigateToMain depends on this controller, so it must be set before the presenter
            // can navigate home.
            navController = Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {

            btnMergeEnter = view.FindViewById<Button>(Resource.Id.merge_btn_enter);
            linearLayoutParent = view.FindViewById<LinearLayout>(Resource.Id.inputsMergeUsers);
            lblMergeTitle = view.FindViewById<TextView>(Resource.Id.merge_title);

            lblNameActivity = view.FindViewById<TextView>(Resource.Id.appbar_title);
            lblNameActivity.Text = Resources.GetString(Resource.String.title_activity_home);

            AccountInfo account = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            // With no migration token, the e-mail comes from the first AccountInfo stored in
            // Realm; during migration it comes from the migration account body.
            var email = string.IsNullOrEmpty(DataManager.MigrationToken) ?
                account.email : DataManager.MigrationAccountBody.email;

            // The e-mail sentence is put in front of whatever title text the layout already holds,
            // rather than replacing it.
            lblMergeTitle.Text = "Seu nome de usuário para o Registro Unificado Evvanix é: " + email + ". " + lblMergeTitle.Text;

            var i = 0;
            foreach (Account mergeAccount in DataManager.MergeAccounts)
            {

                // Inflates a new row at position i and points the row fields (accountName,
                // accountCheck, txtAccountPassword and so on) at that row's widgets; the fields
                // are overwritten on every pass.
                this.FindViews(i);
                accountName.Text = mergeAccount.username;
                if (!accountsToMerge.ContainsKey(mergeAccount))
                {
                    accountsToMerge.Add(mergeAccount, false);
                }
                accountCheck.Checked = accountsToMerge[mergeAccount];
                // Pre-fills any password already stored on the Account, so a retry keeps what was
                // typed before.
                txtAccountPassword.Text = mergeAccount.password;


                // Local copies pin this row's widgets for the handlers. The handlers run later,
                // after the loop has moved the fields on to the last row.
                var chkLocal = accountCheck;
                var txtPassLocal = txtAccountPassword;

                btnMergeRecoverPassword.Click += (c, e) => { ClickRecoverPass(); };
                accountCheck.CheckedChange += (c, e) => { CheckAccountChanged(mergeAccount, chkLocal); };
                txtAccountPassword.TextChanged += (c, e) => { PasswordTxtChanged(mergeAccount, txtPassLocal); };

                i++;
            }

            // The map is passed by reference, so the presenter sees every check change made before
            // the tap.
            btnMergeEnter.Click += (c, e) => { mergePresenter.ClickButtonMergeNext(Activity, accountsToMerge, btnMergeEnter); };


            // The enter button starts disabled; TextChangedEditText enables it once a checked
            // account has a password.
            mergePresenter.DisableButtonNext(Activity, btnMergeEnter);
        }

        private void CheckAccountChanged(Account account, CheckBox chk)
        {

            accountsToMerge[account] = chk.Checked;
            TextChangedEditText();
        }

        private void PasswordTxtChanged(Account account, EditText txtPass)
        {
            // Writes straight into the Account object. The merge requests read the password from
            // that object, which is also the key in accountsToMerge.
            account.password = txtPass.Text;
            TextChangedEditText();
        }

        private void TextChangedEditText()
        {
            mergePresenter.TextChangeEditText(Activity, accountsToMerge, btnMergeEnter);
        }

        /// <summary>
        /// Builds one account row. It is not attached on inflate (false), so AddView can place it
        /// at a chosen index.
        /// </summary>
        private void FindViews(int index)
        {
            accountView = LayoutInflater.Inflate(Resource.Layout.merge_layout_single, linearLayoutParent, false);

            accountName = accountView.FindViewById<TextView>(Resource.Id.merge_single_value);
            accountCheck = accountView.FindViewById<CheckBox>(Resource.Id.merge_single_check);
            tilAccountPassword = accountView.FindViewById<TextInputLayout>(Resource.Id.merge_single_layout_password);
            txtAccountPassword = accountView.FindViewById<EditText>(Resource.Id.merge_single_pass);
            btnMergeRecoverPassword = accountView.FindViewById<Button>(Resource.Id.merge_single_recoverpass);
            btnMergeRecoverPassword.SetTextColor(Activity.Resources.GetColor(Resource.Color.warning_button_text));

            // Rows take positions 0..n-1 in the order of DataManager.MergeAccounts, ahead of any
            // children the layout already has.
            linearLayoutParent.AddView(accountView, index);
        }

        #endregion

        #region METODOS
        private void ClickRecoverPass()
        {
            // The reset URL is asked for with a fixed region argument, whatever the account. The
            // browser call is not awaited.
            string url = UserBusinessFacade.GetUrlResetPasswordSFForBrazilRegions("RIO");
            Browser.OpenAsync(new Uri(url));
        }
        #endregion

        #region IMPLEMENTACION MERGE INTERFACE
        public void NavigateToMain()
        {
            navController.Navigate(Resource.Id.to_merge_home, null);
        }

        public void NavigateToSslAlert()
        {
            // The presenter reaches this through ShowSslExceptionAlert.
            base.NavigateToSslException();
        }

        #endregion
    }
}
