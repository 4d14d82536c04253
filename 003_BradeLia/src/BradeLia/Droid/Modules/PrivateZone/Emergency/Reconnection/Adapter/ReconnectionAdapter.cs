/*
 * Holds a list of items with indexed access and a count, and notifies an optional RecyclerView
 * adapter on each add or remove.
 */
using System.Collections.Generic;
using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.Adapter
{
    public class ReconnectionAdapter<T>
    {
        readonly List<T> items;

        Context context;
        public ReconnectionAdapter(Context context)
        {
            items = new List<T>();
            this.context = context;
        }

        RecyclerView.Adapter Adapter { get; set; }
        public void Add(T item)
        {
            items.Add(item);
            // When no adapter is attached, the list still changes but nothing is notified.
            Adapter?.NotifyItemInserted(0);
        }
        public void Remove(int position)
        {
            // A position below zero or not below Count throws before any notification.
            items.RemoveAt(position);
            Adapter?.NotifyItemRemoved(0);
        }
        public T this[int index]
        {
            get { return items[index]; }
            // Replacing an item sends no adapter notification.
            set { items[index] = value; }
        }

        public int Count => items.Count;
    }
}
