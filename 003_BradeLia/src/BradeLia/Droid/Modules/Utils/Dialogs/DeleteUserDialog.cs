/*
 * Builds two dialogs in the SheetDialog style, each shown through a static ViewDialog method that
 * an existing activity calls. DeleteUserDialog asks for confirmation and hands the delete to
 * EditProfilePresenter, while DialogTimeOut offers to resend an OTP through whichever presenter or
 * fragment was passed in. Each class keeps its dialog in a static field that ViewDialog overwrites
 * and the button handlers read at click time, so the handlers act on the most recently created
 * dialog. The OnCreate overrides only inflate a layout when a class is itself launched as an
 * activity.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile;
using System;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Utils.Dialogs
{
    /// <summary>
    /// When launched as an activity it shows fragment_delete_user, and ViewDialog never passes
    /// through this OnCreate.
    /// </summary>
    [Activity(Label = "DeleteUserDialog")]
    public class DeleteUserDialog : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.fragment_delete_user);
        }


        private static Dialog customDialog;

        public static void ViewDialog(Activity activity, EditProfilePresenter presenter)
        {
            customDialog = new Dialog(activity, Resource.Style.SheetDialog);

            // Not cancelable, so back presses and outside taps are ignored and only the yes and no
            // buttons close it.
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.fragment_delete_user);

            Button yesButton = customDialog.FindViewById<Button>(Resource.Id.yesButton);
            Button noButton = customDialog.FindViewById<Button>(Resource.Id.noButton);

            noButton.Click += delegate
            {
                customDialog.Dismiss();

            };
            // The dialog is dismissed before the delete call is awaited, so it is already gone
            // while the presenter works.
            yesButton.Click += async delegate
            {
                customDialog.Dismiss();
                await presenter.ClickBtnDeleteUser(activity);
            };

            yesButton.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanixRj));
            noButton.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanixRj));
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }
    }

    [Activity(Label = "OTPTimeOut")]
    public class DialogTimeOut : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Uses the delete-user layout as its own content, whereas the timeout dialog below
            // uses dialogtimeout.
            SetContentView(Resource.Layout.fragment_delete_user);
        }


        private static Dialog customDialog;

        /// <summary>
        /// Pass the presenter whose code should be resent and leave the others null. When several
        /// are set, the first non-null in the order passwordRecoveryPresenter, newUsernamePresenter,
        /// verifyNewUsernamePresenter, verifyCheckInPresenter, searchSecurityCodeFragment wins. When
        /// all are null, yes only dismisses.
        /// </summary>
        public static void ViewDialog(Activity activity,  
                BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Presenter.VerifyCheckInPresenter verifyCheckInPresenter, 
                BradeLia.Droid.App.PasswordRecovery.PasswordRecoveryPresenter passwordRecoveryPresenter,
                BradeLia.Droid.App.UsernameRecovery.UsernameRecoveryNewUsernamePresenter newUsernamePresenter = null,
                BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsernamePresenter verifyNewUsernamePresenter = null,
                BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.Fragment.Step4_SearchSecurityCodeFragment searchSecurityCodeFragment = null)
        {
            customDialog = new Dialog(activity, Resource.Style.SheetDialog);

            // Cancelable, unlike the delete dialog, so back or an outside tap closes it without
            // resending.
            customDialog.SetCancelable(true);
            customDialog.SetContentView(Resource.Layout.dialogtimeout);

            // These ids come from the dialogtimeout layout set just above and would be null under
            // any other layout.
            Button yesButton = customDialog.FindViewById<Button>(Resource.Id.yestoOTPTimeout);
            Button noButton = customDialog.FindViewById<Button>(Resource.Id.donttoOTPTimeout);

            noButton.Click += delegate
            {
                customDialog.Dismiss();

            };
            // Nothing here is awaited, so the dialog is dismissed as soon as the chosen ReSendOtp
            // call returns control.
            yesButton.Click += async delegate
            {
                if (passwordRecoveryPresenter != null)
                {
                    passwordRecoveryPresenter.ReSendOtp();
                }
                else if (newUsernamePresenter != null)
                {
                    newUsernamePresenter.ReSendOtp();
                }
                else if (verifyNewUsernamePresenter != null)
                {
                    verifyNewUsernamePresenter.ReSendOtp();
                }
                else if (verifyCheckInPresenter != null)
                {
                    verifyCheckInPresenter.ReSendOtp();
                }
                else if (searchSecurityCodeFragment != null)
                {
                    searchSecurityCodeFragment.ReSendOtp();
                }

                customDialog.Dismiss();
            };

            yesButton.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanixRj));
            noButton.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanixRj));
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }
    }

}
