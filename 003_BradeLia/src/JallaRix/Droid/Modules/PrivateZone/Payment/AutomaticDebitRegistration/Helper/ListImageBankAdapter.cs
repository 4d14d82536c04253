/*
 * Shows bank images in a RecyclerView and raises SelectBank when one is tapped. Each view holder
 * sends its image click to OnSelectBank with the holder's current layout position. OnSelectBank
 * marks that item selected and passes it to subscribers. Binding picks the on or off drawable from
 * IsSelected.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using System.Collections.Generic;
using System;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    public class ListImageBankAdapter : RecyclerView.Adapter
    {
        public event EventHandler<Bank> SelectBank;

        private List<Bank> _items;
        public ListImageBankAdapter(List<Bank> items)
        {
            _items = items;
        }

        public override int ItemCount => _items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var hold = holder as ImageBankViewHolder;

            hold.imageView.SetImageResource(_items[position].IsSelected ? _items[position].IdImageOn : _items[position].IdImageOff);

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new ImageBankViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_collection_images_banks, parent, false), OnSelectBank);
        }

        /// <summary>
        /// Needs a SelectBank subscriber before any tap, since Invoke on a null event throws. Other
        /// items keep their flags, and images change only when rows are bound again.
        /// </summary>
        private void OnSelectBank(int position)
        {
            _items[position].IsSelected = true;
            SelectBank.Invoke(this, _items[position]);
        }
    }

    class ImageBankViewHolder : RecyclerView.ViewHolder
    {
        public ImageView imageView { get; private set; }
        public ImageBankViewHolder(View itemView, Action<int> onSelectBank) : base(itemView)
        {
            imageView = itemView.FindViewById<ImageView>(Resource.Id.image);
            imageView.Click += (sender, e) => onSelectBank(LayoutPosition);
        }
    }
}
