/*
 * Keeps an ordered, position-indexed list of items and, when a RecyclerView adapter is attached,
 * reports each addition and removal to it so only the affected row is redrawn. Callers read or
 * replace items by index and use Count for the list size.
 */
using Android.Content;
using Android.Views;
using JallaRix.Droid.Modules.PrivateZone.History.Fragment;
using System.Collections.Generic;
using Android.Views.InputMethods;
using Android.Widget;
using Bussines.Model.Response;
using Android.Icu.Number;
using AndroidX.RecyclerView.Widget;
using Bussines.Service.Http;
using Bussines.Bussine.UserSession;
using JallaRix.Droid.Infra;
using System.Text.Json;
using JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.Fragment;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.Adapter
{
    public class ReconnectionAdapter<T>
    {

        private readonly List<T> items;
        private Context context;
        public ReconnectionAdapter(Context context)
        {
            this.items = new List<T>();
            this.context = context;

        }
        private RecyclerView.Adapter Adapter { get; set; }
        public void Add(T item)
        {
            items.Add(item);
            // A new item always lands at the end, so its position is Count - 1; after the third
            // Add that is 2. No notification is sent while Adapter is null.
            Adapter?.NotifyItemInserted(items.Count - 1);
        }
        public void Remove(int position)
        {
            // RemoveAt throws for a position outside 0..Count-1, so no notification follows; later
            // items shift down one place.
            items.RemoveAt(position);
            Adapter?.NotifyItemRemoved(position);
        }
        public T this[int index]
        {
            set
            {
                // Replacing an item here sends no notification to the adapter.
                items[index] = value;
            }
            get
            {
                return items[index];
            }
        }
        public int Count => items.Count;

    }
}
