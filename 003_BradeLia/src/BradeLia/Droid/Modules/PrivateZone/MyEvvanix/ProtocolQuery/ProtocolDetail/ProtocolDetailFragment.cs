/*
 * Shows one protocol that ProtocolQueryFragment passed as JSON under the "PROTOCOL" argument.
 * OnViewCreated sets up the toolbar with a back button and navigation, then fills the text views
 * from the deserialized protocol.
 */
using Android.OS;
using Android.Widget;
using Data.models.Response.Case.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using System.Text.Json;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.ProtocolDetail
{
    public class ProtocolDetailFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        //Dados a serem preenchidos
        private TextView protocolDetailTitleTextView;
        private TextView reasonDetailTextView;
        private TextView statusDetailTextView;
        private TextView dataDetailTextView;
        private TextView channelDetailTextView;
        private TextView estimatedTimeDetailTextView;


        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            Toolbar();
            SetNavController(view);
            SetEvents();
            SetContent();
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_protocol_query_detail;

        private void SetEvents()
        {
        }

        private void Toolbar()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.my_evvanix_protocol_query));
            customToolbar.ShowBackButton(true);
        }

        public override void FindViews(Android.Views.View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar_view);
            protocolDetailTitleTextView = view?.FindViewById<TextView>(Resource.Id.protocol_title);
            reasonDetailTextView = view?.FindViewById<TextView>(Resource.Id.reason_detail);
            statusDetailTextView = view?.FindViewById<TextView>(Resource.Id.status_detail);
            dataDetailTextView = view?.FindViewById<TextView>(Resource.Id.data_detail_title);
            channelDetailTextView = view?.FindViewById<TextView>(Resource.Id.channel_detail_title);
            estimatedTimeDetailTextView = view?.FindViewById<TextView>(Resource.Id.estimated_time_detail);

        }

        private void SetContent()
        {
            // Relies on the "PROTOCOL" argument set by ProtocolQueryFragment.OnProtocolSelected.
            var protocol = JsonSerializer.Deserialize<CaseRetrieveListaBR_RIO>(Arguments.GetString("PROTOCOL"));

            protocolDetailTitleTextView.Text = Context.GetString(Resource.String.protocol_detail_title, protocol.NumeroCaso);
            // Reason and channel show "-" when null or empty. Otherwise they are split by
            // TextUtils.SplitOnLength at 28 and 20 characters respectively.
            reasonDetailTextView.Text = string.IsNullOrEmpty(protocol.SubCausaBR) ? "-" : TextUtils.SplitOnLength(protocol.SubCausaBR, 28);
            statusDetailTextView.Text = string.IsNullOrEmpty(protocol.Estado) ? "-" : protocol.Estado;
            // The dates go straight through DateUtils.ConvertDateOnProtocolQuery, with no "-"
            // fallback here.
            dataDetailTextView.Text = DateUtils.ConvertDateOnProtocolQuery(protocol.FechaCreacion);
            channelDetailTextView.Text = string.IsNullOrEmpty(protocol.Origen) ? "-" : TextUtils.SplitOnLength(protocol.Origen, 20);
            estimatedTimeDetailTextView.Text = DateUtils.ConvertDateOnProtocolQuery(protocol.FechaCierre);
        }
    }
}
