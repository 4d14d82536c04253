/*
 * Runs the add-document screen, where the user picks a country, then a document type, then types
 * the document number. Picking a country refills the type spinner with that country's list, and
 * the two spinner handlers store the chosen country and type in fields. On every keystroke the
 * fragment passes those fields and the typed text to the presenter, which validates them and
 * styles the finish button. Pressing finish sends them through the presenter as well. The
 * presenter is built in OnCreate and the nav controller is resolved in OnViewCreated; the
 * presenter calls back NavigateToMyEvvanix on success and NavigateToSslAlert for SSL failures.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using Com.Adobe.Marketing.Mobile;
using Common.functions;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.AddDocument.IView;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using System;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Android.Graphics.Drawables;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.AddDocument
{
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
        /// Upper-cased name of the selected country, set by ItemSelectedCountry and null until a
        /// country selection fires; both the validator and the request builder receive it in this
        /// upper-case form.
        /// </summary>
        string country;
        /// <summary>
        /// Text of the selected document-type item, stored exactly as the spinner shows it, with no
        /// case change.
        /// </summary>
        string document;

        private SelectDocumentPresenter selectDocumentPresenter;
        private NavController navController;

        public SelectDocumentFragment()
        {
            // Required empty public constructor
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_select_document;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter keeps this fragment as its ISelectDocumentView and uses it only for
            // the two navigation callbacks.
            selectDocumentPresenter = new SelectDocumentPresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The nav controller is resolved from the created view; NavigateToMyEvvanix depends on
            // it.
            navController = Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.ll_toolbar_btn_back);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lbl_toolbar_name_activity);
            spDocumentCountry = view.FindViewById<MaterialSpinner>(Resource.Id.sp_document_country);
            spDocumentType = view.FindViewById<MaterialSpinner>(Resource.Id.sp_document_type);
            btnAddDocumentFinish = view.FindViewById<Button>(Resource.Id.btn_add_document_finish);
            txtNewDocument = view.FindViewById<EditText>(Resource.Id.et_add_document_new_document);
            tilNewDocument = view.FindViewById<TextInputLayout>(Resource.Id.til_document_input);

            // Selecting a country replaces the document-type spinner's adapter, so the type list
            // always belongs to the latest country pick.
            spDocumentCountry.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(ItemSelectedCountry);

            // Country names come from the country_array resource; ItemSelectedCountry upper-cases
            // them and matches the result against its own spellings.
            ArrayAdapter adapterCountry = ArrayAdapter.CreateFromResource(
            this.Activity, Resource.Array.country_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapterCountry.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spDocumentCountry.Adapter = adapterCountry;

            spDocumentType.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(ItemSelectedDocument);

            // Each edit revalidates with the current country and document fields. A spinner change
            // made after typing is not revalidated until the next edit.
            txtNewDocument.TextChanged += delegate
            {
                selectDocumentPresenter.TxtCheckUserIdentificationValidate(this.Activity, country, txtNewDocument.Text, document, tilNewDocument, spDocumentType, btnAddDocumentFinish);
            };

            // The presenter disables the button and shows a loading dialog for the duration of the
            // service call, so repeated taps are blocked while it runs.
            btnAddDocumentFinish.Click += async (sender, eventArgs) =>
            {
                await selectDocumentPresenter.PressButtonAndCallService(
                                    this.Activity,
                                    txtNewDocument,
                                    country,
                                    document,
                                    btnAddDocumentFinish);
            };

            lblNameActivity.Text = "Adicionar documento";
            llBtnBack.Visibility = ViewStates.Visible;

            llBtnBack.Click += delegate
            {
                // The nav controller is looked up from the back button's own view, so this handler
                // does not depend on the navController field.
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };
        }

        void ItemSelectedDocument(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // Kept as shown; the presenter trims it and treats blank as "nothing selected yet".
            document = (string)spinner.GetItemAtPosition(e.Position);
        }

        void ItemSelectedCountry(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            bool unknownCountry = false;
            Spinner spinner = (Spinner)sender;
            // Upper-casing lets accented display names match the cases below, e.g. "Perú" becomes
            // "PERÚ".
            country = ((string)spinner.GetItemAtPosition(e.Position)).ToUpper();

            // Brazil's list is the starting value, but it is only used when a case matches; no
            // match sets unknownCountry.
            int arrayResource = Resource.Array.brazil_array;
            // Both the Spanish and Portuguese spellings are accepted for most countries, and both
            // resolve to the same document-type array.
            switch (country)
            {
                case "CHILE":
                    arrayResource = Resource.Array.chile_type_array;
                    break;
                case "PERÚ":
                case "PERU":
                    arrayResource = Resource.Array.peru_array;
                    break;
                case "BRASIL":
                case "BRAZIL":
                    arrayResource = Resource.Array.brazil_array;
                    break;
                case "COLOMBIA":
                case "COLÔMBIA":
                    arrayResource = Resource.Array.colombia_type_array;
                    break;
                case "ARGENTINA":
                    arrayResource = Resource.Array.argentina_array;
                    break;
                case "ESPAÑA":
                case "ESPANHA":
                    arrayResource = Resource.Array.spain_array;
                    break;
                case "ITALIA":
                case "ITÁLIA":
                    arrayResource = Resource.Array.italy_array;
                    break;
                case "RUMANÍA":
                case "ROMÊNIA":
                    arrayResource = Resource.Array.romenia_type_array;
                    break;
                // Any name not listed here lands in this branch and gets the generic list below
                // instead of a country list.
                default:
                    unknownCountry = true;
                    break;
            }

            if (!unknownCountry)
            {
                ArrayAdapter adapterTypeDocument1 = ArrayAdapter.CreateFromResource(
                    this.Activity,
                    arrayResource,
                    Android.Resource.Layout.SimpleSpinnerItem);

                adapterTypeDocument1.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spDocumentType.Adapter = adapterTypeDocument1;
            }
            else
            {
                // The generic document_type_array is used, and the type spinner is marked not
                // activated.
                ArrayAdapter adapterTypeDocument2 = ArrayAdapter.CreateFromResource(
                    this.Activity,
                    Resource.Array.document_type_array,
                    Android.Resource.Layout.SimpleSpinnerItem);

                adapterTypeDocument2.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spDocumentType.Adapter = adapterTypeDocument2;
                spDocumentType.Activated = false;
            }
        }

        /// <summary>
        /// Reached from the presenter's success dialog, after that dialog is dismissed.
        /// </summary>
        public void NavigateToMyEvvanix()
        {
            // Goes to the My Evvanix screen using load-page options (0, false).
            navController.Navigate(Resource.Id.action_move_to_myEvvanixFragment, null, ToLoadPage(0, false));
        }

        /// <summary>
        /// The presenter's ShowSslExceptionAlert forwards here; -1 is passed unchanged to the base
        /// fragment's NavigateToSslException.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
