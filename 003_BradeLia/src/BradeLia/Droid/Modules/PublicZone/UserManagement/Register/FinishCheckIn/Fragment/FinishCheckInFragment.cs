/*
 * Shows the last screen of sign-up. It fills the title, and a subtitle rendered from HTML, using
 * constant texts, and adapts a label and an icon to the stored document type. When the finish
 * button is pressed, it moves to local login. FindViews finds the views and attaches the click
 * handler, which uses the NavController that OnViewCreated stores. OnViewCreated also reports an
 * Adobe event when the arguments carry a transaction name.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using Common;
using Common.Values;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using Common.functions;
using System;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.FinishCheckIn.Fragment
{
    public class FinishCheckInFragment : BaseFragment
    {
        private Button btnFinishCheckInFinish;
        LinearLayout llBtnBack;
        TextView lblNameActivity;
        TextView lblFinishCheckinTitle;
        TextView lblFinishCheckInSubtitle;
        NavController navController;
        ImageView imgSendIcon;

        public FinishCheckInFragment()
        {
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_finish_check_in;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Kept in a field because the finish button's click handler navigates through it
            // later.
            navController = Navigation.FindNavController(view);

            // The event is sent only when the argument is present and non-empty, so a screen
            // opened without it reports nothing.
            if (!String.IsNullOrEmpty(Arguments.GetString("ADOBE_TRANSACTION")))
                AdobeHelper.TrackEvent(true, Arguments.GetString("ADOBE_TRANSACTION"));
        }

        public override void FindViews(View view)
        {
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            btnFinishCheckInFinish = view.FindViewById<Button>(Resource.Id.btnFinishCheckInFinish);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            imgSendIcon = view.FindViewById<ImageView>(Resource.Id.imgSendIcon);
            lblFinishCheckinTitle = view.FindViewById<TextView>(Resource.Id.lblFinishCheckinTitle);
            lblFinishCheckInSubtitle = view.FindViewById<TextView>(Resource.Id.lblFinishCheckInSubtitle);
            lblFinishCheckinTitle.Text = ConstantsTextBR_RIO.register_finish_text_0;

            // From API level 24 (N) the overload with mode flags is used. Older devices only have
            // the one-argument FromHtml, so the subtitle renders on both.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                lblFinishCheckInSubtitle.TextFormatted = Html.FromHtml(ConstantsTextBR_RIO.register_finish_text, FromHtmlOptions.ModeCompact);
            }
            else
            {
                lblFinishCheckInSubtitle.TextFormatted = Html.FromHtml(ConstantsTextBR_RIO.register_finish_text);
            }

            // Goes to local login with no arguments. This is the only navigation this fragment
            // performs.
            btnFinishCheckInFinish.Click += delegate
            {
                navController.Navigate(Resource.Id.action_nav_to_localLogin, null);
            };

            // Hidden so this final step shows no back control.
            llBtnBack.Visibility = ViewStates.Gone;
            // For "NIT" the label reads natural_person and is shown, and the send icon is hidden.
            // For any other type the label gets legal_entity but stays hidden, and the icon is
            // shown instead.
            lblNameActivity.Text = string.Equals(DataManager.DocumentType, "NIT") ? Resources.GetString(Resource.String.natural_person) : Resources.GetString(Resource.String.legal_entity);
            lblNameActivity.Visibility = string.Equals(DataManager.DocumentType, "NIT") ? ViewStates.Visible : ViewStates.Gone;
            imgSendIcon.Visibility = string.Equals(DataManager.DocumentType, "NIT") ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
