/*
 * Binds a list of supplies to rows that show a title-cased address and the client number. It picks
 * each row's actions from the DigitalTicketStatus records stored in Realm: register for an
 * unsubscribed supply, and edit and exclude for a subscribed one. The view holder turns a tap into
 * the row's position. The adapter maps that position back to the supply in its list and raises one
 * of three events, which the owning screen handles. Status records are read on every bind, so a
 * status written to Realm appears when the row is next bound.
 */
namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Android.Views;
    using Android.Widget;
    using AndroidX.ConstraintLayout.Widget;
    using AndroidX.RecyclerView.Widget;
    using global::Common.functions;
    using Data.models.Home;
    using BradeLia.Droid.Modules.Utils;

    public class VirtualInvoiceListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The caller's list instance. ItemCount, binding and the click handlers all index into it.
        /// </summary>
        List<ListaSuministro> supplyList;
        /// <summary>
        /// Each event is raised without a null check, so the owner must attach a handler before a
        /// row can be tapped.
        /// </summary>
        public event EventHandler<ListaSuministro> OnItemRegisterClick;
        public event EventHandler<ListaSuministro> OnItemEditClick;
        public event EventHandler<ListaSuministro> OnItemExcludeClick;

        public VirtualInvoiceListAdapter(List<ListaSuministro> supplyList)
        {
            this.supplyList = supplyList;
        }

        public override int ItemCount => supplyList.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            VirtualInvoiceViewHolder viewHolder = holder as VirtualInvoiceViewHolder;
            ListaSuministro supplyItem = supplyList[position];

            string address = StringFormat.DeleteFinalDot(supplyItem.Direccion);

            // The address is lowered before title-casing because ToTitleCase leaves all-caps words
            // as they are. For example, RUA DAS FLORES becomes rua das flores and then Rua Das
            // Flores.
            viewHolder.supplyAddressTextView.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(address.ToLower());
            viewHolder.supplyNumberTextView.Text = "Nº Cliente " + supplyItem.CodigoSuministro;

            // Every bind loads all status records. Find then returns the first record whose
            // NumeroSuministro equals this supply's code, or null.
            var digitalTicketStatus = DataManager.RealmInstance.All<DigitalTicketStatus>().ToList();

            DigitalTicketStatus digitalTicket = digitalTicketStatus.ToList().Find(item => item.NumeroSuministro == supplyItem.CodigoSuministro);

            // Without a status row, the supply is shown as not subscribed, so a recycled holder
            // never keeps the buttons of its previous row.
            if (digitalTicket != null)
            {
                // When EstadoSuscripcion is true, edit and exclude show with their arrows and
                // register is hidden. When it is false, only register and its arrow show.
                viewHolder.registerTextView.Visibility = digitalTicket.EstadoSuscripcion ? ViewStates.Gone : ViewStates.Visible;
                viewHolder.arrowRightRegister.Visibility = digitalTicket.EstadoSuscripcion ? ViewStates.Gone : ViewStates.Visible;
                viewHolder.editTextView.Visibility = digitalTicket.EstadoSuscripcion ? ViewStates.Visible : ViewStates.Gone;
                viewHolder.arrowRightEdit.Visibility = digitalTicket.EstadoSuscripcion ? ViewStates.Visible : ViewStates.Gone;
                viewHolder.excludeTextView.Visibility = digitalTicket.EstadoSuscripcion ? ViewStates.Visible : ViewStates.Gone;
                viewHolder.arrowRightExclude.Visibility = digitalTicket.EstadoSuscripcion ? ViewStates.Visible : ViewStates.Gone;
            }
            else
            {
                viewHolder.registerTextView.Visibility = ViewStates.Visible;
                viewHolder.arrowRightRegister.Visibility = ViewStates.Visible;
                viewHolder.editTextView.Visibility = ViewStates.Gone;
                viewHolder.arrowRightEdit.Visibility = ViewStates.Gone;
                viewHolder.excludeTextView.Visibility = ViewStates.Gone;
                viewHolder.arrowRightExclude.Visibility = ViewStates.Gone;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the row view itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_supply_virtual_invoices, parent, false);

            // The holder gets the adapter's three position handlers, so its click lambdas reach
            // back into supplyList.
            return new VirtualInvoiceViewHolder(itemView, OnRegisterClickListener, OnEditClickListener, OnExcludeClickListener);
        }

        /// <summary>
        /// The position is the holder's LayoutPosition at tap time, so a recycled holder reports
        /// the row it currently shows.
        /// </summary>
        void OnRegisterClickListener(int position)
        {
            OnItemRegisterClick(this, supplyList[position]);
        }

        void OnEditClickListener(int position)
        {
            OnItemEditClick(this, supplyList[position]);
        }

        void OnExcludeClickListener(int position)
        {
            OnItemExcludeClick(this, supplyList[position]);
        }

        /// <summary>
        /// Caches a row's views once and wires each action text to its listener with the current
        /// layout position. Only the three texts react to taps; the arrow images get no click
        /// handlers.
        /// </summary>
        internal class VirtualInvoiceViewHolder : RecyclerView.ViewHolder
        {
            public ConstraintLayout rowSupplySubscribeSelector;
            public LinearLayout supplyLinearLayout;
            public TextView supplyAddressTextView, supplyNumberTextView;
            public TextView registerTextView, editTextView, excludeTextView;
            public ImageView arrowRightRegister, arrowRightEdit, arrowRightExclude;

            public VirtualInvoiceViewHolder(View view, Action<int> registerListener, Action<int> editListener, Action<int> excludeListener) : base(view)
            {
                this.rowSupplySubscribeSelector = view.FindViewById<ConstraintLayout>(Resource.Id.rowSupplySubscribeSelector);
                this.supplyLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.supply_linear_layout_item_virtual_invoice);
                this.supplyAddressTextView = view.FindViewById<TextView>(Resource.Id.supply_textview_item_virtual_invoice);
                this.supplyNumberTextView = view.FindViewById<TextView>(Resource.Id.supply_number_textview_item_virtual_invoice);

                registerTextView = view.FindViewById<TextView>(Resource.Id.registerTextViewVirtualInvoiceItem);
                registerTextView.Click += (sender, e) => registerListener(LayoutPosition);

                editTextView = view.FindViewById<TextView>(Resource.Id.editTextViewVirtualInvoiceItem);
                editTextView.Click += (sender, e) => editListener(LayoutPosition);

                excludeTextView = view.FindViewById<TextView>(Resource.Id.excludeTextViewVirtualInvoiceItem);
                excludeTextView.Click += (sender, e) => excludeListener(LayoutPosition);

                this.arrowRightRegister = view.FindViewById<ImageView>(Resource.Id.arrowRightItemVirtualInvoiceRegister);
                this.arrowRightEdit = view.FindViewById<ImageView>(Resource.Id.arrowRightItemVirtualInvoiceEdit);
                this.arrowRightExclude = view.FindViewById<ImageView>(Resource.Id.arrowRightItemVirtualInvoiceExclude);
            }
        }
    }
}
