/*
 * PrincipalSupplyComponent is a card that shows the main supply's address and client number, read
 * from the Realm store through DataManager. All three constructors run Init, which inflates the
 * layout, looks up the child views and fills them from storage. OnClick only records an action and
 * a flag. The click listener and arrow are wired on the next SetSupplyContent run, through
 * ShowSupplyInfo, and only when more than one ListaSuministro is stored. Callers therefore call
 * OnClick before ShowSupplyInfo. SetCustomSupply and SetCustomSupplyWithoutNumber replace the
 * stored text with values from the caller.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.functions;
using Data.models.Home;
using System;
using System.Globalization;
using System.Linq;

namespace BradeLia.Droid.Modules.Commons.Supply.Component 
{
    public class PrincipalSupplyComponent : CardView
    {
        CardView supplyComponentLayout;
        ConstraintLayout containerlayout;
        TextView supplyComponentAddressTextView;
        TextView supplyComponentClientTextView;
        ImageView supplyComponentArrowRightImageView;
        /// <summary>
        /// False until OnClick runs. Init runs inside the constructor before any caller can call
        /// OnClick, so construction never wires the click.
        /// </summary>
        bool isClickeable;
        Action actionToExecute;

        public PrincipalSupplyComponent(Context context) : base(context)
        {
            Init();
        }

        public PrincipalSupplyComponent(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public PrincipalSupplyComponent(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Init();
        }

        void Init()
        {
            // Passing this as the root attaches the inflated layout into the card itself.
            var view = Inflate(Context, Resource.Layout.component_principal_supply_layout, this);
            FindViews(view);
            SetSupplyContent();
        }

        void FindViews(View view) {
            supplyComponentLayout = view.FindViewById<CardView>(Resource.Id.component_contract_data_container);
            containerlayout = view.FindViewById<ConstraintLayout>(Resource.Id.container);
            supplyComponentAddressTextView = view.FindViewById<TextView>(Resource.Id.principalsupply_address);
            supplyComponentClientTextView = view.FindViewById<TextView>(Resource.Id.principalsupply_clientcode_textview);
            supplyComponentArrowRightImageView = view.FindViewById<ImageView>(Resource.Id.principalsupply_arrowright);
        }

        /// <summary>
        /// Only stores the action and enables clicking. Nothing is wired until ShowSupplyInfo runs
        /// again.
        /// </summary>
        public void OnClick(Action ActionOnClick) {
            isClickeable = true;
            actionToExecute = ActionOnClick;
        }

        void ActivateClick()
        {
            // The arrow is shown only here, so it appears only on a card that is actually
            // clickable.
            supplyComponentArrowRightImageView.Visibility = ViewStates.Visible;
            // Removed first, so repeated ShowSupplyInfo calls keep one handler.
            supplyComponentLayout.Click -= OnSupplyClick;
            supplyComponentLayout.Click += OnSupplyClick;
        }

        /// <summary>
        /// actionToExecute is always set before this handler is attached, because only OnClick sets
        /// isClickeable, which gates ActivateClick.
        /// </summary>
        void OnSupplyClick(object sender, EventArgs e) => actionToExecute();

        void SetSupplyContent() {
            // Only the first SupplyPrincipal is displayed. The ListaSuministro list is used only
            // for its count.
            var mainSupplyList = DataManager.RealmInstance.All<SupplyPrincipal>().ToList();
            var allSupplies = DataManager.RealmInstance.All<ListaSuministro>().ToList();
            var mainSupply = mainSupplyList.FirstOrDefault();

            // With no main supply stored, the views keep their layout text and no click is wired.
            if (mainSupply == null)
                return;

            // Dots are stripped and the text is trimmed, then title-cased. For example, "RUA A. 12
            // " becomes "Rua A 12". A null address shows "-".
            var newAddress = mainSupply.Direccion?.Replace(".", "").Trim() ?? "-";
            supplyComponentAddressTextView.Text = ToTitleCase(newAddress);
            supplyComponentClientTextView.Text = Context.GetString(Resource.String.hourly_details_client_number_format, mainSupply.CodigoSuministro ?? "-");

            // With zero or one stored supply, the card stays non-clickable and the arrow keeps its
            // layout visibility.
            if (isClickeable && allSupplies.Count() > 1) {
                ActivateClick();
            }
        }

        public void ShowSupplyInfo() {
            SetSupplyContent();
        }

        public void SetCustomSupply(string supplyNumber, string address = "") {
            // An empty or null address hides the address view and moves the number to the vertical
            // center of the card.
            if (string.IsNullOrEmpty(address))
            {
                supplyComponentAddressTextView.Visibility = ViewStates.Gone;
                CenterSupplyNumber();
            }
            else {
                // Cleaned the same way as the stored address: dots removed, trimmed, then
                // title-cased.
                address = address?.Replace(".", "").Trim() ?? "-";
                supplyComponentAddressTextView.Text = ToTitleCase(address);
            }
            
            supplyComponentClientTextView.Text = Context.GetString(Resource.String.hourly_details_client_number_format, supplyNumber);
        }

        /// <summary>
        /// The second value goes into the client view as given, without the client-number format
        /// string.
        /// </summary>
        public void SetCustomSupplyWithoutNumber(string addressInfo, string addressInfoSecond)
        {
            supplyComponentAddressTextView.Text = ToTitleCase(addressInfo);
            supplyComponentClientTextView.Text = addressInfoSecond;
        }

        void CenterSupplyNumber()
        {
            // Clone copies the container's current constraints, so only the two edges connected
            // below change.
            ConstraintSet set = new ConstraintSet();
            set.Clone(containerlayout);

            // Anchoring the number's top and bottom to the container's top and bottom, with zero
            // margin, centers it vertically.
            set.Connect(Resource.Id.principalsupply_clientcode_textview, ConstraintSet.Top, Resource.Id.container, ConstraintSet.Top, 0);
            set.Connect(Resource.Id.principalsupply_clientcode_textview, ConstraintSet.Bottom, Resource.Id.container, ConstraintSet.Bottom, 0);

            set.ApplyTo(containerlayout);
        }

        /// <summary>
        /// The input is lowercased first because TextInfo.ToTitleCase leaves all-uppercase words as
        /// they are. For example, "RUA DAS FLORES" becomes "Rua Das Flores". Casing follows the
        /// current culture, and null or empty input is returned unchanged.
        /// </summary>
        public string ToTitleCase(string inputText) {
            if (!string.IsNullOrEmpty(inputText))
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(inputText.ToLower());
            return inputText;
        }
    }
}
