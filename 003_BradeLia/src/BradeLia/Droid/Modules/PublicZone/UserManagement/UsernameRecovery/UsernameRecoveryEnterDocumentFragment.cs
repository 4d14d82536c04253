/*
 * Collects a CPF and hands it, with the selected document type, to ValidationAndroid, passing the
 * fragment so the next step can be reached through its three navigation methods. FindViews does
 * all the setup: it sets the title, shows the back button and wires it to pop the back stack, and
 * enables Next only while the selector reports a valid value.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using BradeLia.Droid.Modules.Commons.DocumentSelector.Component;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    /// <summary>
    /// First step of the username recovery: the CPF of the account. ValidationAndroid looks up its
    /// logins and picks the next step.
    /// </summary>
    public class UsernameRecoveryEnterDocumentFragment : BaseFragment, IUsernameRecoveryEnterDocumentView
    {
        private Button btnNext;
        private DocumentSelectorCPF documentSelectorCPF;
        private LinearLayout llBtnBack;
        private TextView lblNameActivity;

        public override int ProvideLayoutId() => Resource.Layout.recover_username_enter_document_fragment;

        public override void FindViews(View view)
        {
            btnNext = view.FindViewById<Button>(Resource.Id.btnNext);
            documentSelectorCPF = view.FindViewById<DocumentSelectorCPF>(Resource.Id.documentSelectorCPF);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);

            lblNameActivity.Text = Resources.GetString(Resource.String.login_forgot_username);
            llBtnBack.Visibility = ViewStates.Visible;
            // PopBackStack returns to the screen that opened this one.
            llBtnBack.Click += (c, e) => Navigation.FindNavController(llBtnBack).PopBackStack();

            documentSelectorCPF.SetDocumentHintTextInitNewUsername();
            // The selector calls back on every change of the number and when it loses focus.
            documentSelectorCPF.SetActionOnLostFocus(() => btnNext.Enabled = documentSelectorCPF.IsValidValue());
            // The document type and value are read from the selector at click time, so the values
            // sent are the ones shown when the button is tapped.
            btnNext.Click += (c, e) => ValidationAndroid.NavigationRecoverUsername(Activity, documentSelectorCPF.DocumentTypeSelected, documentSelectorCPF.Value, this);
        }

        public void NavigateToUsernameRecoveryFragment()
        {
            Navigate(Resource.Id.recoverUsernameFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        public void NavigateToUsernameRecoveryNewUsername()
        {
            Navigate(Resource.Id.recoverNewUsernameFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        public void NavigateToUnRegisteredUser()
        {
            // Uses a navigation action instead of a destination id, so the target graph is
            // whatever that action defines.
            Navigate(Resource.Id.action_nav_graph_notification_unregistered_directly_from_inside_app_to_nav_graph_unregisteredUser).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }
    }
}
