// Stand-in for AndroidX RecyclerView: on each layout pass (the next turn of the loop after the adapter
// is set or its data changes) it makes one holder per item, keeps it as a child view and binds it.
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        private readonly List<ViewHolder> holders = new List<ViewHolder>();
        private readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        private Adapter adapter;
        private bool layoutPosted;

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public LayoutManager Layout { get; private set; }
        public bool HasFixedSize { get; set; }

        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter value)
        {
            adapter = value;
            RemoveAllViews();
            holders.Clear();
            if (adapter != null) adapter.Owner = this;
            PostLayout();
        }

        public void SetLayoutManager(LayoutManager layout) => Layout = layout;

        /// <summary>Decorations only draw (dividers, ...), so they are just kept.</summary>
        public int ItemDecorationCount => decorations.Count;

        public void AddItemDecoration(ItemDecoration decoration) => decorations.Add(decoration);

        /// <summary>Every item is kept as a child here, so the cache size changes nothing.</summary>
        public void SetItemViewCacheSize(int size) { }

        /// <summary>Every item is on the screen already.</summary>
        public void ScrollToPosition(int position) { }

        internal void PostLayout()
        {
            if (layoutPosted) return;
            layoutPosted = true;
            Looper.MainLooper.Post(LayoutItems);
        }

        /// <summary>Holders are made for new positions and bound again for all; extra ones go.</summary>
        private void LayoutItems()
        {
            layoutPosted = false;
            // Items are laid out even when no layout manager is set, unlike AndroidX, which skips
            // layout without one.
            int count = adapter?.ItemCount ?? 0;
            for (int i = 0; i < count; i++)
            {
                if (i == holders.Count)
                {
                    var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                    holders.Add(holder);
                    AddView(holder.ItemView);
                }
                holders[i].LayoutPosition = i;
                adapter.OnBindViewHolder(holders[i], i);
            }
            while (holders.Count > count)
            {
                RemoveView(holders[count].ItemView);
                holders.RemoveAt(count);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner { get; set; }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;

            /// <summary>
            /// Each notice, whatever its position, rebinds every item on the next pass, where
            /// AndroidX updates only the items named.
            /// </summary>
            public void NotifyDataSetChanged() => Owner?.PostLayout();
            public void NotifyItemChanged(int position) => Owner?.PostLayout();
            public void NotifyItemInserted(int position) => Owner?.PostLayout();
            public void NotifyItemRemoved(int position) => Owner?.PostLayout();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) => ItemView = itemView;

            public View ItemView { get; }
            public int LayoutPosition { get; internal set; } = -1;
            /// <summary>
            /// Always the layout position here; in AndroidX the adapter position can differ while
            /// updates are pending.
            /// </summary>
            public int AdapterPosition => LayoutPosition;
        }

        public abstract class LayoutManager : Java.Lang.Object { }

        public abstract class ItemDecoration : Java.Lang.Object { }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public DividerItemDecoration(Context context, int orientation) { }
    }

    public class StaggeredGridLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;
        public const int Horizontal = 0;

        public StaggeredGridLayoutManager(int spanCount, int orientation)
        {
            SpanCount = spanCount;
            Orientation = orientation;
        }

        public int SpanCount { get; }
        public int Orientation { get; }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) => SpanCount = spanCount;

        public int SpanCount { get; }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1;
        public const int Horizontal = 0;

        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }

        /// <summary>
        /// reverseLayout is ignored here, unlike AndroidX, which then lays items out from the end.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) => Orientation = orientation;

        public int Orientation { get; }
    }
}
