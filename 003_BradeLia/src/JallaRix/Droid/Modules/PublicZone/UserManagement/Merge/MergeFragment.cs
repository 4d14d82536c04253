/*
 * Builds the account merge screen and passes the user's choices to MergePresenter. The title is
 * prefixed with the target username. One inflated row per entry in DataManager.MergeAccounts lets
 * the user tick the account, type its password and open the password reset page. Ticks are kept in
 * accountsToMerge, and typed passwords are written straight onto the Account objects. Every change
 * asks the presenter to re-evaluate the Next button, and pressing it hands the dictionary to the
 * presenter. The presenter later calls back through IMergeView to navigate.
 */
using System.Linq;
using System;
using System.Text;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;

using Common.functions;

using Data.models.Response.User.Retrieve;
using Data.models.Session;

using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Merge.IView;

using Google.Android.Material.TextField;

using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.Merge
{
    public class MergeFragment : BaseFragment, IMergeView
    {
        Button btnMergeEnter;
        LinearLayout linearLayoutParent;
        View accountView;
        TextView accountName;
        TextView lblMergeTitle;
        CheckBox accountCheck;
        TextInputLayout tilAccountPassword;
        EditText txtAccountPassword;
        Button btnMergeRecoverPassword;
        TextView lblNameActivity;
        MergePresenter mergePresenter;
        /// <summary>
        /// Holds the tick state per Account, starting at false. Because it is a field and entries
        /// are only added when missing, a second pass through FindViews(View) restores earlier
        /// ticks instead of resetting them.
        /// </summary>
        Dictionary<Account, bool> accountsToMerge = new Dictionary<Account, bool>();

        List<Account> dummyAccounts = new List<Account>();

        AndroidX.Navigation.NavController navController;

        public MergeFragment() { }

        public override int ProvideLayoutId() => Resource.Layout.fragment_merge;

        public void NavigateToSslAlert() => NavigateToSslException(-1);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            mergePresenter = new MergePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // NavigateToMain depends on this controller, so navigation is only possible after the
            // view has been created.
            navController = AndroidX.Navigation.Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {
            btnMergeEnter = view.FindViewById<Button>(Resource.Id.btnReset);
            linearLayoutParent = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutParent);
            lblMergeTitle = view.FindViewById<TextView>(Resource.Id.textView2);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            lblNameActivity.Text = Resources.GetString(Resource.String.txt_login_title);
            
            // FirstOrDefault can return null, but user is only dereferenced when MigrationToken is
            // null or empty; otherwise the email comes from MigrationAccountBody.
            AccountInfo user = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            string username = string.IsNullOrEmpty(DataManager.MigrationToken) ? user.email : DataManager.MigrationAccountBody.email;
            // The layout's existing title text is kept and appended after the username sentence.
            lblMergeTitle.Text = $"Seu nome de usuário para o Registro Unificado Evvanix é: {username}. " + lblMergeTitle.Text;

            int position = 0;

            foreach (Account account in DataManager.MergeAccounts)
            {
                // The row fields are overwritten for each account, so after the loop they point
                // only at the last row.
                FindViews(position);

                accountName.Text = account.username;

                if (!accountsToMerge.ContainsKey(account))
                {
                    accountsToMerge.Add(account, false);
                }
                accountCheck.Checked = accountsToMerge[account];
                // Pre-fills the password, which PasswordTxtChanged keeps writing back onto the
                // same Account.
                txtAccountPassword.Text = account.password;

                // Per-row copies of the overwritten fields, captured by the handlers below so that
                // each handler reads its own row's controls.
                CheckBox chkLocal = accountCheck;
                EditText txtPassLocal = txtAccountPassword;

                // Every row's button opens the same reset URL; it does not depend on the account.
                btnMergeRecoverPassword.Click += delegate { ClickRecoverPass(); };

                accountCheck.CheckedChange += (sender, e) => CheckAccountChanged(account, chkLocal);
                txtAccountPassword.TextChanged += (sender, e) => PasswordTxtChanged(account, txtPassLocal);

                position++;
            }

            btnMergeEnter.Click += delegate { mergePresenter.ClickButtonMergeNext(Activity, accountsToMerge, btnMergeEnter); };

            // The button starts disabled even when restored ticks and passwords would qualify. It
            // is only re-evaluated on the next checkbox or password change.
            mergePresenter.DisableButtonNext(Activity, btnMergeEnter);
        }

        private void CheckAccountChanged(Account account, CheckBox chk)
        {
            accountsToMerge[account] = chk.Checked;
            TextChangedEditText();
        }

        private void PasswordTxtChanged(Account account, EditText txtPass)
        {
            account.password = txtPass.Text;
            TextChangedEditText();
        }

        /// <summary>
        /// The presenter enables the button when at least one ticked account has a non-empty
        /// password.
        /// </summary>
        private void TextChangedEditText() => mergePresenter.TextChangeEditText(Activity, accountsToMerge, btnMergeEnter);

        /// <summary>
        /// Inflates a row without attaching it, then inserts it at the given index. With indexes 0,
        /// 1, 2 the rows appear in list order ahead of the parent's other children.
        /// </summary>
        void FindViews(int index)
        {
            accountView = LayoutInflater.Inflate(Resource.Layout.include_merge_child, linearLayoutParent, false);

            accountName = accountView.FindViewById<TextView>(Resource.Id.tvAccountMergeInfo);
            accountCheck = accountView.FindViewById<CheckBox>(Resource.Id.chkAccountMergeInfo);
            tilAccountPassword = accountView.FindViewById<TextInputLayout>(Resource.Id.tilAccountPasswordMergeInfo);
            txtAccountPassword = accountView.FindViewById<EditText>(Resource.Id.txtAccountPasswordMergeInfo);
            btnMergeRecoverPassword = accountView.FindViewById<Button>(Resource.Id.btnMergeRecoverPassword);

            btnMergeRecoverPassword.SetTextColor(Activity.Resources.GetColor(Resource.Color.color_primary));
            linearLayoutParent.AddView(accountView, index);
        }

        void ClickRecoverPass() =>
            Browser.OpenAsync(new Uri(Bussines.Facade.UserBusinessFacade.GetUrlResetPasswordSFForBrazilRegions("CEA")), BrowserLaunchMode.SystemPreferred);

        /// <summary>
        /// Requires navController, which is set in OnViewCreated.
        /// </summary>
        public void NavigateToMain() => navController.Navigate(Resource.Id.actionWelcomeValidateMergetToMain);
    }
}
