/*
 * Binds a list of ServiceChannelItem into RecyclerView rows inflated from a template, and reports
 * taps on a row back to subscribers as the tapped item. OnCreateViewHolder builds each holder with
 * OnClickAction as its callback. The holder's container click passes its current position, and the
 * adapter maps that position back to the list item before raising serviceChannelsItemClick. The
 * adapter keeps the caller's list itself rather than a copy.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Commons.ServiceChannel;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ServiceChannels.Adapter {
	public class ServiceChannelsItemAdapter : RecyclerView.Adapter {

		/// <summary>
		/// Subscribers receive the item under the tapped row, not its position.
		/// </summary>
		public event System.EventHandler<ServiceChannelItem> serviceChannelsItemClick;

		List<ServiceChannelItem> serviceChannelItems;
		/// <summary>
		/// Overwritten by both OnCreateViewHolder and OnBindViewHolder, so it only ever holds
		/// whichever holder was handled last.
		/// </summary>
		private ServiceChannelItemListViewHolder viewHolder;

		public ServiceChannelsItemAdapter(List<ServiceChannelItem> listItems) {
			serviceChannelItems = listItems;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
			var serviceChannelItem = serviceChannelItems[position];
			viewHolder = holder as ServiceChannelItemListViewHolder;
			viewHolder.titleServiceChannel.Text = serviceChannelItem.title;
			viewHolder.subtitleServiceChannel.Text = serviceChannelItem.subtitle;
			// The item's image is a drawable resource id and goes straight to SetImageResource.
			viewHolder.ic_service_channel.SetImageResource(serviceChannelItem.image);
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) {
			View itemView = LayoutInflater.From(parent.Context)?
				.Inflate(Resource.Layout.service_channels_template, parent, false);
			// Passing OnClickAction here is what routes a row tap back into the adapter's list
			// lookup.
			viewHolder = new ServiceChannelItemListViewHolder(itemView, OnClickAction);
			return viewHolder;
		}

		public override int ItemCount => serviceChannelItems.Count;

		void OnClickAction(int position) {
			serviceChannelsItemClick(this, serviceChannelItems[position]);
		}

		public class ServiceChannelItemListViewHolder : RecyclerView.ViewHolder {
			public ConstraintLayout containerServiceChannelsItems;
			public TextView titleServiceChannel;
			public TextView subtitleServiceChannel;
			public ImageView ic_service_channel;
			public ServiceChannelItemListViewHolder(View itemView, System.Action<int> actionItem) : base(itemView) {
				containerServiceChannelsItems = itemView?.FindViewById<ConstraintLayout>(Resource.Id.containerServiceChannelsItems);
				titleServiceChannel = itemView?.FindViewById<TextView>(Resource.Id.titleServiceChannel);
				subtitleServiceChannel = itemView?.FindViewById<TextView>(Resource.Id.subtitleServiceChannel);
				ic_service_channel = itemView?.FindViewById<ImageView>(Resource.Id.ic_service_channel);
				// LayoutPosition is read when the click happens, not when the holder is built, so
				// a recycled holder reports the row it currently shows.
				containerServiceChannelsItems.Click += (sender, e) => actionItem(LayoutPosition);
			}
		}
	}
}
