/*
 * Shows the screen that follows an SSL failure, with a title, a description built from the
 * remote-config SSL message, an action button and a chatbot button that is shown only on request.
 * OnViewCreated reads the CHATBOT_ENABLE argument, attaches the button handlers and sets the back
 * button to exit. The action button picks its destination from the global active zone and then
 * clears SSLExceptionManagerCore.startProcess, so the flag is reset whichever branch runs. Two
 * public methods serve the view interface and move to either main menu without popping the back
 * stack.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Autofac;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager.IView;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using System;

namespace BradeLia.Droid.Modules.SSLExceptionManager
{
    public class SSLExceptionManagerFragment : BaseFragment, SSLExceptionManagerView
    {
        private TextView lblNameActivity;
        private TextView titleExceptionTextView;
        private TextView descriptionExceptionTextView;
        private Button actionExceptionButton;
        private Button openChatbotButton;

        private String message;

        private Boolean chatbotEnable;

        private Action action;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.SSLExceptionManager;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // GetExtras runs before SetFieldEvents, and SetFieldEvents relies on FindViews having
            // already filled the button fields, since subscribing to a null button throws.
            GetExtras();
            SetFieldEvents();
            SetBackButtonAction(Utils.Actions.EXIT);
        }

        protected override void GetExtras()
        {
            // Without arguments chatbotEnable keeps its default false, and a bundle without the
            // key also yields false, so in both cases the chatbot button stays hidden.
            if (Arguments == null) return;
            chatbotEnable = Arguments.GetBoolean("CHATBOT_ENABLE");
        }

        public override void FindViews(View view)
        {
            lblNameActivity = view?.FindViewById<TextView>(Resource.Id.lbl_name_activity);
            lblNameActivity.Text = Resources.GetString(Resource.String.LabelException);
            titleExceptionTextView = view?.FindViewById<TextView>(Resource.Id.fragment_ssl_exception_managment_title);
            descriptionExceptionTextView = view?.FindViewById<TextView>(Resource.Id.fragment_ssl_exception_managment_description);
            // The remote-config SSLExceptionMessage is passed as the format argument of the
            // LongTitleException string resource.
            descriptionExceptionTextView.Text = view?.Resources.GetString(Resource.String.LongTitleException, Data.services.Base.SSLRemoteConfigValues.Instance.SSLExceptionMessage);
            actionExceptionButton = view?.FindViewById<Button>(Resource.Id.fragment_ssl_exception_managment_actionButton);
            openChatbotButton = view?.FindViewById<Button>(Resource.Id.fragment_ssl_exception_managment_chatbotButton);
            // Gone rather than Invisible, so the hidden button takes no layout space.
            openChatbotButton.Visibility = chatbotEnable == true ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
        }

        private void SetFieldEvents()
        {
            // The chatbot button only shows a long toast and does not navigate.
            openChatbotButton.Click += delegate
            {
                Toast.MakeText(Android.App.Application.Context, "Redirigiendo al chatbot...", ToastLength.Long).Show();
            };

            actionExceptionButton.Click += delegate
            {
                // Private and public zones navigate to their own menu with the load-page animation
                // and pop the stack up to fragmentLoadPage, while any other value, including null,
                // finishes the activity.
                switch (Constants.NavigationConstants.ACTIVE_ZONE)
                {
                    case "PRIVATE_ZONE":
                        Navigate(Resource.Id.action_fragmentSSLExceptionManagement_to_privateMainMenu).SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE).SetPopUpTo(Resource.Id.fragmentLoadPage, true).Execute();
                        break;

                    case "PUBLIC_ZONE":
                        Navigate(Resource.Id.action_fragmentSSLExceptionManagement_to_publicMainMenu).SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE).SetPopUpTo(Resource.Id.fragmentLoadPage, true).Execute();
                        break;

                    default:
                        Activity.Finish();
                        break;
                }

                // Runs after every branch, including Activity.Finish, so the flag is cleared even
                // when no navigation happens.
                SSLExceptionManagerCore.startProcess = false;
            };
        }

        public void NavigateToPublicHome()
        {
            // Unlike the action button, these navigations use the default animation and leave the
            // back stack as it is.
            Navigate(Resource.Id.action_fragmentSSLExceptionManagement_to_publicMainMenu).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        public void NavigateToResume()
        {
            Navigate(Resource.Id.action_fragmentSSLExceptionManagement_to_privateMainMenu).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

    }
}
