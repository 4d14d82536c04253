/*
 * Drives the add-document screen. The country spinner is filled from a fixed resource array, and
 * each country choice swaps the document-type spinner's list for that country's array. The chosen
 * country (upper-cased) and the document type are kept in fields. They are passed, with the typed
 * number, to the presenter on every text change for validation and on the finish button's click
 * for submission. The presenter calls back through the view interface to navigate on success or to
 * the SSL alert.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JallaRix.Droid.Modules.Core;
using System;
using Fr.Ganfra.MaterialSpinner;
using JallaRix.Droid.Modules.PrivateZone.UserManagement.AddDocument.IView;
using Android.Text;
using Google.Android.Material.TextField;
using Android.Graphics;
using JallaRix.Droid.Modules.PrivateZone.UserManagement.DataUse;
using Android;
using AndroidX.Navigation;

namespace JallaRix.Droid.Modules.PrivateZone.UserManagement.AddDocument
{
    /// <summary>
    /// The fragment passes itself to its presenter as the view, so the presenter reaches navigation
    /// only through the two public methods at the end.
    /// </summary>
    public class SelectDocumentFragment : BaseFragment, ISelectDocumentView
    {
        private MaterialSpinner spDocumentCountry;
        private MaterialSpinner spDocumentType;
        private Button btnAddDocumentFinish;
        private LinearLayout llBtnBack;
        private TextView lblNameActivity;
        private EditText txtNewDocument;
        private TextInputLayout tilNewDocument;
        /// <summary>
        /// Upper-cased name of the selected country; it stays null until the country spinner raises
        /// its first selection.
        /// </summary>
        private string country;
        /// <summary>
        /// Text of the selected document-type item, set by ItemSelectedDocument; it is null until a
        /// type is chosen.
        /// </summary>
        private string document;
        SelectDocumentPresenter selectDocumentPresenter;

        private NavController navController;


        public SelectDocumentFragment()
        {

        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.SelectDocumentLayout;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter is created before any view exists because the handlers wired in
            // FindViews call into it.
            selectDocumentPresenter = new SelectDocumentPresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The NavController is found from the view once it exists; NavigateToMyEvvanix
            // depends on this field being set.
            navController = Navigation.FindNavController(view);
        }

        /// <summary>
        /// Looks up the widgets, fills the country spinner and wires every handler. The handlers
        /// read the country and document fields when the event fires, so they always see the latest
        /// spinner selections.
        /// </summary>
        public override void FindViews(View view)
        {
            this.llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.ll_btn_back);
            this.lblNameActivity = view.FindViewById<TextView>(Resource.Id.lbl_name_activity);
            spDocumentCountry = view.FindViewById<MaterialSpinner>(Resource.Id.sp_document_country);
            spDocumentType = view.FindViewById<MaterialSpinner>(Resource.Id.sp_document_type);
            btnAddDocumentFinish = view.FindViewById<Button>(Resource.Id.btnAddDocumentFinish);
            txtNewDocument = view.FindViewById<EditText>(Resource.Id.txt_new_document);
            tilNewDocument = view.FindViewById<TextInputLayout>(Resource.Id.tilNewDocument);
            spDocumentCountry.ItemSelected += ItemSelectedCountry;
            // Items in this array must, after ToUpper, match the names switched on in
            // ItemSelectedCountry; any other item makes the type spinner fall back to NULL_array.
            var adapter = ArrayAdapter.CreateFromResource(this.Activity, Resource.Array.country_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spDocumentCountry.Adapter = adapter;
            spDocumentType.ItemSelected += ItemSelectedDocument;

            // Validation runs on every keystroke and decides both whether the field shows an error
            // and whether the finish button is enabled.
            txtNewDocument.TextChanged += (s, e) => {
                selectDocumentPresenter.TxtCheckUserIdentificationValidate(Activity, country, txtNewDocument.Text, document, tilNewDocument, spDocumentType, btnAddDocumentFinish);
            };

            // The presenter disables the button while the request runs and enables it again when a
            // call ends normally.
            btnAddDocumentFinish.Click += async (s, e) => {
                await selectDocumentPresenter.PressButtonAndCallService(Activity, txtNewDocument, country, document, btnAddDocumentFinish);
            };

            this.lblNameActivity.Text = "Adicionar documento";
            this.llBtnBack.Visibility = ViewStates.Visible;
            this.llBtnBack.Click += (s, e) => {
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

        }

        void ItemSelectedDocument(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            document = spinner.GetItemAtPosition(e.Position).ToString();
        }

        void ItemSelectedCountry(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            bool countryInvalid = false;
            Spinner spinner = (Spinner)sender;
            // Upper-casing lets accented and unaccented spellings in either language reach one
            // case; for example, Perú becomes PERÚ and selects PE_array.
            country = spinner.GetItemAtPosition(e.Position).ToString().ToUpper();
            // Every listed case overwrites this value, so it acts only as an initial assignment.
            int idAdapter = Resource.Array.BR_array;

            switch (country)
            {
                case "CHILE":
                    idAdapter = Resource.Array.CL_array;
                    break;
                case "PERÚ":
                case "PERU":
                    idAdapter = Resource.Array.PE_array;
                    break;
                case "BRASIL":
                case "BRAZIL":
                    idAdapter = Resource.Array.BR_array;
                    break;
                case "COLOMBIA":
                case "COLÔMBIA":
                    idAdapter = Resource.Array.CO_array;
                    break;
                case "ARGENTINA":
                    idAdapter = Resource.Array.AR_array;
                    break;
                case "ESPAÑA":
                case "ESPANHA":
                    idAdapter = Resource.Array.ES_array;
                    break;
                case "ITALIA":
                case "ITÁLIA":
                    idAdapter = Resource.Array.IT_array;
                    break;
                case "RUMANÍA":
                case "ROMÊNIA":
                    idAdapter = Resource.Array.RO_array;
                    break;
                default:
                    countryInvalid = true;
                    break;
            }

            if (!countryInvalid)
            {
                var adapter = ArrayAdapter.CreateFromResource(this.Activity, idAdapter, Android.Resource.Layout.SimpleSpinnerItem);

                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spDocumentType.Adapter = adapter;
            }
            else
            {
                // An unrecognised country gets the NULL_array list, and the type spinner is marked
                // not activated. The document field is not reset here.
                var adapter = ArrayAdapter.CreateFromResource(this.Activity, Resource.Array.NULL_array, Android.Resource.Layout.SimpleSpinnerItem);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spDocumentType.Adapter = adapter;
                spDocumentType.Activated = false;
            }
        }

        public void NavigateToMyEvvanix()
        {
            // Uses the navController stored in OnViewCreated, so this can only work once the view
            // has been created.
            this.navController.Navigate(Resource.Id.action_addDocument_to_MyEvvanix, null, ToLoadPage(0));

        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
