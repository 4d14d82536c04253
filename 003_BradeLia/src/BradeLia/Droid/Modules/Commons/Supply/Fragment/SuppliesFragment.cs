/*
 * SuppliesFragment lists the user's supplies and routes the chosen one to a next screen picked by
 * the "ORIGIN" argument. OnViewCreated reads the arguments. For non-public origins it shows a
 * loading dialog while it waits for ValidationSystemUtils. It then builds the list and adapter,
 * and lets ConfigureComponentParameters set the title and choose actionOnClick. Last, it has
 * viewStateComponent run GetSupplies, which asks SuppliesPresenter for either public or private
 * supplies. The presenter reports back through ShowSuppliesList or ShowError. A tap flows from the
 * adapter event into SetSelectedSupply and then into actionOnClick. Every Navigate method reads
 * supplySelected, supplyNumber, clientID and the shared bundle set along the way.
 */
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons. CustomToolbar ;
using BradeLia.Droid.Modules.Commons.Supply.IView;
using BradeLia.Droid.Modules.Commons.Supply.Presenter;
using System;
using Data.models.Home;
using BradeLia.Droid.Modules.Commons.Supply.Adapter;
using System.Collections.Generic;
using Data.models.Session;
using System.Linq;
using Microsoft.IdentityModel.Tokens;
using Xamarin.Essentials;
using Common.functions;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using Android.Runtime;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;

namespace BradeLia.Droid.Modules.Commons.Supply.Fragment 
{
    public class SuppliesFragment : BaseFragment, ISuppliesFragmentView
    {
        CustomToolbar.CustomToolbar customToolbar;
        SuppliesPresenter suppliesPresenter;
        RecyclerView suppliesContainerRecyclerView;
        SupplyAdapter supplyAdapter;
        /// <summary>
        /// Value of the "ORIGIN" argument. It decides whether the flow is public, the title, the
        /// autoSelect flag and which navigation runs after selection.
        /// </summary>
        string origin = null;
        /// <summary>
        /// Value of the "RESUME" argument, checked only by NavigateToReportNoLight to choose its
        /// back-stack target.
        /// </summary>
        string originResume = null;
        String clientID;
        /// <summary>
        /// Assigned only in ConfigureComponentParameters, according to origin, and run by
        /// OnSupplySelectedCallBack.
        /// </summary>
        Action actionOnClick;
        /// <summary>
        /// GetExtras replaces this with Arguments, so the navigation extras below are written into
        /// the same Bundle object that holds this fragment's arguments.
        /// </summary>
        Bundle bundle = new Bundle();
        TextView subtitleTextView;
        bool isPublic = false;
        string supplyNumber;
        /// <summary>
        /// Set by SetSelectedSupply before any navigation runs. The Navigate methods read the
        /// chosen supply from here.
        /// </summary>
        ListaSuministro supplySelected;
        /// <summary>
        /// Set on every selection. True makes most Navigate methods pop the back stack to a menu or
        /// home screen rather than leave this list under the next screen.
        /// </summary>
        bool isOneSupply = false;
        bool autoSelect;
        private LoadingDialog loadingDialog;
        string username = "";
        ViewStateComponent.ViewStateComponent viewStateComponent;

        public override int ProvideLayoutId() {
            return Resource.Layout.fragment_supplies_list;
        }

        public override void FindViews(View view)
        {
            suppliesContainerRecyclerView = view?.FindViewById<RecyclerView>(Resource.Id.supplies_rv);
            subtitleTextView = view?.FindViewById<TextView>(Resource.Id.supply_fragment_subtitlte_textview);
            customToolbar = view?.FindViewById<CustomToolbar.CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view?.FindViewById<ViewStateComponent.ViewStateComponent>(Resource.Id.viewStateComponentSuppliesList);
        }

        /// <summary>
        /// The defaults are literal placeholders. Every caller passes string resources.
        /// </summary>
        void SetTitle(string title = "Title", string subtitle = "Subtitle") {
            subtitleTextView.Text = subtitle;
            customToolbar.SetTitle(title);
        }

        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Cleared on every view creation, before supplies are requested.
            DataManager.LoadSupply = false;
            SetNavController(view);
            suppliesPresenter = new SuppliesPresenter(this);
            GetExtras();
            // Only private flows wait for validation, with the loading dialog shown. Public flows
            // go straight to building the list.
            if (!isPublic)
            {
                this.loadingDialog = new LoadingDialog(this.Activity);
                this.loadingDialog.ShowDialog();
                await ValidationSystemUtils.WaitValidationLoadHome();
                this.loadingDialog.HideDialog();
            }
            // Order matters here. The adapter must exist before GetSupplies can deliver a list,
            // and actionOnClick must be chosen before any selection can call it.
            ConfigureRecyclerView();
            ConfigureComponentParameters();
            ShowBottomNav(false);
            // GetSupplies is handed to viewStateComponent to run, and the component's success or
            // fail state is set later by ShowSuppliesList or ShowError.
            viewStateComponent.ExecuteMethod(GetSupplies);
        } 

        void GetExtras() {
            bundle = Arguments;
            origin = Arguments?.GetString("ORIGIN");
            originResume = Arguments?.GetString("RESUME");
            // Five origins count as public. Only these read "CLIENT_ID" and skip the presenter's
            // selection step.
            isPublic = origin == "PUBLIC_PAYMENT" || origin == "PUBLIC_REPORT_NO_LIGHT" || origin == "SEARCH_SUPPLY" || origin == "COMPLETION" || origin == "COMPLETIONCONSENTS";
            // Reads the first stored UserSession even in public flows, where there is none.
            username = DataManager.RealmInstance.All<UserSession>().FirstOrDefault()?.Username;
            // The presenter gets autoSelect, which is false for "MY_EVVANIX" and "SELECT_SUPPLY"
            // and true otherwise, including a null origin. Those two origins are the ones whose
            // purpose is to let the user choose a supply.
            autoSelect = origin != "MY_EVVANIX" && origin != "SELECT_SUPPLY";
        }

        /// <summary>
        /// Public flows query by the client ID passed in the arguments. Private flows query by the
        /// stored username. Both pass autoSelect so the presenter can choose without a tap.
        /// </summary>
        void GetSupplies() {
            if (isPublic) {
                clientID = Arguments?.GetString("CLIENT_ID");
                suppliesPresenter.FindPublicSupplies(clientID, autoSelect);
            } else {
                suppliesPresenter.FindSupplies(username, autoSelect);
            }
        }

        /// <summary>
        /// Presenter callback. It fills the adapter, shows the list and switches the view state to
        /// success.
        /// </summary>
        public void ShowSuppliesList(List<ListaSuministro> suppliesList)
        {
            supplyAdapter.Items = suppliesList;
            suppliesContainerRecyclerView.Visibility = ViewStates.Visible;
            viewStateComponent.ShowSuccessState();
        }

        void ConfigureComponentParameters() {
            // Each case sets the title, the subtitle and the action run after selection. The two
            // payment origins and the two no-light report origins share one case each. Any other
            // origin, including null, keeps the layout title and leaves actionOnClick unassigned.
            switch (origin)
            {
                case "SELECT_SUPPLY":
                    SetTitle(GetString(Resource.String.my_supplies), GetString(Resource.String.my_supplies_subtitle));
                    customToolbar.ShowBackButton(true);
                    // After choosing a supply from "SELECT_SUPPLY", the flow only goes back to the
                    // previous screen.
                    actionOnClick = NavigateUp;
                    break;
                case "PRIVATE_DEADLINE_LACK_LIGHT_QUERY":
                    SetTitle(GetString(Resource.String.deadline_lack_light_query),GetString(Resource.String.deadline_lack_light_query_small));
                    // This case and "RECONNECTION" make the toolbar visible instead of showing its
                    // back button.
                    customToolbar.Visibility = ViewStates.Visible;
                    actionOnClick = NavigateToDeadlineLackLightQuery;
                    break;
                case "MY_EVVANIX":
                    SetTitle(GetString(Resource.String.my_supplies), GetString(Resource.String.my_supplies_subtitle));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToResume;
                    break;
                case "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION":
                    SetTitle(GetString(Resource.String.custom_debit_account), GetString(Resource.String.my_supplies_info_automatic_debit_small));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToAutomaticDebitRegistration;
                    break;
                case "PRIVATE_PAYMENT":
                case "PUBLIC_PAYMENT":
                    SetTitle(GetString(Resource.String.suppliesfragment_title), GetString(Resource.String.my_supplies_subtitle));
                    customToolbar.ShowBackButton(true);
                    // Wrapped in a lambda because NavigateToPayment is public, unlike the other
                    // targets, which are passed as method groups.
                    actionOnClick = () =>
                    {
                        NavigateToPayment();
                    };
                    break;
                case "MY_EVVANIX_PROTOCOL_QUERY":
                    SetTitle(GetString(Resource.String.hourldetail_lits_title), GetString(Resource.String.protocol_query_empty));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToProtocolQuery;
                    break;
                case "RECONNECTION":
                    SetTitle(GetString(Resource.String.reconnection_supply_select_title), GetString(Resource.String.reconnection_supply_select_subtitle));
                    customToolbar.Visibility = ViewStates.Visible;
                    actionOnClick = NavigateToReconnection;
                    break;
                case "DEBT_DIVISION":
                    SetTitle(GetString(Resource.String.debt_division_supplies_title), GetString(Resource.String.debt_division_supplies_subtitle));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToDebtDivision;
                    break;
                case "PRIVATE_REPORT_NO_LIGHT":
                case "PUBLIC_REPORT_NO_LIGHT":
                    SetTitle(GetString(Resource.String.my_supplies), GetString(Resource.String.my_supplies_subtitle));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToReportNoLight;
                    break;
                case "SEARCH_SUPPLY":
                    SetTitle( GetString(Resource.String.supplyfoundfragment_title), GetString(Resource.String.my_supplies_subtitle));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToRegister;
                    break;
                case "COMPLETION":
                    SetTitle( GetString(Resource.String.supplyfoundfragment_title), GetString(Resource.String.my_supplies));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToCompletion;
                    break;
                case "COMPLETIONCONSENTS":
                    SetTitle( GetString(Resource.String.supplyfoundfragment_title), GetString(Resource.String.my_supplies));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToCompletionConsent;
                    break;  
                case "MY_DATA":
                    SetTitle( GetString(Resource.String.my_data_fragment_title), GetString(Resource.String.contract_data_sub));
                    customToolbar.ShowBackButton(true);
                    actionOnClick = NavigateToMyData;
                    break;
            }
        }

        bool IsCNPJ(string documentNumber)
        {
            // Decided only by length. For example, a 14-character value returns true and an
            // 11-character value returns false.
            return documentNumber.Length > 11;
        }

        void ConfigureRecyclerView() {
            LinearLayoutManager rvManager = new LinearLayoutManager(Context);
            suppliesContainerRecyclerView.SetLayoutManager(rvManager);
            SetSuppliesRecyclerViewAdapter();
        }

        void SetSuppliesRecyclerViewAdapter() {
            // A new adapter is built each time the view is created. The fragment subscribes to it
            // once.
            supplyAdapter = new SupplyAdapter(this);
            supplyAdapter.ItemOnClick += this.OnClickOnListItem;
            suppliesContainerRecyclerView.SetAdapter(supplyAdapter);
        }

        public void OnClickOnListItem(object sender, ListaSuministro supply)
        {
            // Only the "SELECT_SUPPLY" flow resets DataManager.RefreshResume to DateTime.MinValue
            // before the selection is handled.
            if (origin.Equals("SELECT_SUPPLY"))
            {
                DataManager.RefreshResume = DateTime.MinValue;
            }

            // A tap on the list always passes isOneSupply as false. Only callers of the public
            // SetSelectedSupply can pass true.
            SetSelectedSupply(supply,false);
        }

        /// <summary>
        /// The supply is stored before routing, because the Navigate methods read supplySelected
        /// and supplyNumber instead of taking parameters.
        /// </summary>
        public void SetSelectedSupply(ListaSuministro supply, bool isOneSupply) {
            this.isOneSupply = isOneSupply;
            supplyNumber = supply.CodigoSuministro;
            supplySelected = supply;
            // Private flows hand the supply to the presenter's OnSupplySelected. Public flows run
            // the chosen action immediately through OnSupplySelectedCallBack.
            if (!isPublic) {
                suppliesPresenter.OnSupplySelected(supply);
            }
            else {
                OnSupplySelectedCallBack();
            }

        }

        public void OnSupplySelectedCallBack() {
            actionOnClick();
        }

        void NavigateToResume() {
            Navigate(Resource.Id.action_suppliesFragment_to_resumeFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        public void NavigateToPayment() {
            // Public flows also carry the supply number and client ID. With a single supply, the
            // back stack is popped to the public home or the payment menu, which stays on the
            // stack because inclusive is false.
            bundle.PutString("ORIGIN", origin);
            var navigate = Navigate(Resource.Id.action_suppliesFragment_to_paymentFragment).SetExtra(bundle);
            if (isPublic) {
                bundle.PutString("SUPPLY_NUMBER", supplySelected.CodigoSuministro);
                bundle.PutString("CLIENT_ID", clientID);
                if (isOneSupply)
                {
                    navigate.SetPopUpTo(Resource.Id.publicHomeFragment, false);
                }
            }
            else
            {
                if (isOneSupply)
                {
                    navigate.SetPopUpTo(Resource.Id.paymentMenuFragment, false);
                }
            }
            navigate.Execute();
        }

        public void NavigateToReportNoLight() {
            bundle.PutString("ORIGIN", origin);
            // The whole selected supply is passed as JSON under "SUPPLY_OBJ", along with its code
            // and the client ID.
            bundle.PutString("SUPPLY_OBJ", Newtonsoft.Json.JsonConvert.SerializeObject(supplySelected));
            bundle.PutString("SUPPLY_NUMBER", supplySelected.CodigoSuministro);
            bundle.PutString("CLIENT_ID", clientID);
            var navigate = Navigate(Resource.Id.action_suppliesFragment_to_reportNoLightFragment).SetExtra(bundle).SetAnimation(NavigationAnims.AnimType.DEFAULT);

            // The back stack target depends on where the flow began. Public flows return to the
            // public home. A single auto-selected supply returns to the resume screen or to the
            // emergency menu, depending on the "RESUME" argument. A supply picked from the list returns to this
            // list.
            if (isPublic) {
                navigate.SetPopUpTo(Resource.Id.publicHomeFragment,false);
            }
            else if (isOneSupply) {
                // A non-empty "RESUME" argument means the flow returns to the resume screen.
                // Otherwise it returns to the emergency menu.
                if (!originResume.IsNullOrEmpty())
                {
                    navigate.SetPopUpTo(Resource.Id.resumeFragment, false);
                }
                else
                {
                    navigate.SetPopUpTo(Resource.Id.emergencyMenuFragment, false);
                }
            }
            else {
                navigate.SetPopUpTo(Resource.Id.suppliesFragment, false);
            }
            navigate.Execute();
        }

        void NavigateToDeadlineLackLightQuery() {
            var navigate = Navigate(Resource.Id.action_suppliesFragment_to_deadlineLackLightQueryFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT);
            // With a single supply, the back stack is popped to the emergency menu, so this list
            // is not kept under the query screen.
            if (isOneSupply)
            {
                navigate.SetPopUpTo(Resource.Id.emergencyMenuFragment, false);
            }
            navigate.Execute();
        }

        void NavigateToAutomaticDebitRegistration() {
            // The flag defaults to false when it is not stored. False goes to the info screen
            // first, true goes straight to registration. Either way, popping inclusively removes
            // this list from the back stack.
            var showInfo = Preferences.Get("AUTOMATIC_DEBIT_SHOW_INFO", false);

            Navigate(showInfo ?
                            Resource.Id.action_suppliesFragment_to_automaticDebitRegistrationFragment :
                            Resource.Id.action_suppliesFragment_to_automaticDebitInfoFragment)
                    .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                    .SetPopUpTo(Resource.Id.suppliesFragment, true)
                    .Execute();
        }

        void NavigateToReconnection() {
            var navigate = Navigate(Resource.Id.action_suppliesFragment_to_reconnectionFragment3)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT);
            
            // With a single supply, the back stack is popped to the emergency menu.
            if (isOneSupply)
            {
                navigate.SetPopUpTo(Resource.Id.emergencyMenuFragment, false);
            }

            navigate.Execute();
        }

        void NavigateToProtocolQuery() {
            var navigate = Navigate(Resource.Id.action_suppliesFragment_to_hourlyDetailsFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT);

            // With a single supply, the back stack is popped to the myEvvanix screen.
            if (isOneSupply) {
                navigate.SetPopUpTo(Resource.Id.myEvvanixFragment, false);
            }

            navigate.Execute();
        }


        void NavigateToDebtDivision()
        {
            var navigate = Navigate(Resource.Id.action_suppliesFragment_to_divisionDebtLandingFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT);

            // With a single supply, the back stack is popped to the payment menu.
            if (isOneSupply)
            {
                navigate.SetPopUpTo(Resource.Id.paymentMenuFragment, false);
            }

            navigate.Execute();
        }

        void NavigateToRegister()
        {
            // When IsCNPJ is true, the flow opens a browser page instead of the form. Otherwise
            // the client ID, the supply code and the user fields from the arguments are forwarded
            // to the registration form.
            if (IsCNPJ(clientID))
            {
                BrowserUtils.OpenBrowser(Xamarin.Essentials.Platform.CurrentActivity, "https://www.energyprovider.example/pt/servico/cadastre-se.html?agios=true");
            }
            else
            {
                bundle.PutString("VALUE", clientID);
                bundle.PutString("SUPPLYNUM", supplySelected.CodigoSuministro);
                bundle.PutString("USER", Arguments.GetString("USER"));
                bundle.PutString("PHONE", Arguments.GetString("PHONE"));
                bundle.PutString("SURNAME", Arguments.GetString("SURNAME"));
                bundle.PutString("EMAIL", Arguments.GetString("EMAIL"));
                Navigate(Resource.Id.action_supplyNumberSearchFragment_to_registerDataFormFragment).SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE).SetExtra(bundle).Execute();
            }
        }

        /// <summary>
        /// Presenter callback. It switches the view state to its fail screen.
        /// </summary>
        public void ShowError()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Presenter callback. It delegates to NavigateToSslException.
        /// </summary>
        public void NavigateToSslAlert() {
            NavigateToSslException();
        }

        void NavigateToCompletion()
        {
            // supplyNumber holds the same code as supplySelected, because SetSelectedSupply sets
            // both.
            bundle.PutString("VALUE", clientID);
            bundle.PutString("SUPPLYNUM", supplyNumber);
            Navigate(Resource.Id.action_supplyNumberSearchFragment_to_completionRegistrationDateFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }
        void NavigateToCompletionConsent()
        {
            bundle.PutString("VALUE", clientID);
            bundle.PutString("SUPPLYNUM", supplyNumber);
            Navigate(Resource.Id.action_supplyNumberSearchFragment_to_completionConsentsPartnerOrCPFFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }
        void NavigateToMyData() 
        {
            // Both flags are copied from this fragment's arguments into the extras. Popping
            // inclusively removes this list from the back stack.
            bundle.PutBoolean("OPEN_CONSENT_TERMS", (bool)Arguments?.GetBoolean("OPEN_CONSENT_TERMS"));
            bundle.PutBoolean("OPEN_CONTACT_DATA", (bool)Arguments?.GetBoolean("OPEN_CONTACT_DATA"));
            Navigate(Resource.Id.action_suppliesFragment_to_myDataFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).SetPopUpTo(Resource.Id.suppliesFragment, true).Execute();
        }
    }
}
