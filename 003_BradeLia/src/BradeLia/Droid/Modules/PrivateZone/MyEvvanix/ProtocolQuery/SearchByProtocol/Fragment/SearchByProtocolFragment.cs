/*
 * Searches for a single protocol by the number the user types and shows its details on the same
 * screen. The search button is enabled once the text reaches three characters. A click runs the
 * presenter's SearchProtocol inside the view-state component. The presenter answers through
 * ShowProtocolDetail, OnOffNoResultsFoundView or NavigateToSslAlert. OnOffNoResultsFoundView also
 * moves the component to its success state, so it ends both found and not-found searches.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Data.models.Response.Case.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.IView;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.Presenter;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System;


namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.Fragment
{
    public class SearchByProtocolFragment : BaseFragment, ISearchByProtocolView
    {
        private CustomToolbar customToolbar;
        private EditText protocolQueryFilter;
        private SearchByProtocolPresenter presenter;
        private Button searchProtocolButton;
        private ViewStateComponent viewStateComponent;
        private TextView protocolDetailTitleTextView;
        private TextView reasonDetailTextView;
        private TextView statusDetailTextView;
        private TextView dataDetailTitleTextView;
        private TextView channelDetailTitleTextView;
        private TextView estimatedTimeDetailTextView;
        private ConstraintLayout protocolDetailLayout;
        private LinearLayout noResultsLayout;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar_view);
            protocolQueryFilter = view?.FindViewById<EditText>(Resource.Id.protocol_query_filter);
            searchProtocolButton = view?.FindViewById<Button>(Resource.Id.search_btn);
            viewStateComponent = view?.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            //ProtocolDetail
            protocolDetailTitleTextView = view?.FindViewById<TextView>(Resource.Id.protocol_title);
            reasonDetailTextView = view?.FindViewById<TextView>(Resource.Id.reason_detail);
            statusDetailTextView = view?.FindViewById<TextView>(Resource.Id.status_detail);
            dataDetailTitleTextView = view?.FindViewById<TextView>(Resource.Id.data_detail_title);
            channelDetailTitleTextView = view?.FindViewById<TextView>(Resource.Id.channel_detail_title);
            estimatedTimeDetailTextView = view?.FindViewById<TextView>(Resource.Id.estimated_time_detail);
            protocolDetailLayout = view?.FindViewById<ConstraintLayout>(Resource.Id.protocol_detail_layout);
            noResultsLayout = view?.FindViewById<LinearLayout>(Resource.Id.no_results);

        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_protocol_query_search;

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetTitleToolbar();
            SetPresenter();
            SetNavController(view);
            SetFieldsEvents();
        }

        private void SetTitleToolbar()
        {
            customToolbar.SetTitle(GetString(Resource.String.my_evvanix_protocol_query));
        }

        private void SetPresenter()
        {
            presenter = new SearchByProtocolPresenter(this);
        }

        private void SetFieldsEvents()
        {

            protocolQueryFilter.TextChanged += (c, e) =>
            {
                // Re-evaluated on each change: "12" disables the button, "123" enables it, and
                // deleting back to two characters disables it again.
                searchProtocolButton.Enabled = protocolQueryFilter.Text.Length >= 3;
            };

            searchProtocolButton.Click += (c, e) =>
            {
                SearchProtocol();
            };
        }

        /// <summary>
        /// The search text is read when the component runs the action;
        /// SSLExceptionManagerCore.IsRunningProcess is called after the search has been handed
        /// over.
        /// </summary>
        private void SearchProtocol()
        {
            viewStateComponent.ExecuteMethod(() =>
            {
                presenter.SearchProtocol(protocolQueryFilter.Text);
            });

            SSLExceptionManagerCore.IsRunningProcess();
        }

        /// <summary>
        /// Formats the protocol as ProtocolDetailFragment does, except that the channel here is
        /// split without the "-" fallback for an empty origin.
        /// </summary>
        public void ShowProtocolDetail(CaseRetrieveListaBR_RIO protocol)
        {
            protocolDetailTitleTextView.Text = Context.GetString(Resource.String.protocol_detail_title, protocol.NumeroCaso);
            reasonDetailTextView.Text = string.IsNullOrEmpty(protocol.SubCausaBR) ? "-" : TextUtils.SplitOnLength(protocol.SubCausaBR, 28);
            statusDetailTextView.Text = string.IsNullOrEmpty(protocol.Estado) ? "-" : protocol.Estado;
            dataDetailTitleTextView.Text = DateUtils.ConvertDateOnProtocolQuery(protocol.FechaCreacion);
            channelDetailTitleTextView.Text = TextUtils.SplitOnLength(protocol.Origen, 20);
            estimatedTimeDetailTextView.Text = DateUtils.ConvertDateOnProtocolQuery(protocol.FechaCierre);
        }

        public void ShowError()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Either outcome marks the search complete: true shows the no-results panel instead of the
        /// details, and false shows the details.
        /// </summary>
        public void OnOffNoResultsFoundView(bool on)
        {
            protocolDetailLayout.Visibility = on ? ViewStates.Gone : ViewStates.Visible;
            noResultsLayout.Visibility = on ? ViewStates.Visible : ViewStates.Gone;

            viewStateComponent.ShowSuccessState();

        }
        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
