/*
 * Runs the private-area menu screen, which binds its rows, wires each one to a navigation call and
 * sets up the toolbar, bottom bar and back action when the view is created. MyEvvanixPresenter is
 * built with this fragment as its view, so its results come back through ClienteType, the
 * public-home navigation methods and NavigateToSslAlert. SetFieldsEvents and Toolbar read fields
 * that FindViews assigns, so those fields must be set before OnViewCreated reaches them. The rows
 * share one Bundle field, and the ORIGIN key in it is overwritten by each click.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.Navigation;
using Common.functions;
using Data.models;
using Data.models.Home;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.IView;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Presenter;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;
using System.Linq;
using System.Threading.Tasks;
using Bussines;
using Bussines.Base;
using Bussines.Facade;
using BradeLia.Droid.Modules.AdobeAnalytics;
using Newtonsoft.Json;
using Data.services.Result;
using Android.OS;
using Xamarin.Essentials;
using Realms;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangePassword;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Fragment
{
    /// <summary>
    /// Private-area menu screen. Each row navigates to a section; logout and the CNPJ check go
    /// through MyEvvanixPresenter, which calls back into this view.
    /// </summary>
    public class MyEvvanixFragment : BaseFragment, IMyEvvanixView
    {
        #region Views

        RelativeLayout goToChangePassword;
        RelativeLayout goToAddDocument;
        RelativeLayout goToNotifications;
        RelativeLayout goToDataLoginLinearLayout;
        RelativeLayout goToMySupplies;
        RelativeLayout goToProtocolQuery;
        /// <summary>
        /// Built with a null view argument, so it has no fragment to call back into.
        /// </summary>
        private EditProfilePresenter editProfilePresenter;
        RelativeLayout goToVirtualInvoice;
        RelativeLayout logoutLayout;
        RelativeLayout goToMyData;
        private CustomToolbar customToolbar;
        TextView accountdelete;

        private MyEvvanixPresenter presenter;
        #endregion

        AlertDialog.Builder dialog;
        /// <summary>
        /// Shared by the supplies, protocol-query and virtual-invoice clicks; each puts its own
        /// ORIGIN before navigating, so the key holds the value from the latest click.
        /// </summary>
        private Bundle bundle = new Bundle();

        public override int ProvideLayoutId()
        {
            return Resource.Layout.myenelfragment;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            goToDataLoginLinearLayout = view?.FindViewById<RelativeLayout>(Resource.Id.goto_user_management_linear_layout);
            goToMySupplies = view.FindViewById<RelativeLayout>(Resource.Id.login_my_supplies);
            goToProtocolQuery = view.FindViewById<RelativeLayout>(Resource.Id.login_protocol_query);
            goToVirtualInvoice = view.FindViewById<RelativeLayout>(Resource.Id.login_virtual_invoice);
            // The change-password row is the layout element whose id is goto_notifications.
            goToChangePassword = view.FindViewById<RelativeLayout>(Resource.Id.goto_notifications);
            logoutLayout = view.FindViewById<RelativeLayout>(Resource.Id.logoutLayout);
            // The delete-account link is looked up inside the toolbar, not in the fragment's root
            // view.
            accountdelete = customToolbar.FindViewById<TextView>(Resource.Id.LinkAccountDelete);;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter must exist before ValidateTypePerson and before the logout modal,
            // which takes presenter.CloseSession as its confirm action.
            presenter = new MyEvvanixPresenter(this);
            dialog = new AlertDialog.Builder(Context);

            SetFieldsEvents();
            SetNavController(view);
            Toolbar();
            ShowBottomNav(true);
            SetBackButtonAction(Actions.GOTORESUME);
            // The person type is not returned here; the presenter reports it later through
            // ClienteType.
            presenter.ValidateTypePerson();
            editProfilePresenter = new EditProfilePresenter(null);

            AdobeHelper.TrackScreen(true, "FROM_MENU_MY_EVVANIX", string.Empty, LevelAction.action, string.Empty, "level2", null);
        }

        /// <summary>
        /// Asks the presenter to delete the account with the hosting activity, then queries the SSL
        /// exception manager's running state.
        /// </summary>
        void delete()
        {
            presenter.DeleteAccount(Activity);
            
            SSLExceptionManagerCore.IsRunningProcess();
        }
        
        private void SetFieldsEvents()
        {
            // Supplies and protocol query both open mySuppliesFragment, and only the ORIGIN value
            // tells that screen which one the user chose.
            goToMySupplies.Click += (c, e) => { bundle.PutString("ORIGIN", "MY_EVVANIX"); Navigate(Resource.Id.mySuppliesFragment).SetAnimation(AnimType.DEFAULT).SetExtra(bundle).Execute(); };
            goToProtocolQuery.Click += (c, e) => { bundle.PutString("ORIGIN", "MY_EVVANIX_PROTOCOL_QUERY"); Navigate(Resource.Id.mySuppliesFragment).SetAnimation(AnimType.DEFAULT).SetExtra(bundle).Execute(); };
            goToVirtualInvoice.Click += (c, e) => { bundle.PutString("ORIGIN", "MY_EVVANIX"); Navigate(Resource.Id.virtualInvoiceFragment).SetAnimation(AnimType.DEFAULT).SetExtra(bundle).Execute(); };
            goToDataLoginLinearLayout.Click += (c, e) => Navigate(Resource.Id.my_evvanix_my_data).SetAnimation(AnimType.DEFAULT).Execute();
            goToChangePassword.Click += (c, e) => Navigate(Resource.Id.changePasswordFragment).SetAnimation(AnimType.DEFAULT).Execute();
            // Logout does not happen on this click; it happens only if the user confirms in the
            // modal.
            logoutLayout.Click += (c, e) => { LogoutDialog(); };
        }

        private void LogoutDialog()
        {
            // presenter.CloseSession is passed as the confirm callback, so the session is closed
            // only from the modal's confirm button.
            GenericModalDialog genericModal = new GenericModalDialog(Resources.GetString(Resource.String.generic_modal_title_logout),
                                                                    Resources.GetString(Resource.String.generic_modal_subtitle_logout),
                                                                    presenter.CloseSession);
            genericModal.SetDismissButton("");
            genericModal.Show(Activity.SupportFragmentManager, "");
        }

 
        private void Toolbar()
        {
            customToolbar.SetTitle(Context.Resources?.GetString(Resource.String.generic_title_my_evvanix));
            customToolbar.ShowBackButton(false);
            // The delete-account link shown here is hidden again by ClienteType once the person
            // type is known.
            customToolbar.ShowDeleteAccount();
        }

        async Task OnLoadNotifications()
        {
            // FirstOrDefault gives null when no SupplyPrincipal is stored, and reading Username on
            // it then throws a NullReferenceException.
            var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            var response = await BusinessBase<LoadUserBusinessFacade>.Instance.GetNotification(supplyPrincipal.Username);
            // The response is handed to RetrieveResponse along with the presenter, and its result
            // is waited for synchronously and discarded.
            _ = SSLExceptionManagerCore.RetrieveResponse(response, presenter, null, null, false).Result;
        }

        public void ClienteType(bool isCNPJ)
        {
            // For a CNPJ customer the change-password row is removed from the layout; for anyone
            // else it stays visible.
            goToChangePassword.Visibility = isCNPJ ? ViewStates.Gone : ViewStates.Visible;
            // Set to Gone whatever isCNPJ is.
            accountdelete.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Used after logout when the public screen should offer fingerprint login. It hides the
        /// bottom bar and passes FINGERPRINT as the string "true".
        /// </summary>
        public void NavitageToPublicHomeLoginPerson()
        {
            ShowBottomNav(false);

            Bundle bundle = new Bundle();
            bundle.PutString("FINGERPRINT", "true");

            Navigate(Resource.Id.publicFragment)
                .SetAnimation(AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.publicHomeFragment, true)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Same destination and pop target as the fingerprint variant, but it passes no bundle and
        /// leaves the bottom bar as it is.
        /// </summary>
        public void NavitageToPublicHome()
        {
            Navigate(Resource.Id.publicFragment)
                .SetAnimation(AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.publicHomeFragment, true)
                .Execute();
        }

        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
