/*
 * Drives the screen where the user picks which existing login, email or phone, is to be replaced.
 * The fragment forwards radio-button changes to the two click handlers, which keep at most one
 * option checked and switch the finish button between enabled and disabled styling. On finish, the
 * shown email is checked against a fixed block list. If it passes, the chosen entry of the shared
 * DataManager.usernames dictionary is copied into DataManager.resetUsername and the view is told
 * to move on, so usernames must be filled before finish is pressed.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Google.Android.Material.TextField;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.IView;
using BradeLia.Droid.Modules.Utils;
using AndroidX.Core.Content;
using Common.functions;
using Android.Views;
using BradeLia.Droid.Modules.Utils.Dialogs;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername
{
    public class ChangeUsernamePresenter : BasePresenter
    {
        /// <summary>
        /// Cleared in OnDestroy; the one call made through it uses ?. so navigation is skipped once
        /// the screen is gone.
        /// </summary>
        IChangeUsernameView view;

        public ChangeUsernamePresenter(IChangeUsernameView view) : base()
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }

        /// <summary>
        /// Shows the loading dialog and disables the button while it works. The block-list test
        /// uses the email text whichever option is checked. On a match, the error goes on
        /// tilChangeNewUsername, the button gets disabled styling and stays disabled, and the
        /// method returns before DataManager is touched.
        /// </summary>
        public void ClickBtnResetUsernameFinish(Activity activity, Button btnResetUsernameFinish, RadioButton chkResetUserEmail, RadioButton chkResetUserPhone, TextView txtResetUserEmail, TextView txtResetUserPhone, TextInputLayout tilChangeNewUsername = null)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            btnResetUsernameFinish.Enabled = false;
            if (BlockedAddress(txtResetUserEmail.Text))
            {
                string message = CommonsConstantsBR_TORNERO.MESSAGE_CHECKIN_INVALIDEMAIL;
                tilChangeNewUsername.Error = message;
                tilChangeNewUsername.ErrorEnabled = true;
                tilChangeNewUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.RedEvvanix));
                btnResetUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_button_login_disable);
                btnResetUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.GrayBorder2));
                LoadingDialog.CloseDialogoLoading();
                return;
            }
            // Example: usernames = {EMAIL: e, PHONE: p}; with phone checked the loop sets
            // resetUsername to ("PHONE", p). With neither checked, resetUsername keeps its earlier
            // value and navigation still happens.
            foreach (var item in DataManager.usernames)
            {
                if (item.Key == "EMAIL" && chkResetUserEmail.Checked)
                {
                    DataManager.resetUsername = new KeyValuePair<string,string>("EMAIL", item.Value);
                }
                else if (item.Key == "PHONE" && chkResetUserPhone.Checked)
                {
                    DataManager.resetUsername = new KeyValuePair<string, string>("PHONE", item.Value);
                }
            }
            // The button is re-enabled only on this path, after navigation has been requested.
            view?.NavigateToChangeUsernameNewFragment();
            btnResetUsernameFinish.Enabled = true;
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Checking email unchecks phone, which raises the phone button's CheckedChange and so
        /// calls ClickPhoneCheckBox; there phone is off and email is on, so neither of its branches
        /// runs. The second test catches the case where email was just unchecked and phone is off
        /// too.
        /// </summary>
        public void ClickEmailCheckBox(Activity activity, RadioButton chkEmail, RadioButton chkPhone, Button btnResetUsernameFinish)
        {
            if (chkEmail.Checked)
            {
                chkPhone.Checked = false;
                btnResetUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_button_enable);
                btnResetUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.MenuTextSelect));
                btnResetUsernameFinish.Enabled = true;
            }

            if (!chkPhone.Checked && !chkEmail.Checked)
            {
                btnResetUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_button_login_disable);
                btnResetUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.GrayBorder2));
                btnResetUsernameFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of ClickEmailCheckBox with the two buttons swapped; the finish button is disabled
        /// only when both end up unchecked.
        /// </summary>
        public void ClickPhoneCheckBox(Activity activity, RadioButton chkEmail, RadioButton chkPhone, Button btnResetUsernameFinish)
        {
            if (chkPhone.Checked)
            {
                chkEmail.Checked = false;
                btnResetUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_button_enable);
                btnResetUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.MenuTextSelect));
                btnResetUsernameFinish.Enabled = true;
            }

            if (!chkPhone.Checked && !chkEmail.Checked)
            {
                btnResetUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_button_login_disable);
                btnResetUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.GrayBorder2));
                btnResetUsernameFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Returns true only when text equals a listed address under string.Equals, which is
        /// ordinal and case-sensitive. An upper-cased form or a value with surrounding spaces is
        /// not blocked, and null text returns false.
        /// </summary>
        public bool BlockedAddress(string text)
        {
            List<string> listEmails = new List<string>();
            listEmails.Add("teste@teste.com");
            listEmails.Add("123456@teste.com");
            listEmails.Add("naosei@teste.com");
            listEmails.Add("naosei@empresa.example");

            bool isBlockedEmail = false;
            foreach (var item in listEmails)
            {
                if (item.Equals(text))
                {
                    isBlockedEmail = true;
                    break;
                }
            }
            return isBlockedEmail;
        }
    }
}
