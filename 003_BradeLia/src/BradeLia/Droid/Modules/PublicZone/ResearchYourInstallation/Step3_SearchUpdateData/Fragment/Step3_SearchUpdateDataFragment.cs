/*
 * Shows the final screen of the installation search. The toolbar title is picked from the ORIGIN
 * argument, and a finish panel's headline depends on the HAS_DATA flag. The panel has buttons to
 * return to the public home or open the phone dialer for the call center. OnViewCreated wires
 * everything in one pass. FindViews has to run before the title and panel are set, because both
 * use the views it looks up.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using Android.Widget;
using System;
using Android.Graphics;


namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step3_SearchUpdateData.Fragment
{
    public class Step3_SearchUpdateDataFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;
        private FinishProcess finishProcess;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.Fragment_Step3_ResearchYourInstallationUpdateData;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            FindViews(view);
            SetUpTitle();
            Finish();
            SetBackButtonAction(Actions.BACK);
        }

        private void SetUpTitle()
        {
            string title;
            // Several origins share the registration title. An ORIGIN not in this list, or no
            // ORIGIN at all, leaves the toolbar title empty.
            switch (Arguments.GetString("ORIGIN"))
            {
                case ConstantsSettings.ORIGIN_NO_LIGHT:
                    title = Resources.GetString(Resource.String.public_report_no_light_card_title);
                    break;
                case ConstantsSettings.ORIGIN_PUBLIC_PAYMENT:
                    title = Resources.GetString(Resource.String.public_payment_card_title);
                    break;
                case ConstantsSettings.ORIGIN_REGISTER:
                    title = Resources.GetString(Resource.String.register_title);
                    break;
                case ConstantsSettings.ORIGIN_SEARCH_SUPPLY:
                    title = Resources.GetString(Resource.String.register_title);
                    break;
                case ConstantsSettings.ORIGIN_COMPLETION:
                    title = Resources.GetString(Resource.String.register_title);
                    break;
                case "COMPLETIONCONSENTS":
                    title = Resources.GetString(Resource.String.register_title);
                    break;
                default:
                    title = string.Empty;
                    break;
            }
            customtoolbar.SetTitle(title);
        }

        /// <summary>
        /// Builds the finish panel through a fluent chain. The headline defaults to the no-data
        /// text and switches to the success text only when HAS_DATA is true; Bundle.GetBoolean
        /// returns false when the key is missing.
        /// </summary>
        private void Finish()
        {
            string title = Resources.GetString(Resource.String.search_supply_no_data);
            string message = Resources.GetString(Resource.String.footer_call_center_text);

            if (Arguments.GetBoolean("HAS_DATA"))
            {
                title = Resources.GetString(Resource.String.search_supply_success);
            }

            finishProcess.SetTitle(title)
                .AddText(message, false)
                .AddPrimaryButton(Resources.GetString(Resource.String.common_go_public_home), GoToPublicHome)
                .AddTextButton(Resources.GetString(Resource.String.call_center_phone), NavigateCallCenter)
                .Show(true);
        }

        /// <summary>
        /// ActionDial opens the dialer with the number filled in and leaves placing the call to the
        /// user, so no call permission is needed.
        /// </summary>
        public void NavigateCallCenter()
        {
            Android.Net.Uri call = Android.Net.Uri.Parse("tel:08000000000");
            Intent intent = new Intent(Intent.ActionDial, call);
            StartActivity(intent);
        }

        public void NavigateToWhatsapp()
        {
            // StartActivity throws ActivityNotFoundException when no app can handle the view
            // intent. The catch turns any exception into a long toast instead of a crash.
            try
            {
                var link = "https://whatsapp-link.example/";
                var configIntent = new Intent(Intent.ActionView);
                configIntent.SetData(Android.Net.Uri.Parse(link));
                StartActivity(configIntent);
            }
            catch (Exception)
            {
                Toast.MakeText(Context, Resources?.GetString(Resource.String.common_no_content_link_button_message), ToastLength.Long).Show();
            }
        }
        
        /// <summary>
        /// Navigates by the home action id with the load-page animation. Nothing from this
        /// fragment's arguments is passed on.
        /// </summary>
        private void GoToPublicHome()
        {
            Navigate(Resource.Id.Step0_HomeDeskFragment_To_ServiceDesk)
            .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
            .Execute();
        }

    }
}
