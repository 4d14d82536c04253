/*
 * Draws one protocol query case: protocol number, reason, status and date, styled by whether
 * Estado equals "Finalizado". Bind runs on every rebind of a recycled row, so it sets every shown
 * field again and swaps the container's click handler for one bound to the current item.
 */
using System;
using Android.Content;
using Android.Graphics;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.IView;
using BradeLia.Droid.Modules.Utils;
using Data.models.Response.Case.Retrieve;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.Adapter
{
    class ProtocolQueryViewHolder : RecyclerView.ViewHolder
    {
        private ConstraintLayout container;
        private TextView protocolNumberTitle;
        private TextView protocolNumberText;
        private TextView reasonTitle;
        private TextView reasonText;
        private TextView statusTitle;
        private TextView statusText;
        private TextView dataTitle;
        private TextView dataText;
        /// <summary>
        /// Kept so the next Bind can detach it before adding its own.
        /// </summary>
        private EventHandler clickHandler;

        public ProtocolQueryViewHolder(View view) : base(view)
        {
            // Views are looked up once per holder; Bind only changes their content.
            container = (ConstraintLayout)view.FindViewById(Resource.Id.containerConstraintLayout);
            protocolNumberTitle = (TextView)view.FindViewById(Resource.Id.protocolNumberTitle);
            reasonTitle = (TextView)view.FindViewById(Resource.Id.reasonTitle);
            reasonText = (TextView)view.FindViewById(Resource.Id.reasonText);
            statusTitle = (TextView)view.FindViewById(Resource.Id.statusTitle);
            statusText = (TextView)view.FindViewById(Resource.Id.statusText);
            dataTitle = (TextView)view.FindViewById(Resource.Id.dateTitle);
            dataText = (TextView)view.FindViewById(Resource.Id.dateText);
        }

        public void Bind(CaseRetrieveListaBR_RIO item, IProtocolQuery view, Context context)
        {
            // A null or empty SubCausaBR clears the reason, so a recycled row does not keep the
            // previous item's text; otherwise the text goes through TextUtils.SplitOnLength with
            // 36.
            if (string.IsNullOrEmpty(item.SubCausaBR) == false)
            {
                reasonText.Text = TextUtils.SplitOnLength(item.SubCausaBR, 36);
            }
            else
            {
                reasonText.Text = "";
            }

            // A null or empty Estado shows "-".
            statusText.Text = string.IsNullOrEmpty(item.Estado) ? "-" : item.Estado;
            dataText.Text = DateUtils.ConvertDateOnProtocolQuery(item.FechaCreacion);

            // This is an exact, case-sensitive test: only "Finalizado" gets the plain styles,
            // while any other status, null included, gets the Pending ones.
            var protocolNumberStyle = "Finalizado".Equals(item.Estado) ? Resource.Style.TextView_Tag : Resource.Style.TextView_Tag_Pending;
            var bodyStyle = "Finalizado".Equals(item.Estado) ? Resource.Style.TextView_BodyMedium : Resource.Style.TextView_BodyMedium_Pending;
            protocolNumberTitle.SetTextAppearance(protocolNumberStyle);
            // NumeroCaso fills the protocol_numbers_and_nr_es format string.
            protocolNumberTitle.Text = context.GetString(Resource.String.protocol_numbers_and_nr_es, item.NumeroCaso);
            reasonTitle.SetTextAppearance(bodyStyle);
            statusTitle.SetTextAppearance(bodyStyle);
            dataTitle.SetTextAppearance(bodyStyle);

            // Each bind replaces the previous handler, so a recycled row reports taps only for
            // the item it is currently bound to.
            if (clickHandler != null)
            {
                container.Click -= clickHandler;
            }
            clickHandler = (c, e) =>
            {
                // With no parent, the tap does nothing.
                view?.OnProtocolSelected(item);
            };
            container.Click += clickHandler;
        }
    }
}
