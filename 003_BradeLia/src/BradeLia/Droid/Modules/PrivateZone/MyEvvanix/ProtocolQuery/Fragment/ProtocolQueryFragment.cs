/*
 * Lists the protocols for the current supply and lets the user filter them while typing, open one
 * in detail or go on to search. OnViewCreated keeps a loading dialog up while it awaits the supply
 * validation and a fixed two-second delay. It then wires the screen only if the fragment is still
 * attached. ExecViewState has the view-state component run presenter.GetProtocolList. The
 * presenter answers through SetProtocolList with Success, or through Error. Typing goes through
 * presenter.FilterProtocols, which calls OnOffNoResultsFoundView before the filtered list is
 * shown.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Case.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.Adapter;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.IView;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.Presenter;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.Fragment
{
    public class ProtocolQueryFragment : BaseFragment, IProtocolQuery
    {
        private CustomToolbar customToolbar;
        private ProtocolQueryPresenter presenter;
        private ProtocolQueryAdapter adapter;
        private RecyclerView protocolQueryList;
        private TextView searchMoreProtocols;
        private EditText protocolQueryFilter;
        private LinearLayout noResults;
        private ViewStateComponent viewStateComponent;
        /// <summary>
        /// One Bundle is reused for every selection; each PutString overwrites the same "PROTOCOL"
        /// key.
        /// </summary>
        private Bundle extras = new Bundle();
        private LoadingDialog loadingDialog;

        public override int ProvideLayoutId() => Resource.Layout.fragment_protocol_query;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar_view);
            protocolQueryList = view?.FindViewById<RecyclerView>(Resource.Id.protocol_query_list);
            protocolQueryFilter = view?.FindViewById<EditText>(Resource.Id.protocol_query_filter);
            searchMoreProtocols = view?.FindViewById<TextView>(Resource.Id.search_more_protocols);
            noResults = view?.FindViewById<LinearLayout>(Resource.Id.no_results);
            viewStateComponent = view?.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
        }

        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            loadingDialog = new LoadingDialog(Activity);
            loadingDialog.ShowDialog();

            await ValidationSystemUtils.WaitValidationLoadSuplly();

            await Task.Delay(2000);

            // Both awaits can outlast the fragment. If it was detached or its view destroyed
            // meanwhile, it stops before touching any view, hiding the dialog first.
            if (!IsAdded || View == null)
            {
                loadingDialog.HideDialog();
                return;
            }

            SetTitleToolbar();
            // Must come before SetFieldsEvents and ExecViewState, whose handlers call the
            // presenter.
            SetPresenter();
            SetNavController(view);
            SetFieldsEvents();
            ExecViewState();
            loadingDialog.HideDialog();

        }

        private void SetTitleToolbar()
        {
            customToolbar.SetTitle(GetString(Resource.String.my_evvanix_protocol_query));
        }

        private void SetPresenter()
        {
            presenter = new ProtocolQueryPresenter(this);
        }

        private void SetFieldsEvents()
        {
            // Every keystroke filters the cached list and rebuilds the adapter with the result.
            protocolQueryFilter.TextChanged += (c, e) =>
            {
                SetProtocolList(presenter.FilterProtocols(protocolQueryFilter.Text));
            };

            searchMoreProtocols.Click += (c, e) =>
            {
                Navigate(Resource.Id.action_protocol_query_to_search)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            };
        }

        public void OnProtocolSelected(CaseRetrieveListaBR_RIO protocol)
        {
            // The selected protocol travels as JSON under "PROTOCOL", which ProtocolDetailFragment
            // reads from its Arguments.
            extras.PutString("PROTOCOL", JsonSerializer.Serialize(protocol));
            Navigate(Resource.Id.action_protocol_query_to_detail).SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(extras).Execute();
        }

        /// <summary>
        /// Called on the first load and on every filter change, each time creating a new adapter
        /// and layout manager.
        /// </summary>
        public void SetProtocolList(List<CaseRetrieveListaBR_RIO> list)
        {
            adapter = new ProtocolQueryAdapter(Context, this);
            adapter.items = list;
            protocolQueryList.SetLayoutManager(new LinearLayoutManager(Context));
            // The cache size equals the row count, so every row view stays cached instead of being
            // recycled.
            protocolQueryList.SetItemViewCacheSize(list.Count);
            protocolQueryList.SetAdapter(adapter);
            // SetProtocolList runs repeatedly, so the divider is added only once to keep dividers
            // from stacking.
            if (protocolQueryList.ItemDecorationCount == 0)
            {
                protocolQueryList.AddItemDecoration(new DividerItemDecoration(Context, LinearLayoutManager.Vertical));
            }
        }

        /// <summary>
        /// A value of true hides the list and shows the no-results panel; false does the reverse.
        /// </summary>
        public void OnOffNoResultsFoundView(bool on)
        {
            protocolQueryList.Visibility = on ? ViewStates.Gone : ViewStates.Visible;
            noResults.Visibility = on ? ViewStates.Visible : ViewStates.Gone;
        }

        public void ExecViewState()
        {
            viewStateComponent.ExecuteMethod(() =>
            {
                presenter.GetProtocolList();

            });
        }

        public void Success()
        {
            viewStateComponent.ShowSuccessState();
        }

        public void Error()
        {
            // The failure state also activates the back button.
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
