/*
 * Lists the contact entries found for a user, masks each contact value and shows at most one row
 * as chosen with a radio button. A tap on a row's container or on its radio button reaches the
 * adapter's OnClick through the Action<int> given to each view holder, and OnClick raises
 * ItemClickListener with the row position. A click never changes the adapter's selection by
 * itself. The owner must call ItemSelected and then RefreshList so that every row rebinds and only
 * the chosen position shows as checked.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Common.SearchSupply;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.Adapter
{
    public class Step2_SearchDataUserAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClickListener;

        List<SearchSupplyModel> items;

        /// <summary>
        /// A value of -1 means nothing is chosen, so no bound row matches and every radio button
        /// starts unchecked.
        /// </summary>
        int selectedItem = -1;

        /// <summary>
        /// Keeps the caller's list reference; ItemCount and binding read that list directly.
        /// </summary>
        public Step2_SearchDataUserAdapter(List<SearchSupplyModel> searchSupply) => items = searchSupply;

        public override int ItemCount => items.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.adp_step2_user_data_connection, parent, false);

            return new Step2_SearchDataUserViewHolder(view, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as Step2_SearchDataUserViewHolder;
            viewHolder?.Bind(items[position], position, selectedItem);
        }

        public void ItemSelected(int item)
        {
            selectedItem = item;
        }

        public void RefreshList()
        {
            NotifyDataSetChanged();
        }

        void OnClick(int position)
        {
            // The event is raised without a null check, so a handler must be subscribed before any
            // row is tapped.
            ItemClickListener(this, position);
        }

        internal class Step2_SearchDataUserViewHolder : RecyclerView.ViewHolder
        {
            public int Index { get; internal set; }

            public RadioButton searchInstallationUserDataRadioButton;

            public TextView contactTypeTextView { get; internal set; }
            public TextView contactTextView { get; internal set; }
            public LinearLayout container;
            private int _position;

            public Step2_SearchDataUserViewHolder(View view, Action<int> clickItem) : base(view)
            {
                searchInstallationUserDataRadioButton = view.FindViewById<RadioButton>(Resource.Id.searchInstallationUserDataRadioButton);

                contactTypeTextView = view.FindViewById<TextView>(Resource.Id.contactTypeTextView);
                contactTextView = view.FindViewById<TextView>(Resource.Id.contactTextView);

                container = view.FindViewById<LinearLayout>(Resource.Id.container);
                // LayoutPosition is read at tap time and not captured here, because a recycled
                // holder shows different rows over its life.
                container.Click += (sender, e) => clickItem(base.LayoutPosition);
                searchInstallationUserDataRadioButton.Click += (sender, e) => clickItem(base.LayoutPosition);
            }

            public void Bind(SearchSupplyModel item, int position, int selectedItem)
            {
                contactTypeTextView.Text = item.contactType;
                if ("E-mail".Equals(item.contactType))
                {
                    var hasDot = false;
                    var replaceWith = 'x';
                    var emailArray = item.contact.Split('@');
                    var email = emailArray[0];
                    var domain = emailArray[1];

                    email = Mask(email, 2, replaceWith);

                    if (hasDot)
                    {
                        var domainArray = domain.Split('.');
                        domain = Mask(domainArray[0], 3, replaceWith);
                        for (int i = 1; i < domainArray.Length; i++)
                        {
                            domain += $".{Mask(domainArray[i], 1, replaceWith)}";
                        }
                    }

                    contactTextView.Text = $"{email}@{domain}";
                }
                else
                {
                    // Any other contact keeps its first two and last three characters. For
                    // example, "11987654321" becomes "11" + "xxxxxx321". The value needs at least
                    // five characters.
                    contactTextView.Text = item.contact.Substring(0, 2) + Mask(item.contact.Substring(2), 3, 'x', true);
                }
                // The stored position lets Selected compare against the row this holder currently
                // shows.
                this._position = position;

                searchInstallationUserDataRadioButton.Checked = position.Equals(selectedItem);
            }

            /// <summary>
            /// Keeps textVisible characters, taken from the start or, with invert, from the end,
            /// and fills the rest with replaceWith. Text shorter than textVisible makes the repeat
            /// count negative, and the string constructor throws.
            /// </summary>
            private string Mask(string text, int textVisible, char replaceWith = 'x', bool invert = false)
            {
                string hidden = new string(replaceWith, (text.Length - textVisible));
                text = text.Substring(invert ? hidden.Length : 0, textVisible);
                return invert ? hidden + text : text + hidden;
            }

            public void Selected(int item)
            {
                searchInstallationUserDataRadioButton.Checked = item.Equals(_position);
            }
        }
    }
}
