/*
 * Shows banks as a RecyclerView of images, each drawn with its on or off drawable according to
 * IsSelected. A tap reaches the adapter through a callback handed to each view holder. The adapter
 * then marks that item selected and raises SelectBank with it.
 */
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Widget;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    internal class ImageBankViewHolder : RecyclerView.ViewHolder
    {
        public ImageView imageView { get; private set; }
        public ImageBankViewHolder(View itemView, Action<int> onSelectBank) : base(itemView)
        {
            imageView = itemView.FindViewById<ImageView>(Resource.Id.imageViewBank);
            // LayoutPosition is read at click time, not at creation, so a recycled holder reports
            // the position of the item it now shows.
            imageView.Click += (sender, e) => onSelectBank(LayoutPosition);
        }
    }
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
            var bank = _items[position];
            ImageBankViewHolder vh = holder as ImageBankViewHolder;
            // Only a rebind changes the image. Setting IsSelected alone does not redraw the row.
            vh.imageView.SetImageResource(_items[position].IsSelected ? _items[position].IdImageOn : _items[position].IdImageOff);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_flag_bank, parent, false);

            return new ImageBankViewHolder(itemView, OnSelectBank);
        }

        private void OnSelectBank(int position)
        {
            // The item is changed in place, so the change is also visible in the list the caller
            // passed in.
            _items[position].IsSelected = true;
            SelectBank.Invoke(this, _items[position]);
        }
    }
}
