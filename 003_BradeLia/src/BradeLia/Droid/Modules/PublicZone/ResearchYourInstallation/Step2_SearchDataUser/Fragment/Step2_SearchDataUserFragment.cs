/*
 * Second step of the installation lookup. It fetches the contact entries for the document number
 * and name passed from step one, lists them with masked values, and lets the user pick one.
 * Loading runs through the state component. ShowUserData attaches the list on success and
 * ErrorService shows the failure state. A row tap stores the chosen index and enables the send
 * button, and the send action goes through the state component to the presenter. Each public
 * navigation method fills the shared bundle field with values copied from this fragment's
 * arguments before it navigates.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.TextImageComponent;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Common.SearchSupply;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.Adapter;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.IView;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.Presenter;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.Fragment
{
    public class Step2_SearchDataUserFragment : BaseFragment, IStep2_SearchDataUserView
    {
        /// <summary>
        /// Index of the chosen row in userData; it stays -1 until a row is tapped.
        /// </summary>
        private int position = -1;

        Step2_SearchDataUserPresenter presenter;
        CustomToolbar customtoolbar;
        TextImageComponent textImageComponent;
        TextView searchInstallationUserDataTitleTextView;

        Step2_SearchDataUserAdapter adapter;
        RecyclerView searchInstallationUserDataRecyclerView;
        /// <summary>
        /// A separate list holding the same items, in the same order, as the list given to the
        /// adapter, so an adapter position indexes it directly.
        /// </summary>
        List<SearchSupplyModel> userData;

        Button searchInstallationUserSendButton;

        ViewStateComponent viewStateComponent;

        /// <summary>
        /// Set only after contact data has loaded, and passed on as KEY_HAS_DATA to the update
        /// screen.
        /// </summary>
        bool hasData;

        /// <summary>
        /// Created in OnViewCreated and reused by every navigation method, so keys written by one
        /// navigation stay in it for the next.
        /// </summary>
        public Bundle bundle;

        public override int ProvideLayoutId() => Resource.Layout.fr_InstallationUserData;

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            searchInstallationUserDataTitleTextView = view.FindViewById<TextView>(Resource.Id.searchInstallationUserDataTitleTextView);

            searchInstallationUserDataRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.searchInstallationUserDataRecyclerView);

            searchInstallationUserSendButton = view.FindViewById<Button>(Resource.Id.searchInstallationUserSendButton);

            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStageComponent);
            textImageComponent = view.FindViewById<TextImageComponent>(Resource.Id.textImageComponent);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);

            presenter = new Step2_SearchDataUserPresenter(this);

            FindViews(view);
            SetUpTitle();
            SetFieldEvents();

            // The profile lookup starts through the state component once the views, title and
            // handlers are set.
            viewStateComponent.ExecuteMethod(ServiceGetClientProfile);

            bundle = new Bundle();
        }

        void SetUpTitle()
        {
            // Uses the same origin-to-title mapping as step one, and also gives COMPLETIONCONSENTS
            // and COMPLETION the login title. Any other origin, or none, leaves the title empty.
            var tilterCustomToolbar = Arguments.GetString(Constants.KEY_ORIGIN) switch
            {
                Constants.INFORMATIVE_NO_LIGHT => Resources.GetString(Resource.String.searchInstallationTitleNoLight),
                Constants.PAYMENT => Resources.GetString(Resource.String.searchInstallationTitle),
                Constants.REGISTER => Resources.GetString(Resource.String.searchInstallationTitleLogin),
                Constants.SEARCH_SUPPLY => Resources.GetString(Resource.String.searchInstallationTitleLogin),
                Constants.COMPLETIONCONSENTS => Resources.GetString(Resource.String.searchInstallationTitleLogin),
                Constants.COMPLETION => Resources.GetString(Resource.String.searchInstallationTitleLogin),
                _ => string.Empty,
            };

            customtoolbar.SetTitle(tilterCustomToolbar);

            // Tapping the info component leads to the update-data screen through ToUpdateUserData.
            textImageComponent.SetContent(Resources.GetString(Resource.String.searchInstallationUserInfo))
                              .SetAction(ToUpdateUserData);

            searchInstallationUserDataTitleTextView.Text = Resources.GetString(Resource.String.searchInstallationUserDataTitle);
        }

        void SetFieldEvents()
        {
            // The send button is routed through the state component to the presenter's
            // OnActionButton.
            searchInstallationUserSendButton.Click += (sender, e) => viewStateComponent.ExecuteMethod(presenter.OnActionButton);
        }

        void ServiceGetClientProfile()
        {
            // KEY_VALUE and KEY_USER are the document number and the name that step one wrote.
            var documentNumber = Arguments.GetString(Constants.KEY_VALUE);
            var userName = Arguments.GetString(Constants.KEY_USER);

            // A null or empty name is sent as a single space, not as an empty string.
            presenter.CallServicesGetClientProfile(documentNumber, string.IsNullOrEmpty(userName) ? " " : userName);
        }

        public void ShowUserData(List<SearchSupplyModel> userData)
        {
            SetUserDataAdapter(userData);
            // The success state is shown only after the adapter is attached.
            viewStateComponent.ShowSuccessState();

            hasData = true;
        }

        void SetUserDataAdapter(List<SearchSupplyModel> userData)
        {
            // Each result gets a new adapter that replaces any earlier list, and its click event
            // is routed to OnItemClick.
            adapter = new Step2_SearchDataUserAdapter(userData);
            adapter.ItemClickListener += OnItemClick;
            searchInstallationUserDataRecyclerView.SetAdapter(adapter);

            this.userData = new List<SearchSupplyModel>();
            this.userData.AddRange(userData);
        }

        void OnItemClick(object sender, int position)
        {
            // Marks the row and then rebinds all rows, so the old check mark clears and the new
            // one shows. A position of -1 checks no row and leaves the send button disabled.
            adapter.ItemSelected(position);
            adapter.RefreshList();
            this.position = position;

            SetOnOffForm(position != -1);
        }

        public int GetPositionSelected()
        {
            return position;
        }

        void ToUpdateUserData()
        {
            // Registration and completion origins send REGISTERED_USER. Every other origin,
            // including none, sends UPDATE_USER_DATA.
            string origins = Arguments.GetString(Constants.KEY_ORIGIN);

            if (origins == Constants.REGISTER || origins == Constants.COMPLETION || origins == Constants.COMPLETIONCONSENTS)
            {
                NavigateToUpdateData("REGISTERED_USER");
            }
            else
            {
                NavigateToUpdateData("UPDATE_USER_DATA");
            }
        }

        public void NavigateToUpdateData(string userType)
        {
            // KEY_USER is written twice below; the second write, copying the incoming argument,
            // replaces userType, so userType never reaches the next screen.
            bundle.PutString(Constants.KEY_ORIGIN, Arguments.GetString(Constants.KEY_ORIGIN));
            bundle.PutString(Constants.KEY_USER, userType);
            bundle.PutString(Constants.KEY_SUPPLYNUM, Arguments.GetString(Constants.KEY_SUPPLYNUM));

            bundle.PutString(Constants.KEY_USER, Arguments.GetString(Constants.KEY_USER));
            bundle.PutString(Constants.KEY_PHONE, Arguments.GetString(Constants.KEY_PHONE));
            bundle.PutString(Constants.KEY_SURNAME, Arguments.GetString(Constants.KEY_SURNAME));
            bundle.PutString(Constants.KEY_EMAIL, Arguments.GetString(Constants.KEY_EMAIL));
            // Tells the update screen whether ShowUserData ran in this fragment.
            bundle.PutBoolean(Constants.KEY_HAS_DATA, hasData);

            Navigate(Resource.Id.action_reg_step2_to_updateUser)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToSecurityCode()
        {
            bundle.PutString(Constants.KEY_ORIGIN, Arguments.GetString(Constants.KEY_ORIGIN));
            bundle.PutString(Constants.KEY_VALUE, Arguments.GetString(Constants.KEY_VALUE));
            bundle.PutString(Constants.KEY_SUPPLYNUM, Arguments.GetString(Constants.KEY_SUPPLYNUM));

            // The chosen entry travels as JSON under KEY_ITEM. Position must hold a valid index
            // set by OnItemClick; with -1 the list indexer throws.
            var json = JsonConvert.SerializeObject(userData[position]);
            bundle.PutString(Constants.KEY_ITEM, json);

            bundle.PutString(Constants.KEY_USER, Arguments.GetString(Constants.KEY_USER));
            bundle.PutString(Constants.KEY_PHONE, Arguments.GetString(Constants.KEY_PHONE));
            bundle.PutString(Constants.KEY_SURNAME, Arguments.GetString(Constants.KEY_SURNAME));
            bundle.PutString(Constants.KEY_EMAIL, Arguments.GetString(Constants.KEY_EMAIL));

            // A fixed transaction tag for the next screen.
            bundle.PutString(Constants.ADOBE_TRANSACTION, "registration-step2");

            // Analytics is sent only for the REGISTER origin. KEY_ORIGIN must be present, because
            // Equals is called on the value that was read.
            if (Arguments.GetString(Constants.KEY_ORIGIN).Equals(Constants.REGISTER))
            {
                AdobeTrackRegisterStep3();
            }

            Navigate(Resource.Id.action_reg_step2_to_reg_step3)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Goes to the same destination as NavigateToUpdateData, but does not write KEY_SUPPLYNUM,
        /// so that key keeps whatever the bundle already holds.
        /// </summary>
        public void NavigateToSearchSupplyEnd(string endState)
        {
            bundle.PutString(Constants.KEY_ORIGIN, Arguments.GetString(Constants.KEY_ORIGIN));
            // As in NavigateToUpdateData, the next KEY_USER write overwrites endState.
            bundle.PutString(Constants.KEY_USER, endState);

            bundle.PutString(Constants.KEY_USER, Arguments.GetString(Constants.KEY_USER));
            bundle.PutString(Constants.KEY_PHONE, Arguments.GetString(Constants.KEY_PHONE));
            bundle.PutString(Constants.KEY_SURNAME, Arguments.GetString(Constants.KEY_SURNAME));
            bundle.PutString(Constants.KEY_EMAIL, Arguments.GetString(Constants.KEY_EMAIL));
            bundle.PutBoolean(Constants.KEY_HAS_DATA, hasData);

            Navigate(Resource.Id.action_reg_step2_to_updateUser)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void SetOnOffForm(bool flag)
        {
            searchInstallationUserSendButton.Enabled = flag;
        }

        /// <summary>
        /// Switches the state component to its failure view.
        /// </summary>
        public void ErrorService()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Builds the fixed page-view values for registration step three and sends them under the
        /// same page name given for kCOPYPAGENAME. Fields with no value are sent as empty strings.
        /// </summary>
        private void AdobeTrackRegisterStep3()
        {
            var state = new Dictionary<string, string>
            {
                { Constants.AdobeAnalyticsKeysValues.kDIGITAL_PROPERITY, "app" },
                { Constants.AdobeAnalyticsKeysValues.kSERVER, "app-prelogin area" },
                { Constants.AdobeAnalyticsKeysValues.kLANGUAGE, "pt" },
                { Constants.AdobeAnalyticsKeysValues.kLEVEL1, "prelogin-home" },
                { Constants.AdobeAnalyticsKeysValues.kLEVEL2, "registration" },
                { Constants.AdobeAnalyticsKeysValues.kLEVEL3, "step3" },
                { Constants.AdobeAnalyticsKeysValues.kCOPYPAGENAME, "app:br:prelogin-home:registration:step3" },
                { Constants.AdobeAnalyticsKeysValues.kUSERIDSTATUS, "not logged" },
                { Constants.AdobeAnalyticsKeysValues.kPROCESSTYPE, "transactional" },
                { Constants.AdobeAnalyticsKeysValues.kPROCESSNAME, "registration" },
                { Constants.AdobeAnalyticsKeysValues.kKEYUSERTYPE, "" },
                { Constants.AdobeAnalyticsKeysValues.kKEYPROCESSSUBTYPE, "" },
                { Constants.AdobeAnalyticsKeysValues.kKEYPROCESSVERSION, "" },
                { Constants.AdobeAnalyticsKeysValues.kPROCESSSTEPNAME, "step3" },
                { Constants.AdobeAnalyticsKeysValues.kPROCESSSTEPNUMBER, "3" },
                { Constants.AdobeAnalyticsKeysValues.kKEYPROCESSENGAGEMENT, "" }
            };
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step3", state);
        }

        /// <summary>
        /// Leads to the SSL exception navigation provided by the base fragment.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
