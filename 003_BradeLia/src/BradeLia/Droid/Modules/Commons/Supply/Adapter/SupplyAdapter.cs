/*
 * SupplyAdapter feeds a RecyclerView with a list of ListaSuministro rows and reports which row the
 * user tapped. Setting Items replaces the whole list and redraws every row; until it is set,
 * ItemCount reports zero. Each SupplyViewHolder receives the adapter's OnClickItem when it is
 * created. When its container is tapped, the holder passes its last bound item back, and the
 * adapter raises ItemOnClick with it. Bind fills the row title from a nickname stored in
 * Preferences, then fills the formatted address and the client number.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Home;
using BradeLia.Droid.Modules.Commons.Supply.IView;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Commons.Supply.Adapter 
{
    public class SupplyAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Null until the Items setter runs; ItemCount treats null as zero rows, so nothing is
        /// bound before then.
        /// </summary>
        List<ListaSuministro> items;
        private readonly ISuppliesFragmentView parent;
        private Context context;


        /// <summary>
        /// Subscribers receive the supply of the tapped row, which is the item bound to that holder
        /// at the moment of the tap.
        /// </summary>
        public event EventHandler<ListaSuministro> ItemOnClick;

        public SupplyAdapter(ISuppliesFragmentView parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Write-only. NotifyDataSetChanged rebinds every visible row, because no per-item change
        /// is reported.
        /// </summary>
        public List<ListaSuministro> Items {
            set {
                items = value;
                NotifyDataSetChanged();
            }
        }

        public override int ItemCount => items?.Count ?? 0;

        /// <summary>
        /// Every row uses one layout whatever the viewType. attachToRoot is false because
        /// RecyclerView attaches the row itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_of_supply, parent, false);
            return new SupplyViewHolder(view, OnClickItem);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // RecyclerView only asks for positions below ItemCount, so items is non-null here.
            var item = items[position];
            SupplyViewHolder vh = holder as SupplyViewHolder;
            vh.Bind(item);
            vh.Index = position;
        }

        /// <summary>
        /// Bridges holder clicks to the public event. Every holder created here gets this method as
        /// its click action.
        /// </summary>
        void OnClickItem(ListaSuministro supply) {
            ItemOnClick(this, supply);
        }

        internal class SupplyViewHolder : RecyclerView.ViewHolder {
            public TextView supplyAddressTextView { get; internal set; }
            public TextView supplyClientNumberTextView { get; internal set; }
            public ConstraintLayout container;
            /// <summary>
            /// Set on each bind to the adapter position the holder currently shows.
            /// </summary>
            public int Index { get; internal set; }
            Action<ListaSuministro> actionOnClick;
            View _view;
            TextView supplyAddressTextViewTitulo;
            string defaultTitulo;
            /// <summary>
            /// Holders are recycled across positions, so the click handler reads this field at
            /// click time instead of capturing an item when the holder is built.
            /// </summary>
            ListaSuministro boundItem;

            public SupplyViewHolder(View view, Action<ListaSuministro> actionOnClick) : base(view)
            {
                _view = view;
                supplyAddressTextView = view.FindViewById<TextView>(Resource.Id.supplyAddressTextView);
                supplyClientNumberTextView = view.FindViewById<TextView>(Resource.Id.supplyClientNumberTextView);
                container = view.FindViewById<ConstraintLayout>(Resource.Id.container);
                view.Clickable = true;
                this.actionOnClick = actionOnClick;
                supplyAddressTextViewTitulo = view.FindViewById<TextView>(Resource.Id.supplyAddressTextViewTitulo);
                // Captured once from the freshly inflated layout, before any Bind overwrites it. A
                // recycled holder can then restore the layout title for a supply that has no
                // nickname.
                defaultTitulo = supplyAddressTextViewTitulo.Text;
                // Attached once per holder in the constructor, so rebinding never stacks handlers.
                container.Click += (sender, e) =>
                {
                    actionOnClick(boundItem);
                };
            }

            public void Bind(ListaSuministro item) {

                // A nickname is stored in Preferences under the raw supply code. When that key is
                // missing, the title goes back to the layout's original text.
                string keyApelido = item.CodigoSuministro;

                if (Preferences.ContainsKey(keyApelido))
                {
                    supplyAddressTextViewTitulo.Text = Preferences.Get(keyApelido, "");
                }
                else
                {
                    supplyAddressTextViewTitulo.Text = defaultTitulo;
                }
                
                // The raw address goes through StringFormat.SetFormatText before display.
                supplyAddressTextView.Text = StringFormat.SetFormatText(item.Direccion);
                // The supply code fills the argument of the shared client-number format string
                // resource.
                supplyClientNumberTextView.Text = Xamarin.Essentials.Platform.AppContext.GetString(Resource.String.hourly_details_client_number_format, item.CodigoSuministro);

                // Assigned after the views are filled, so a tap always reports the item whose text
                // is on screen.
                boundItem = item;
            }
        }
    }
}
