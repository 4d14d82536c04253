/*
 * Runs the second step of the titularity change form: the user says whether they act as a legal
 * representative and, when they do, fills in the representative's name, CPF, document type and
 * number, and attaches document and letter-of-attorney files. Field edits, radio changes and
 * attachments all end in ButtonEnableStatus, which lets the presenter's FormIsCompletedAndIsValid
 * decide whether Next is enabled; Next hands control to presenter.SetViewModel. The presenter
 * reads the form back through the public getters. The radio choice is kept in an activity-scoped
 * TitularityChangeVM, so OnResume can re-check it. The ORIGIN argument received on entry is passed
 * on when navigating to the third step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using Data.models.Request.Supply.Update;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FileUpload;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.Fragment
{
    /// <summary>
    /// Fragment that acts as the view for TitularityChangeFormSecondStepPresenter; it holds the
    /// widgets and the picked files and leaves validation to the presenter.
    /// </summary>
    public class TitularityChangeFormSecondStepFragment : BaseFragment, ITitularityChangeFormSecondStepView
    {
        private CustomToolbar customToolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;

        private TextInputLayout titularityChangePhysicalLegalNameTextInputLayout;
        private TextInputLayout titularityChangePhysicalLegalCPFTextInputLayout;
        private TextInputLayout titularityChangePhysicalTypeDocumentTextInputLayout;
        private TextInputLayout titularityChangePhysicalLegalNumberDocumentTextInputLayout;
        private ImageView titularityChangeImageDocumentImageView;
        private ImageView titularityChangeImageLetterOfAttorneyImageView;
        private RelativeLayout titularityChangePhotoFileContainter;
        private LinearLayout titularityChangeInfoContainter;
        private RadioGroup titularityChangePhysicalIsLegalRadioGroup;
        private EditText titularityChangePhysicalLegalNameEditText;
        private EditText titularityChangePhysicalLegalCPFEditText;
        private AutoCompleteTextView titularityChangePhysicalTypeDocumentAutoCompleteTextView;
        private EditText titularityChangePhysicalLegalNumberDocumentEditText;
        private TextView titularityChangePhysicalDocumentInfoTextView;
        private TextView titularityChangePhysicalLetterOfAttorneyInfoTextView;
        private AppCompatButton titularityChangeNextAppCompatButton;


        private Bundle bundle;
        private TitularityChangeFormSecondStepPresenter presenter;
        /// <summary>
        /// One builder is reused for every attachment dialog; each SelectImageDialog call sets the
        /// title, button and items again before showing it.
        /// </summary>
        private AlertDialog.Builder dialog;

        /// <summary>
        /// True only when the ORIGIN argument equals "PUBLIC_TITULARITY_CHANGE"; it is read back
        /// when building the ORIGIN for the third step.
        /// </summary>
        private bool isPublic;

        private string color;
        private string colorError;

        /// <summary>
        /// Chooses which attachment list, label and preview image SetFiles updates.
        /// </summary>
        private enum eImageTypeDoc { ImageDocument, ImageLetterOfAttorney }

        private const int IsLegalRepresentative = 0;

        /// <summary>
        /// Both lists stay null until a file is successfully picked for that slot, so their getters
        /// can return null.
        /// </summary>
        private List<ChangeSupplyOwnerListaDocumento> titularityChangeImageDocumentBase64;
        private List<ChangeSupplyOwnerListaDocumento> titularityChangeImageLetterOfAttorneyBase64;

        /// <summary>
        /// Obtained from the activity's ViewModelProvider, so fragments of the same activity that
        /// request TitularityChangeVM get this same instance.
        /// </summary>
        public TitularityChangeVM viewModel;
        /// <summary>
        /// Index value meaning that no radio button is checked, matching what HandleRadioGroup
        /// returns when nothing is selected.
        /// </summary>
        private const int RADIO_UNSELECTED = -1;

        public override int ProvideLayoutId() =>
            Resource.Layout.fragment_titularity_change_form_second_step;

        public override void FindViews(View view)
        {
           customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.toolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
            titularityChangePhysicalLegalNameTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.changeHolderPhysicalLegalNameTextInputLayout);
            titularityChangePhysicalLegalCPFTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.changeHolderPhysicalLegalCPFTextInputLayout);
            titularityChangePhysicalTypeDocumentTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.changeHolderPhysicalTypeDocumentTextInputLayout);
            titularityChangePhysicalLegalNumberDocumentTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.changeHolderPhysicalLegalNumberDocumentTextInputLayout);
            titularityChangeImageDocumentImageView = view.FindViewById<ImageView>(Resource.Id.changeHolderPhysicalDocumentNecessaryImageView);
            titularityChangeImageLetterOfAttorneyImageView = view.FindViewById<ImageView>(Resource.Id.changeHolderPhysicalProccuationPowerNecessaryImageView);
            titularityChangePhotoFileContainter = view.FindViewById<RelativeLayout>(Resource.Id.titularityChangePhotoFileContainter);
            titularityChangeInfoContainter = view.FindViewById<LinearLayout>(Resource.Id.infoDocumentLegalContainer);
            titularityChangeNextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.changeHolderButton);
            titularityChangePhysicalIsLegalRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.changeHolderPhysicalIsLegalRadioGroup);
            titularityChangePhysicalLegalNameEditText = view.FindViewById<EditText>(Resource.Id.changeHolderPhysicalLegalNameEditText);
            titularityChangePhysicalLegalCPFEditText = view.FindViewById<EditText>(Resource.Id.changeHolderPhysicalLegalCPFEditText);
            titularityChangePhysicalTypeDocumentAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.changeHolderPhysicalTypeDocumentAutoCompleteTextView);
            titularityChangePhysicalLegalNumberDocumentEditText = view.FindViewById<EditText>(Resource.Id.changeHolderPhysicalLegalNumberDocumentEditText);
            titularityChangePhysicalDocumentInfoTextView = view.FindViewById<TextView>(Resource.Id.changeHolderPhysicalDocumentNecessaryInfoTextView);
            titularityChangePhysicalLetterOfAttorneyInfoTextView = view.FindViewById<TextView>(Resource.Id.changeHolderPhysicalProccuationPowerNecessaryInfoTextView);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter is created before SetEvents, because every handler registered there
            // ends in ButtonEnableStatus, which reads presenter.FormIsCompletedAndIsValid.
            presenter = new TitularityChangeFormSecondStepPresenter(this);
            bundle = new Bundle();
            dialog = new AlertDialog.Builder(Context);

            SetNavController(view);
            ShowBottomNav(false);

            SetEvents();
            SetTitle();
            GetExtras();
            // SetViewModel has to run before SetPrincipalSupply, which reads the supply data from
            // viewModel; OnResume also relies on viewModel being set here.
            SetViewModel();
            SetPrincipalSupply();
            SetValues();
        }

        /// <summary>
        /// On each resume the dropdown adapter is rebuilt and the stored radio choice is checked
        /// again. Checking a button raises the group's CheckedChange, so field visibility and the
        /// Next button are restored too.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            SetListDropDown();
            SetIsLegalRepresentative();
        }

        private void SetListDropDown()
        {
            var documentTypes = Resources.GetStringArray(Resource.Array.listTypeDocument);

            // Each item uses the y_listitem row layout, and the items are the strings of the
            // listTypeDocument array resource.
            var adapterListTypeDocument =
                new ArrayAdapter<String>(Context, Resource.Layout.y_listitem, documentTypes);

            titularityChangePhysicalTypeDocumentAutoCompleteTextView.Adapter = adapterListTypeDocument;
        }

        private void SetIsLegalRepresentative()
        {

            var isLegalRepresentative = viewModel.IsLegalRepresentative;
            // The view model stores a child index, so -1 means no choice yet. For example, a
            // stored 0 checks the group's first child, and -1 checks nothing.
            var isLegalRepresentativeSelected = isLegalRepresentative > RADIO_UNSELECTED;

            if (isLegalRepresentativeSelected)
            {
                ((RadioButton)titularityChangePhysicalIsLegalRadioGroup.GetChildAt(isLegalRepresentative)).Checked =
                    true;
            }
        }

        private void SetEvents()
        {
            // Formats the CPF field with the CPF mask while the user types.
            titularityChangePhysicalLegalCPFEditText.AddTextChangedListener(new MaskEditUtils(
                titularityChangePhysicalLegalCPFEditText, MaskEditUtils.CPF_MASK));

            titularityChangeNextAppCompatButton.Click += delegate
            {
                SaveViewModel();
            };

            // A change of representative choice updates field visibility and the stored index,
            // then re-evaluates the Next button.
            titularityChangePhysicalIsLegalRadioGroup.CheckedChange += delegate
            {
                IsLegalSelected();
                ButtonEnableStatus();
            };

            // Every keystroke in any of the four inputs re-evaluates whether Next is enabled.
            titularityChangePhysicalLegalNameEditText.TextChanged += delegate { ButtonEnableStatus(); };
            titularityChangePhysicalLegalCPFEditText.TextChanged += delegate { ButtonEnableStatus(); };
            titularityChangePhysicalTypeDocumentAutoCompleteTextView.TextChanged += delegate { ButtonEnableStatus(); };
            titularityChangePhysicalLegalNumberDocumentEditText.TextChanged += delegate { ButtonEnableStatus(); };

            titularityChangeImageDocumentImageView.Click += delegate
            {
                SelectImageDialog(eImageTypeDoc.ImageDocument);
            };

            titularityChangeImageLetterOfAttorneyImageView.Click += delegate
            {
                SelectImageDialog(eImageTypeDoc.ImageLetterOfAttorney);
            };
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.title_changeHolder));
        }

        private void GetExtras()
        {
            // Arguments may be null, and then origin is null and isPublic ends up false.
            var origin = Arguments?.GetString("ORIGIN");
            isPublic = origin == "PUBLIC_TITULARITY_CHANGE";
        }

        private void SetViewModel()
        {
            viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(TitularityChangeVM))) as TitularityChangeVM;
        }

        private void SetValues()
        {
            color = GetString(Resource.Color.onix);
            colorError = GetString(Resource.Color.red);
        }

        private void IsLegalSelected()
        {
            // The child index of the checked button is cast to the presenter's enum, so the order
            // of the radio buttons must match that enum's values.
            var isLegal = (TitularityChangeFormSecondStepPresenter.eIsLegalRepresentative)HandleRadioGroup(titularityChangePhysicalIsLegalRadioGroup);
            presenter.TypeUserSelected(isLegal);

            // The representative fields, the attachment area and the info block are shown only for
            // YES; any other value hides them.
            var isVisible = isLegal == TitularityChangeFormSecondStepPresenter.eIsLegalRepresentative.YES;
            titularityChangePhysicalLegalNameTextInputLayout.Visibility = SetVisibility(isVisible);
            titularityChangePhysicalLegalCPFTextInputLayout.Visibility = SetVisibility(isVisible);
            titularityChangePhysicalTypeDocumentTextInputLayout.Visibility = SetVisibility(isVisible);
            titularityChangePhysicalLegalNumberDocumentTextInputLayout.Visibility = SetVisibility(isVisible);
            titularityChangePhotoFileContainter.Visibility = SetVisibility(isVisible);
            titularityChangeInfoContainter.Visibility = SetVisibility(isVisible);

            // Storing the index lets SetIsLegalRepresentative re-check the same button after the
            // fragment resumes.
            viewModel.IsLegalRepresentative = (int)isLegal;
        }

        /// <summary>
        /// Besides mapping a bool to a visibility, each call also refreshes the Next button, so
        /// IsLegalSelected refreshes it once for each widget it updates.
        /// </summary>
        private ViewStates SetVisibility(bool isVisible)
        {
            ButtonEnableStatus();

            if (!isVisible)
            {
                return ViewStates.Gone;
            }
            else
            {
                return ViewStates.Visible;
            }
        }

        private void SelectImageDialog(eImageTypeDoc imageTypeDoc)
        {
            // A new upload service is created on each opening of the dialog and captured by the
            // item handler below.
            IFileUploadService fileUploadService = new FileUploadService();

            string strCamera = GetString(Resource.String.camera_nameimage);
            string strFile = GetString(Resource.String.file_nameImage);
            string strTitle = GetString(Resource.String.contact_imageTitle);
            string strOK = GetString(Resource.String.actionOk);

            string[] items = { strCamera, strFile };
            dialog.SetTitle(strTitle);
            // The OK button has an empty handler, so it only closes the dialog.
            dialog.SetPositiveButton(strOK, (sender, args) => { });
            // The handler is async, so SetFiles runs after the camera or picker returns, once the
            // awaited task completes.
            dialog.SetItems(items, async (o, e) =>
            {
                var which = e.Which;

                switch (which)
                {
                    // Item 0 is the camera entry and item 1 is the file entry, matching the order
                    // of the items array.
                    case 0:
                        FileUploadResult filesUploadResult = await fileUploadService.TakePhotoAsync("image/gif;image/png;image/jpeg");
                        SetFiles(filesUploadResult, imageTypeDoc);
                        break;
                    case 1:
                        // Unlike the camera, the picker also accepts PDF and may return several
                        // files.
                        filesUploadResult = await fileUploadService.PickMultipleFilesAsync("application/pdf;image/gif;image/png;image/jpeg");
                        SetFiles(filesUploadResult, imageTypeDoc);
                        break;
                }
            });

            dialog.Show();
        }

        private void SetFiles(FileUploadResult filesUploadResult, eImageTypeDoc imageTypeDoc)
        {
            // A null result ends processing with no toast and no change to the button.
            if (filesUploadResult == null) return;

            foreach (var file in filesUploadResult.FilesUpload)
            {
                // When exactly one file came back and it failed, its own error is shown and the
                // loop stops. When several came back, failed files are skipped here and reported
                // later through MessageInfo.
                if (filesUploadResult.FilesUpload.Count == 1 && !file.IsSucess)
                {
                    Toast.MakeText(Context, file.MessageErro, ToastLength.Long).Show();
                    break;
                }

                if (file.IsSucess)
                {
                    switch (imageTypeDoc)
                    {
                        case eImageTypeDoc.ImageDocument:

                            if (titularityChangeImageDocumentBase64 == null) titularityChangeImageDocumentBase64 = new List<ChangeSupplyOwnerListaDocumento>();
                            // Each slot keeps at most two files: with two already stored, the
                            // oldest is dropped before the new one is added. For example, [A, B]
                            // plus C becomes [B] and then [B, C].
                            if (titularityChangeImageDocumentBase64?.Count > 1) titularityChangeImageDocumentBase64.RemoveAt(0);

                            // The label is built before Add, so it pairs the entry now at index 0
                            // with the newly picked file.
                            titularityChangePhysicalDocumentInfoTextView.Text = GetFormatTexFileNames(file, titularityChangeImageDocumentBase64);

                            titularityChangeImageDocumentBase64.Add(
                                new ChangeSupplyOwnerListaDocumento
                                {
                                    Adjunto = file.Base64File,
                                    Tipo = file.ContentType,
                                    Descripcion = file.FileName.Replace(' ','_')
                                });

                            // A content type containing "pdf" gets a generic PDF icon, and other
                            // files show their bitmap as the preview.
                            if (file.ContentType.Contains("pdf"))
                            {
                                titularityChangeImageDocumentImageView.SetImageResource(Resource.Drawable.ic_pdf_file);
                            }
                            else
                            {
                                titularityChangeImageDocumentImageView.SetImageBitmap(file.BitmapFile);
                            }
                            break;
                        // Same handling as the document slot, applied to the letter-of-attorney
                        // list, label and preview.
                        case eImageTypeDoc.ImageLetterOfAttorney:
                            if (titularityChangeImageLetterOfAttorneyBase64 == null) titularityChangeImageLetterOfAttorneyBase64 = new List<ChangeSupplyOwnerListaDocumento>();
                            if (titularityChangeImageLetterOfAttorneyBase64?.Count > 1) titularityChangeImageLetterOfAttorneyBase64.RemoveAt(0);

                            titularityChangePhysicalLetterOfAttorneyInfoTextView.Text = GetFormatTexFileNames(file, titularityChangeImageLetterOfAttorneyBase64);

                            titularityChangeImageLetterOfAttorneyBase64.Add(
                                new ChangeSupplyOwnerListaDocumento
                                {
                                    Adjunto = file.Base64File,
                                    Tipo = file.ContentType,
                                    Descripcion = file.FileName.Replace(' ', '_')
                                });

                            if (file.ContentType.Contains("pdf"))
                            {
                                titularityChangeImageLetterOfAttorneyImageView.SetImageResource(Resource.Drawable.ic_pdf_file);
                            }
                            else
                            {
                                titularityChangeImageLetterOfAttorneyImageView.SetImageBitmap(file.BitmapFile);
                            }
                            break;
                    }
                }
            }

            string strMsgInfo = string.Empty;

            // Any success produces a count message, for example the addSucces string formatted
            // with 2.
            if (filesUploadResult.FileSucessCount > 0)
            {
                strMsgInfo = GetString(Resource.String.addSucces, filesUploadResult.FileSucessCount);
            }

            // When several files were returned and the service reported a message, that message
            // replaces the success text and is appended after the non_added_all_file string.
            if (filesUploadResult.FilesUpload.Count > 1 && !string.IsNullOrEmpty(filesUploadResult.MessageInfo))
            {
                strMsgInfo = GetString(Resource.String.non_added_all_file, filesUploadResult.FileSucessCount) + " " + filesUploadResult.MessageInfo;
            }

            if (!string.IsNullOrEmpty(strMsgInfo))
            {
                Toast.MakeText(Context, strMsgInfo, ToastLength.Long).Show();
            }

            // The attachment lists may have changed, so the Next button is evaluated again.
            ButtonEnableStatus();
        }

        private string GetFormatTexFileNames(FileUpload file, List<ChangeSupplyOwnerListaDocumento> titularityChangeImage)
        {
            // Names longer than 16 characters keep only their last 16, prefixed with "...". For
            // example, "identity_document_front.jpg" (27 characters) becomes
            // "...cument_front.jpg".
            var formatNameFileSelected = file.FileName.Length > 16 ? "..." + file.FileName.Substring(file.FileName.Length - 16, 16) : file.FileName;

            // The stored first entry's description is shortened the same way, or left empty when
            // the list has no entries.
            var formatNameFileHad = titularityChangeImage?.Count > 0 ? titularityChangeImage[0].Descripcion.Length > 16 ? "..." + titularityChangeImage[0].Descripcion.Substring(titularityChangeImage[0].Descripcion.Length - 16, 16) : titularityChangeImage[0].Descripcion : string.Empty;

            // An empty list shows only the new name; otherwise the label has two lines, the kept
            // file above and the new one below.
            return titularityChangeImage?.Count == 0 ? formatNameFileSelected : $"{formatNameFileHad}\n{formatNameFileSelected}";
        }

        public void NavigateToTitularityChangeFormThirdStep()
        {
            // The origin received in GetExtras is sent on, and any other origin falls back to
            // "PRIVATE_TITULARITY_CHANGE".
            var origin = isPublic ? "PUBLIC_TITULARITY_CHANGE" : "PRIVATE_TITULARITY_CHANGE";

            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", origin);

            Navigate(Resource.Id.action_titularityChangeFormSecondStepFragment_to_titularityChangeFormThirdStepFragment)
                .SetAnimation(Utils.NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void ButtonEnableStatus()
        {
            // The presenter alone decides whether the button is enabled, so every path that
            // changes the form calls this method.
            titularityChangeNextAppCompatButton.Enabled = presenter.FormIsCompletedAndIsValid;
        }

        public void ShowCPFError(bool show)
        {
            // The CPF edit text's grandparent is taken as its TextInputLayout, so this depends on
            // the layout nesting the field that way.
            var parentField = (titularityChangePhysicalLegalCPFEditText.Parent.Parent as TextInputLayout);

            // Passing false only disables the error display; the last error text is left assigned
            // but hidden.
            parentField.ErrorEnabled = show;

            if (show)
            {
                parentField.Error = GetString(Resource.String.documentNotValid);
            }
        }

        public void ShowError()
        {
            // The failure state is shown on the view-state component, and the finish-process
            // component is called with false.
            viewStateComponent.ShowFailState();
            finishProcessComponent.Show(false);
        }

        public int GetIsLegal()
        {
            // Returns the checked button's child index, or -1 when none is checked.
            return HandleRadioGroup(titularityChangePhysicalIsLegalRadioGroup);
        }

        public string GetLegalName()
        {
            return titularityChangePhysicalLegalNameEditText.Text;
        }

        public string GetLegalCPF()
        {
            return titularityChangePhysicalLegalCPFEditText.Text;
        }

        public string GetTypeDocument()
        {
            return titularityChangePhysicalTypeDocumentAutoCompleteTextView.Text;
        }

        public string GetNumberDocument()
        {
            return titularityChangePhysicalLegalNumberDocumentEditText.Text;
        }

        /// <summary>
        /// Returns null until a document file has been added successfully.
        /// </summary>
        public List<ChangeSupplyOwnerListaDocumento> GetDocumentImagesBase64()
        {
            return titularityChangeImageDocumentBase64;
        }

        /// <summary>
        /// Returns null until a letter-of-attorney file has been added successfully.
        /// </summary>
        public List<ChangeSupplyOwnerListaDocumento> GetLetterOfAttorneyImagesBase64()
        {
            return titularityChangeImageLetterOfAttorneyBase64;
        }

        public TitularityChangeVM GetViewModel()
        {
            return viewModel;
        }

        /// <summary>
        /// When nothing is checked, CheckedRadioButtonId is -1, FindViewById finds no view, and
        /// IndexOfChild returns -1, which is why RADIO_UNSELECTED is -1.
        /// </summary>
        private int HandleRadioGroup(RadioGroup titulariryChangeRadioGroup)
        {
            var idSelected = titulariryChangeRadioGroup.CheckedRadioButtonId;
            var radioButtonSelected = (RadioButton)titulariryChangeRadioGroup.FindViewById(idSelected);

            return titulariryChangeRadioGroup.IndexOfChild(radioButtonSelected);
        }

        public void SaveViewModel()
        {
            presenter.SetViewModel();
        }

        public void SetPrincipalSupply()
        {
            // With a supply number, that number is shown together with the current owner's address
            // passed through ValidationsUtiils.Anonymize. The second argument is a fifth of the
            // address length, so a 25-character address passes 5. An empty address shows as empty.
            if (viewModel.TabSupplyPosition == eTabSupplyPosition.SuppluNumber)
            {
                principalSupplyComponent.SetCustomSupply(
                    viewModel.ChangeSupplyOwnerBody.NumeroSuministro,
                    string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion) ? string.Empty : ValidationsUtiils.Anonymize(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion, viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion.Length / 5, 2));
            }
            else
            {
                // Without a number, two lines are built from the current owner's data, leaving out
                // empty parts. For example, "Street, 12 - Apt 3" is followed by "District - City";
                // with no Numero or Complemento the first line is just the street.
                principalSupplyComponent.SetCustomSupplyWithoutNumber(
                   (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion) ? string.Empty : viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion)
                       + (!string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero) ? ", " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero : string.Empty)
                       + (!string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento) ? " - " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento : string.Empty),

                   (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito) ? string.Empty : viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito)
                       + (!string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad) ? " - " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad : string.Empty));
            }
        }

        /// <summary>
        /// Delegates to the base fragment's SSL exception navigation.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
