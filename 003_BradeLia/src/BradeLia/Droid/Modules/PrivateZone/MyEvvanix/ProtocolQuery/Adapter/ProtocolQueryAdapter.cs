/*
 * Lists protocol query cases, binding each CaseRetrieveListaBR_RIO item into an
 * item_protocol_query row through ProtocolQueryViewHolder, which reports taps to the
 * IProtocolQuery parent given at construction.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.IView;
using Data.models.Response.Case.Retrieve;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.Adapter
{
    class ProtocolQueryAdapter : RecyclerView.Adapter
    {
        private Context _context;
        private IProtocolQuery _parent;
        private List<CaseRetrieveListaBR_RIO> _items;

        public ProtocolQueryAdapter(Context context, IProtocolQuery parent)
        {
            _context = context;
            _parent = parent;
        }

        /// <summary>
        /// Assigning a new list rebinds every row; changing the current list in place sends no
        /// notification.
        /// </summary>
        public List<CaseRetrieveListaBR_RIO> items
        {
            get => _items;
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// A null list means zero rows, so the adapter can be attached before items is first set.
        /// </summary>
        public override int ItemCount => _items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ProtocolQueryViewHolder myViewHolder = (ProtocolQueryViewHolder)holder;
            // The context is passed on for formatting the protocol number text.
            myViewHolder.Bind(_items[position], _parent, _context);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_protocol_query, parent, false);
            return new ProtocolQueryViewHolder(view);
        }
    }
}
