/*
 * Runs the first step of a holder-change form on Android. It binds the layout's inputs and shows
 * either the physical-person fields or the company fields, based on the chosen user type. It also
 * collects up to two attached files per document kind as Base64 entries. Every edit ends in
 * ButtonEnableStatus, which asks TitularityChangeFormFirstStepPresenter whether the form is
 * complete and valid, and enables Next to match. Public getters expose the field values, and
 * Show*Error methods display per-field errors. An activity-scoped TitularityChangeVM holds state
 * shared across steps, so OnViewCreated must create the presenter and view model before events and
 * the supply header use them.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Navigation;
using Autofac;
using Data.models.Request.Supply.Update;
using Data.models.Response;
using Google.Android.Material.TextField;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FileUpload;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.Supply.Adapter;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using BradeLia.Droid.Modules.Utils;
using AndroidX.Lifecycle;
using Bussines;
using Java.IO;
using Java.Lang;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using static BradeLia.Droid.Modules.Utils.MaskEditUtils;
using Fragment = AndroidX.Fragment.App.Fragment;
using String = System.String;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.Fragment
{
    /// <summary>
    /// Acts as ITitularityChangeFormFirstStepView. It keeps only UI state and the attachment lists,
    /// and leaves the completeness check and the Next decision to the presenter.
    /// </summary>
    public class TitularityChangeFormFirstStepFragment : BaseFragment, ITitularityChangeFormFirstStepView
    {
        /// <summary>
        /// Also used as the fragment-manager tag when the not-adult modal is shown.
        /// </summary>
        public const string TAG = "TitularityChangeFormFirstStepFragment";
        /// <summary>
        /// The index HandleRadioGroup returns when no button is checked. SetIsAdult restores a
        /// selection only when the stored value is above it.
        /// </summary>
        const int RADIO_UNSELECTED = -1;

        private CustomToolbar customToolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;

        private LinearLayout titularityChangeSocialContractLayout;
        /// <summary>
        /// Container whose gravity ChangeCardViewsLayout switches between centered and
        /// start-aligned, depending on how many cards are visible.
        /// </summary>
        private RelativeLayout titularityChangePhotoFileContainter;
        private LinearLayout titularityChangePhotoFileSecondLayout;

        private TextView titularityChangeIsAdultTextView;
        private TextView titularityChangeIsLegalRepresentativeTextView;
        private TextView titularityChangeLegalTitleTextView;

        private TextInputLayout titularityChangeNameNewHolderlTextInputLayout;
        private TextInputLayout titularityChangeBirthDateTextInputLayout;
        private TextInputLayout titularityChangeMotherNameTextInputLayout;
        private TextInputLayout titularityChangeCNPJTextInputLayout;
        private TextInputLayout titularityChangeNameNewCompanyTextInputLayout;
        private TextInputLayout titularityChangeLegalNameTextInputLayout;
        private TextInputLayout titularityChangeCPFTextInputLayout;
        private TextInputLayout titularityChangeTypeDocumentTextInputLayout;
        private TextInputLayout titularityChangeNumberDocumentTextInputLayout;
        private TextInputLayout titularityChangeExpeditionDateDocumentTextInputLayout;

        private RadioGroup titularityChangeTypeUserRadioGroup;
        private RadioGroup titularityChangeIsAdultRadioGroup;
        private RadioGroup titularityChangeIsLegalRepresentativeRadioGroup;

        private EditText titularityChangeLegalNameEditText;
        private EditText titularityChangeNameNewHolderEditText;
        private EditText titularityChangeNameNewCompanyEditText;
        private EditText titularityChangeCPFEditText;
        private EditText titularityChangeCNPJEditText;
        private AutoCompleteTextView titularityChangeTypeDocumentAutoCompleteTextView;
        private EditText titularityChangeNumberDocumentEditText;

        private ImageView titularityChangeImageDocumentImageView;
        private ImageView titularityChangeImageLetterOfAttorneyImageView;
        private ImageView titularityChangeImageSocialContractImageView;

        private EditText titularityChangeBirthDateEditText;
        private EditText titularityChangeMotherNameEditText;
        private EditText titularityChangeEmailEditText;
        private EditText titularityChangeCellPhoneEditText;
        private EditText titularityChangeExpeditionDateDocumentEditText;

        private TextView titularityChangeDocumentInfoTextView;
        private TextView titularityChangeLetterOfAttorneyInfoTextView;
        private TextView titularityChangeSocialContractInfoTextView;
        private AppCompatButton titularityChangeNextAppCompatButton;
        /// <summary>
        /// Layout whose ids FindViews resolves. Every id looked up there must exist in it.
        /// </summary>
        public override int ProvideLayoutId() => Resource.Layout.fragment_titularity_change_form_first_step;

        /// <summary>
        /// Attachments per document kind. SetFiles caps each list at two entries, and ResetImages
        /// replaces all three with new empty lists. The getters hand out these same instances.
        /// </summary>
        private List<ChangeSupplyOwnerListaDocumento> titularityChangeImageDocumentBase64;
        private List<ChangeSupplyOwnerListaDocumento> titularityChangeImageLetterOfAttorneyBase64;
        private List<ChangeSupplyOwnerListaDocumento> titularityChangeImageSocialContractBase64;

        /// <summary>
        /// Created in OnViewCreated. The navigation methods declare their own local Bundle of the
        /// same name, which hides this field.
        /// </summary>
        private Bundle bundle;
        private TitularityChangeFormFirstStepPresenter presenter;
        private GenericModalDialog notAdultDialog;
        /// <summary>
        /// One builder shared by every SelectImageDialog call. Each call overwrites its title,
        /// cancel button and items before showing it.
        /// </summary>
        private Android.App.AlertDialog.Builder dialog;
        /// <summary>
        /// True only when the ORIGIN argument equals PUBLIC_TITULARITY_CHANGE. The navigation
        /// methods forward it as ORIGIN.
        /// </summary>
        private bool isPublic = false;

        /// <summary>
        /// Bitmaps of the last non-PDF image shown in each preview. A PDF upload leaves them as
        /// they were, and ResetImages does not clear them.
        /// </summary>
        private Android.Graphics.Bitmap documentBitmap;
        private Android.Graphics.Bitmap letterOfAttorneyBitmap;
        private Android.Graphics.Bitmap socialContractBitmap;

        /// <summary>
        /// Obtained from the activity's ViewModelProvider. SetIsAdult, IsAdult and
        /// SetPrincipalSupply read or write it.
        /// </summary>
        public TitularityChangeVM viewModel;

        /// <summary>
        /// Filled from color resources in SetValues.
        /// </summary>
        private string color, colorError;

        /// <summary>
        /// The handlers and setters below use these fields without null checks, so each lookup must
        /// find its view.
        /// </summary>
        public override void FindViews(View view)
        {
            titularityChangeSocialContractLayout = view.FindViewById<LinearLayout>(Resource.Id.titularityChangeSocialContractLayout);
            titularityChangePhotoFileContainter = view.FindViewById<RelativeLayout>(Resource.Id.titularityChangePhotoFileContainter);
            titularityChangePhotoFileSecondLayout = view.FindViewById<LinearLayout>(Resource.Id.titularityChangePhotoFileSecondLayout);

            titularityChangeIsAdultTextView = view.FindViewById<TextView>(Resource.Id.titularityChangeIsAdultTextView);
            titularityChangeIsLegalRepresentativeTextView = view.FindViewById<TextView>(Resource.Id.titularityChangeIsLegalRepresentativeTextView);
            titularityChangeNameNewHolderlTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeNameNewHolderlTextInputLayout);
            titularityChangeBirthDateTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeBirthDateTextInputLayout);
            titularityChangeMotherNameTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeMotherNameTextInputLayout);
            titularityChangeCNPJTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeCNPJTextInputLayout);
            titularityChangeNameNewCompanyTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeNameNewCompanyTextInputLayout);
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcessComponent);

            titularityChangeTypeUserRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.titularityChangeTypeUserRadioGroup);
            titularityChangeIsAdultRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.titularityChangeIsAdultRadioGroup);
            titularityChangeIsLegalRepresentativeRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.titularityChangeIsLegalRepresentativeRadioGroup);

            titularityChangeNameNewHolderEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeNameNewHolderEditText);
            titularityChangeNameNewCompanyEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeNameNewCompanyEditText);
            titularityChangeCPFEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeCPFEditText);
            titularityChangeLegalNameEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeLegalNameEditText);
            titularityChangeLegalTitleTextView = view.FindViewById<TextView>(Resource.Id.titularityChangeLegalTitleTextView);
            titularityChangeLegalNameTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeLegalNameTextInputLayout);
            titularityChangeExpeditionDateDocumentTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeExpeditionDateDocumentTextInputLayout);
            titularityChangeCPFTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeCPFTextInputLayout);
            titularityChangeTypeDocumentTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeTypeDocumentTextInputLayout);
            titularityChangeNumberDocumentTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.titularityChangeNumberDocumentTextInputLayout);
            titularityChangeCNPJEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeCNPJEditText);
            titularityChangeTypeDocumentAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.titularityChangeTypeDocumentAutoCompleteTextView);
            titularityChangeNumberDocumentEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeNumberDocumentEditText);
            titularityChangeExpeditionDateDocumentEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeExpeditionDateDocumentEditText);

            titularityChangeImageDocumentImageView = view.FindViewById<ImageView>(Resource.Id.titularityChangeImageDocumentImageView);
            titularityChangeImageLetterOfAttorneyImageView = view.FindViewById<ImageView>(Resource.Id.titularityChangeImageLetterOfAttorneyImageView);
            titularityChangeImageSocialContractImageView = view.FindViewById<ImageView>(Resource.Id.titularityChangeImageSocialContractImageView);

            titularityChangeBirthDateEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeBirthDateEditText);
            titularityChangeMotherNameEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeMotherNameEditText);
            titularityChangeEmailEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeEmailEditText);
            titularityChangeCellPhoneEditText = view.FindViewById<EditText>(Resource.Id.titularityChangeCellPhoneEditText);

            titularityChangeDocumentInfoTextView = view.FindViewById<TextView>(Resource.Id.titularityChangeDocumentInfoTextView);
            titularityChangeLetterOfAttorneyInfoTextView = view.FindViewById<TextView>(Resource.Id.titularityChangeLetterOfAttorneyInfoTextView);
            titularityChangeSocialContractInfoTextView = view.FindViewById<TextView>(Resource.Id.titularityChangeSocialContractInfoTextView);

            titularityChangeNextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.titularityChangeNextAppCompatButton);
        }

        /// <summary>
        /// Order matters here. The presenter exists before SetEvents attaches handlers that call
        /// it. SetViewModel runs before SetPrincipalSupply, which reads
        /// viewModel.ChangeSupplyOwnerBody.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            presenter = new TitularityChangeFormFirstStepPresenter(this);
            // The AlertDialog builder is bound to the current Context and reused for every
            // file-source choice.
            bundle = new Bundle();
            dialog = new Android.App.AlertDialog.Builder(Context);
            SetNavController(view);
            ShowBottomNav(false);
            SetEvents();
            SetTitle();
            // Sets isPublic before any navigation method can read it.
            GetExtras();
            SetViewModel();
            SetPrincipalSupply();
            SetValues();
        }

        /// <summary>
        /// Runs on each return to the screen. It rebinds the document-type dropdown and re-checks
        /// the user-type and adult buttons from presenter and view-model state, and checking a
        /// different button fires that group's CheckedChange handler.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            SetListDropDown();
            SetTypeUser();
            SetIsAdult();
        }
        /// <summary>
        /// Casts the presenter's selected-type enum to a child index, so enum values must follow
        /// the order of the radio buttons in the group. When the checked button changes,
        /// TypeSelected runs and ResetImages drops any attached files.
        /// </summary>
        private void SetTypeUser()
        {
            var typeUser = (int)presenter.GetTypeUserSelected;
            var radioButton = (RadioButton)titularityChangeTypeUserRadioGroup.GetChildAt(typeUser);
            radioButton.Checked = true;
        }

        /// <summary>
        /// Rebuilt on every resume from the TypeDocument string array, with the
        /// item_card_dropdown_spinner row layout.
        /// </summary>
        private void SetListDropDown()
        {
            var values = Resources.GetStringArray(Resource.Array.TypeDocument);
            var adapter = new ArrayAdapter<String>(Context, Resource.Layout.item_card_dropdown_spinner, values);
            titularityChangeTypeDocumentAutoCompleteTextView.Adapter = adapter;
        }

        /// <summary>
        /// IsAdult never stores index 1, and a stored -1 from a cleared group leaves the group
        /// unchecked here.
        /// </summary>
        private void SetIsAdult()
        {
            var isAdult = viewModel.IsAdult;
            if (isAdult > RADIO_UNSELECTED)
            {
                var radioButton = (RadioButton)titularityChangeIsAdultRadioGroup.GetChildAt(isAdult);
                radioButton.Checked = true;
            }
        }

        /// <summary>
        /// Masks format the date, phone, CPF and CNPJ input as it is typed. Most of the other
        /// handlers end in ButtonEnableStatus, so the Next button follows each edit.
        /// </summary>
        private void SetEvents()
        {
            titularityChangeBirthDateEditText.AddTextChangedListener(new MaskEditUtils(titularityChangeBirthDateEditText, MaskEditUtils.DATE_MASK));
            titularityChangeExpeditionDateDocumentEditText.AddTextChangedListener(new MaskEditUtils(titularityChangeExpeditionDateDocumentEditText, MaskEditUtils.DATE_MASK));
            titularityChangeCellPhoneEditText.AddTextChangedListener(new MaskEditUtils(titularityChangeCellPhoneEditText, MaskEditUtils.PHONE_MASK));
            titularityChangeCPFEditText.AddTextChangedListener(new MaskEditUtils(titularityChangeCPFEditText, MaskEditUtils.CPF_MASK));
            titularityChangeCNPJEditText.AddTextChangedListener(new MaskEditUtils(titularityChangeCNPJEditText, MaskEditUtils.CNPJ_MASK));

            // Visibility and the presenter's type are updated first, so the button check sees the
            // new user type.
            titularityChangeTypeUserRadioGroup.CheckedChange += (s, e) =>
            {
                TypeSelected();
                ButtonEnableStatus();
            };

            // IsAdult does its own button check after storing or refusing the choice.
            titularityChangeIsAdultRadioGroup.CheckedChange += (s, e) =>
            {
                IsAdult();
            };

            // The legal-representative choice changes the attorney card and the hint before the
            // button is rechecked.
            titularityChangeIsLegalRepresentativeRadioGroup.CheckedChange += (s, e) =>
            {
                IsLegalSelected();
                ButtonEnableStatus();
            };

            titularityChangeNameNewHolderEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            titularityChangeNameNewCompanyEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            titularityChangeCPFEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            titularityChangeLegalNameEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            titularityChangeCNPJEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            titularityChangeNumberDocumentEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            titularityChangeExpeditionDateDocumentEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            // Both date fields share DatePicker_OnFocus, which tells them apart by which field
            // holds focus.
            titularityChangeExpeditionDateDocumentEditText.FocusChange += DatePicker_OnFocus;
            // Each image card opens the source picker tagged with the kind whose list, label and
            // preview will receive the files.
            titularityChangeImageDocumentImageView.Click += (s, e) =>
            {
                SelectImageDialog(eImageTypeDoc.ImageDocument);
            };
            titularityChangeImageLetterOfAttorneyImageView.Click += (s, e) =>
            {
                SelectImageDialog(eImageTypeDoc.ImageLetterOfAttorney);
            };
            titularityChangeImageSocialContractImageView.Click += (s, e) =>
            {
                SelectImageDialog(eImageTypeDoc.ImageSocialContract);
            };

            titularityChangeTypeDocumentAutoCompleteTextView.TextChanged += (s, e) => { ButtonEnableStatus(); };
            titularityChangeBirthDateEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };
            titularityChangeBirthDateEditText.FocusChange += DatePicker_OnFocus;
            titularityChangeMotherNameEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };
            titularityChangeEmailEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };
            titularityChangeCellPhoneEditText.TextChanged += (s, e) => { ButtonEnableStatus(); };

            // Next hands off to presenter.CheckTypeUser. The two Navigate methods below are public
            // members of the view interface.
            titularityChangeNextAppCompatButton.Click += (s, e) => { CheckTypeUser(); };
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.private_zone_titularity_change_1_custom_toolbar_title));
        }

        /// <summary>
        /// When Arguments is null, origin is null and isPublic stays false.
        /// </summary>
        private void GetExtras()
        {
            var origin = Arguments?.GetString("ORIGIN");
            isPublic = origin == "PUBLIC_TITULARITY_CHANGE";
        }

        /// <summary>
        /// Scoped to RequireActivity, so fragments in the same activity that request
        /// TitularityChangeVM share one instance.
        /// </summary>
        private void SetViewModel()
        {
            viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang
              .Class.FromType(typeof(TitularityChangeVM))) as TitularityChangeVM;
        }

        private void SetValues()
        {
            color = GetString(Resource.Color.msg_color);
            colorError = GetString(Resource.Color.msg_color_Error);
        }

        /// <summary>
        /// A PhysicalPerson choice shows the adult question, name, birth date, mother's name and
        /// issue date. Any other index, including -1 for an unchecked group, shows the
        /// legal-representative, legal name, CNPJ, company name and social-contract parts.
        /// SetVisibility calls ButtonEnableStatus on every call, so the button is recomputed many
        /// times during this switch.
        /// </summary>
        private void TypeSelected()
        {
            var typeSelected = (TitularityChangeFormFirstStepPresenter.eTypeUser)HandleRadioGroup(titularityChangeTypeUserRadioGroup);
            presenter.TypeUserSelected(typeSelected);

            var byProprietary = typeSelected == TitularityChangeFormFirstStepPresenter.eTypeUser.PhysicalPerson;

            titularityChangeIsAdultTextView.Visibility = SetVisibility(byProprietary);
            titularityChangeIsAdultRadioGroup.Visibility = SetVisibility(byProprietary);
            titularityChangeNameNewHolderlTextInputLayout.Visibility = SetVisibility(byProprietary);
            titularityChangeBirthDateTextInputLayout.Visibility = SetVisibility(byProprietary);
            titularityChangeMotherNameTextInputLayout.Visibility = SetVisibility(byProprietary);
            titularityChangeExpeditionDateDocumentTextInputLayout.Visibility = SetVisibility(byProprietary);

            titularityChangeIsLegalRepresentativeTextView.Visibility = SetVisibility(!byProprietary);
            titularityChangeIsLegalRepresentativeRadioGroup.Visibility = SetVisibility(!byProprietary);
            titularityChangeLegalTitleTextView.Visibility = SetVisibility(!byProprietary);
            titularityChangeLegalNameTextInputLayout.Visibility = SetVisibility(!byProprietary);
            titularityChangeCNPJTextInputLayout.Visibility = SetVisibility(!byProprietary);
            titularityChangeNameNewCompanyTextInputLayout.Visibility = SetVisibility(!byProprietary);
            titularityChangeSocialContractLayout.Visibility = SetVisibility(!byProprietary);
            titularityChangePhotoFileSecondLayout.Visibility = SetVisibility(!byProprietary);
            // Aligns the photo cards with the fields just toggled, then clears the attachments so
            // files chosen under one type do not carry over.
            ChangeCardViewsLayout(byProprietary);
            ResetImages();
        }

        /// <summary>
        /// When true (physical person), the single document card is centered and the second card
        /// layout is gone. When false, the cards align to the start and the second layout is
        /// visible.
        /// </summary>
        private void ChangeCardViewsLayout(bool isVisible)
        {
            if (!isVisible)
            {
                titularityChangePhotoFileContainter.SetGravity(GravityFlags.Start);
                titularityChangePhotoFileSecondLayout.Visibility = SetVisibility(!isVisible);
            }
            else
            {
                titularityChangePhotoFileContainter.SetGravity(GravityFlags.Center);
                titularityChangePhotoFileSecondLayout.Visibility = SetVisibility(!isVisible);
            }
        }

        /// <summary>
        /// Restores the placeholder icon and hint label for all three cards and swaps in empty
        /// lists. Callers holding a list from an earlier getter call keep the old one.
        /// </summary>
        private void ResetImages()
        {
            var drawableId = Resource.Drawable.ic_img_attachment;
            titularityChangeImageLetterOfAttorneyImageView.SetImageResource(drawableId);
            titularityChangeImageDocumentImageView.SetImageResource(drawableId);
            titularityChangeImageSocialContractImageView.SetImageResource(drawableId);

            titularityChangeDocumentInfoTextView.Text = GetString(Resource.String.traffic_fine_label_info_image);
            titularityChangeLetterOfAttorneyInfoTextView.Text = GetString(Resource.String.traffic_fine_label_chose_certificate_situation);
            titularityChangeSocialContractInfoTextView.Text = GetString(Resource.String.private_zone_titularity_change_1_label_client_social_contract);

            titularityChangeImageDocumentBase64 = new List<ChangeSupplyOwnerListaDocumento>();
            titularityChangeImageLetterOfAttorneyBase64 = new List<ChangeSupplyOwnerListaDocumento>();
            titularityChangeImageSocialContractBase64 = new List<ChangeSupplyOwnerListaDocumento>();
            ButtonEnableStatus();
        }

        /// <summary>
        /// NO hides the letter-of-attorney card and switches the legal-name hint. Any other index
        /// shows the card and starts an empty attorney list, which drops files picked earlier.
        /// </summary>
        private void IsLegalSelected()
        {
            var typeSelected = (TitularityChangeFormFirstStepPresenter.eIsLegalRepresentative)HandleRadioGroup(titularityChangeIsLegalRepresentativeRadioGroup);
            presenter.IsLegalSelected(typeSelected);

            // Assumes the image view sits two levels inside the LinearLayout that forms the
            // attorney card.
            var parentLayout = titularityChangeImageLetterOfAttorneyImageView.Parent.Parent as LinearLayout;
            if (typeSelected == TitularityChangeFormFirstStepPresenter.eIsLegalRepresentative.NO)
            {
                parentLayout.Visibility = ViewStates.Gone;
                titularityChangeLegalNameTextInputLayout.Hint = GetString(Resource.String.private_zone_titularity_change_1_hint_type_legal_representative_not);
            }
            else
            {
                parentLayout.Visibility = ViewStates.Visible;
                titularityChangeLegalNameTextInputLayout.Hint = GetString(Resource.String.private_zone_titularity_change_1_hint_type_legal_representative_yes);
                titularityChangeImageLetterOfAttorneyBase64 = new List<ChangeSupplyOwnerListaDocumento>();
            }
        }

        /// <summary>
        /// Maps true to Visible and false to Gone. As a side effect it re-queries the presenter
        /// through ButtonEnableStatus.
        /// </summary>
        private ViewStates SetVisibility(bool isVisible)
        {
            ButtonEnableStatus();
            return isVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Index 1 (the second button) is refused: the check is cleared and a modal explains the
        /// rule. ClearCheck raises CheckedChange again with nothing checked, so this method re-runs
        /// with position -1 and stores -1. Index 0 and any other position are stored directly in
        /// viewModel.IsAdult.
        /// </summary>
        private void IsAdult()
        {
            int position = HandleRadioGroup(titularityChangeIsAdultRadioGroup);
            if (position == 1)
            {
                titularityChangeIsAdultRadioGroup.ClearCheck();
                string modalTitle = GetString(Resource.String.generic_dialog_general_title);
                string modalMessage = GetString(Resource.String.private_zone_titularity_change_1_msg_dialog_not_adult);
                // The dismiss callback reads the field, which already holds this dialog by the
                // time the user can press the button.
                notAdultDialog = new GenericModalDialog(modalTitle, modalMessage, () => { notAdultDialog.Dismiss(); });
                notAdultDialog.Show(Activity.SupportFragmentManager, TAG);
            }
            else
            {
                viewModel.IsAdult = position;
            }
            ButtonEnableStatus();
        }

        private void CheckTypeUser()
        {
            presenter.CheckTypeUser();
        }

        /// <summary>
        /// Passes the same public or private marker on as ORIGIN, so the second step receives what
        /// this one got.
        /// </summary>
        public void NavigateToTitularityChangeFormSecondStep()
        {
            string origin = isPublic ? "PUBLIC_TITULARITY_CHANGE" : "PRIVATE_TITULARITY_CHANGE";

            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", origin);

            Navigate(Resource.Id.titularityChangeFormSecondStepFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Same ORIGIN forwarding as the second-step method, but the destination is the third step.
        /// </summary>
        public void NavigateToTitularityChangeFormThirdStep()
        {
            string origin = isPublic ? "PUBLIC_TITULARITY_CHANGE"
                                    : "PRIVATE_TITULARITY_CHANGE";

            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", origin);

            Navigate(Resource.Id.titularityChangeFormThirdStepFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// The presenter's FormIsCompletedAndIsValid alone decides the state. The fields, radio
        /// groups and attachment lists only trigger the recheck.
        /// </summary>
        public void ButtonEnableStatus()
        {
            titularityChangeNextAppCompatButton.Enabled = presenter.FormIsCompletedAndIsValid;
        }

        /// <summary>
        /// Item 0 takes one photo with the camera and accepts only image types. Item 1 opens the
        /// file picker, which also accepts PDFs, with 2 as the count, matching the two entries
        /// SetFiles keeps per list. Both results go to SetFiles along with the kind chosen by the
        /// clicked card.
        /// </summary>
        private void SelectImageDialog(eImageTypeDoc imageTypeDoc)
        {
            // A fresh upload service per dialog. The async item handler awaits it after the list
            // dialog has closed.
            IFileUploadService fileServiceUpload = new FileUploadService();
            string camera = GetString(Resource.String.traffic_label_camera_source_photo_picker),
                   file = GetString(Resource.String.traffic_label_file_source_photo_picker),
                   title = GetString(Resource.String.traffic_label_title_source_photo_picker),
                   cancel = GetString(Resource.String.traffic_label_cancel_source_photo_picker);

            String[] items = { camera, file };
            dialog.SetTitle(title);
            // The positive button only closes the dialog. No upload starts from it.
            dialog.SetPositiveButton(cancel, (s, e) => { });
            dialog.SetItems(items, async (o, e) =>
            {
                switch (e.Which)
                {
                    case 0:

                        FileUploadResult resultPhoto = await fileServiceUpload.TakePhotoAsync("image/gif;image/png;image/jpeg", 1);
                        SetFiles(resultPhoto, imageTypeDoc);
                        break;
                    case 1:
                        FileUploadResult resultFile = await fileServiceUpload.PickMultipleFilesAsync("application/pdf;image/gif;image/png;image/jpeg", 2);
                        SetFiles(resultFile, imageTypeDoc);
                        break;
                }
            });
            dialog.Show();
        }

        /// <summary>
        /// A null result changes nothing, not even the button state.
        /// </summary>
        private void SetFiles(FileUploadResult filesUploadResult, eImageTypeDoc imageTypeDoc)
        {
            if (filesUploadResult == null)
            {
                return;
            }

            foreach (var file in filesUploadResult.FilesUpload)
            {
                // A lone failed file shows its own error toast and ends the loop. With several
                // files, failed ones are skipped here and reported only through MessageInfo below.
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
                            // Keeps at most two files per kind: with two already present, the
                            // oldest is dropped before the new one is added. For example, [A, B]
                            // plus C becomes [B, C], and the label reads B above C.
                            if ((titularityChangeImageDocumentBase64 ?? (titularityChangeImageDocumentBase64 = new List<ChangeSupplyOwnerListaDocumento>())).Count > 1)
                            {
                                titularityChangeImageDocumentBase64.RemoveAt(0);
                            }

                            // Built before Add, so the list holds only the earlier file, or
                            // nothing, and the label pairs that file with the new one.
                            titularityChangeDocumentInfoTextView.Text = GetFormatTexFileNames(file, titularityChangeImageDocumentBase64);

                            titularityChangeImageDocumentBase64.Add(new ChangeSupplyOwnerListaDocumento()
                            {
                                Adjunto = file.Base64File,
                                Tipo = file.ContentType,
                                Descripcion = file.FileName.Replace(' ', '_')
                            });

                            // PDFs get a generic icon. Any other type is previewed from its
                            // bitmap, which is also kept in documentBitmap.
                            if (file.ContentType.Contains("pdf"))
                                titularityChangeImageDocumentImageView.SetImageResource(Resource.Drawable.ic_file_pdf);
                            else
                            {
                                documentBitmap = file.BitmapFile;
                                titularityChangeImageDocumentImageView.SetImageBitmap(file.BitmapFile);
                            }
                            break;

                        case eImageTypeDoc.ImageLetterOfAttorney:
                            // Same two-file rotation and labelling as the identity-document case,
                            // applied to the attorney list.
                            if ((titularityChangeImageLetterOfAttorneyBase64 ?? (titularityChangeImageLetterOfAttorneyBase64 = new List<ChangeSupplyOwnerListaDocumento>())).Count > 1)
                            {
                                titularityChangeImageLetterOfAttorneyBase64.RemoveAt(0);
                            }

                            titularityChangeLetterOfAttorneyInfoTextView.Text = GetFormatTexFileNames(file, titularityChangeImageLetterOfAttorneyBase64);

                            titularityChangeImageLetterOfAttorneyBase64.Add(new ChangeSupplyOwnerListaDocumento()
                            {
                                Adjunto = file.Base64File,
                                Tipo = file.ContentType,
                                Descripcion = file.FileName.Replace(' ', '_')
                            });

                            // Attorney preview follows the same PDF-or-bitmap rule and keeps the
                            // bitmap in letterOfAttorneyBitmap.
                            if (file.ContentType.Contains("pdf"))
                                titularityChangeImageLetterOfAttorneyImageView.SetImageResource(Resource.Drawable.ic_file_pdf);
                            else
                            {
                                letterOfAttorneyBitmap = file.BitmapFile;
                                titularityChangeImageLetterOfAttorneyImageView.SetImageBitmap(file.BitmapFile);
                            }
                            break;

                        case eImageTypeDoc.ImageSocialContract:
                            // Same two-file rotation and labelling, applied to the social-contract
                            // list.
                            if ((titularityChangeImageSocialContractBase64 ?? (titularityChangeImageSocialContractBase64 = new List<ChangeSupplyOwnerListaDocumento>())).Count > 1)
                            {
                                titularityChangeImageSocialContractBase64.RemoveAt(0);
                            }

                            titularityChangeSocialContractInfoTextView.Text = GetFormatTexFileNames(file, titularityChangeImageSocialContractBase64);

                            titularityChangeImageSocialContractBase64.Add(new ChangeSupplyOwnerListaDocumento()
                            {
                                Adjunto = file.Base64File,
                                Tipo = file.ContentType,
                                Descripcion = file.FileName.Replace(' ', '_')
                            });
                            // Social-contract preview follows the same PDF-or-bitmap rule and
                            // keeps the bitmap in socialContractBitmap.
                            if (file.ContentType.Contains("pdf"))
                                titularityChangeImageSocialContractImageView.SetImageResource(Resource.Drawable.ic_file_pdf);
                            else
                            {
                                socialContractBitmap = file.BitmapFile;
                                titularityChangeImageSocialContractImageView.SetImageBitmap(file.BitmapFile);
                            }
                            break;
                    }
                }
            }

            // With successes, the toast reports their count. When several files came back and
            // MessageInfo is set, that text is appended after the count. When nothing succeeded
            // and there is no info, no toast appears.
            string msgToast = string.Empty;

            if (filesUploadResult.FileSucessCount > 0)
            {
                msgToast = GetString(Resource.String.traffic_fine_msg_toast_success_upload, filesUploadResult.FileSucessCount);
            }

            if (filesUploadResult.FilesUpload.Count > 1 && !string.IsNullOrEmpty(filesUploadResult.MessageInfo))
            {
                msgToast =
                    GetString(Resource.String.traffic_fine_msg_toast_success_upload, filesUploadResult.FileSucessCount)
                    + " " + filesUploadResult.MessageInfo;
            }

            if (!string.IsNullOrEmpty(msgToast))
            {
                Toast.MakeText(Context, msgToast, ToastLength.Long).Show();
            }

            // Attachments can affect completeness, so the button is rechecked after every upload
            // result.
            ButtonEnableStatus();
        }

        /// <summary>
        /// Builds the card label. The earlier file's stored Descripcion, with spaces already
        /// underscored, goes above the new file's raw name; with an empty list only the new name
        /// appears. Names over 16 characters keep their last 16 behind "...":
        /// documento_identidade.jpg (24 chars) becomes ...o_identidade.jpg.
        /// </summary>
        private string GetFormatTexFileNames(Modules.Commons.FileUpload.FileUpload file, List<ChangeSupplyOwnerListaDocumento> titularityChangeImage)
        {
            string FirstFileName = file.FileName.Length <= 16 ? $"{file.FileName}" :
                                    $"...{file.FileName.Substring(file.FileName.Length - 16, 16)}";
            string SecondFileName = titularityChangeImage.Count == 0 ? string.Empty :
                                    titularityChangeImage[0].Descripcion.Length <= 16 ? $"{titularityChangeImage[0].Descripcion}" :
                                    $"...{titularityChangeImage[0].Descripcion.Substring(titularityChangeImage[0].Descripcion.Length - 16, 16)}";
            return titularityChangeImage.Count == 0 ? $"{FirstFileName}" : $"{SecondFileName}\n{FirstFileName}";
        }

        /// <summary>
        /// Shows the view-state failure screen and passes false to the finish-process component's
        /// Show.
        /// </summary>
        public void ShowError()
        {
            viewStateComponent.ShowFailState();
            finishProcessComponent.Show(false);
        }

        /// <summary>
        /// Each Show*Error method treats the EditText's grandparent as its TextInputLayout. Passing
        /// false disables the error slot, which also removes any message. Passing true turns it on
        /// and sets the text.
        /// </summary>
        public void ShowCellPhoneError(bool show)
        {
            var parentLayout = titularityChangeCellPhoneEditText.Parent.Parent as TextInputLayout;
            parentLayout.ErrorEnabled = show;
            if (show)
            {
                parentLayout.Error = GetString(Resource.String.token_field_invalid);
            }
        }

        /// <summary>
        /// Same pattern as the phone error, using the email-mismatch message.
        /// </summary>
        public void ShowEmailError(bool show)
        {
            var parentLayout = titularityChangeEmailEditText.Parent.Parent as TextInputLayout;
            parentLayout.ErrorEnabled = show;
            if (show)
            {
                parentLayout.Error = Resources.GetString(Resource.String.create_account_personal_data_field_email_not_match);
            }
        }

        public void ShowCPFError(bool show)
        {
            var parentLayout = titularityChangeCPFEditText.Parent.Parent as TextInputLayout;
            parentLayout.ErrorEnabled = show;
            if (show)
            {
                parentLayout.Error = GetString(Resource.String.transfer_ownership_form_cpf_error_label);
            }
        }

        /// <summary>
        /// Same pattern on the birth-date field, using the age message.
        /// </summary>
        public void ShowAgeError(bool show)
        {
            var parentLayout = titularityChangeBirthDateEditText.Parent.Parent as TextInputLayout;
            parentLayout.ErrorEnabled = show;
            if (show)
            {
                parentLayout.Error = GetString(Resource.String.pattern_form_date_age_error);
            }
        }

        /// <summary>
        /// Same pattern on the issue-date field.
        /// </summary>
        public void ShowDateError(bool show)
        {
            var parentLayout = titularityChangeExpeditionDateDocumentEditText.Parent.Parent as TextInputLayout;
            parentLayout.ErrorEnabled = show;
            if (show)
            {
                parentLayout.Error = GetString(Resource.String.transfer_ownership_form_date_error_label);
            }
        }

        public void ShowCNPJError(bool show)
        {
            var parentLayout = titularityChangeCNPJEditText.Parent.Parent as TextInputLayout;
            parentLayout.ErrorEnabled = show;
            if (show)
            {
                parentLayout.Error = GetString(Resource.String.transfer_ownership_form_cnpj_error_label);
            }
        }

        /// <summary>
        /// Radio getters return child positions, or -1 when nothing is checked. The enum casts in
        /// TypeSelected and IsLegalSelected rely on the same indexing.
        /// </summary>
        public int GetTypeUser() => HandleRadioGroup(titularityChangeTypeUserRadioGroup);

        public int GetIsAdult() => HandleRadioGroup(titularityChangeIsAdultRadioGroup);

        public int GetIsLegalRepresentative() => HandleRadioGroup(titularityChangeIsLegalRepresentativeRadioGroup);

        /// <summary>
        /// Text getters return the field text as displayed, after any mask attached in SetEvents
        /// has formatted it.
        /// </summary>
        public string GetNameNewHolder() => titularityChangeNameNewHolderEditText.Text;

        public string GetNameNewCompany() => titularityChangeNameNewCompanyEditText.Text;

        public string GetCPF() => titularityChangeCPFEditText.Text;

        public string GetLegalName() => titularityChangeLegalNameEditText.Text;
        public string GetCNPJ() => titularityChangeCNPJEditText.Text;
        public string GetTypeDocument() => titularityChangeTypeDocumentAutoCompleteTextView.Text;
        public string GetNumberDocument() => titularityChangeNumberDocumentEditText.Text;
        public string GetExpeditionDateDocument() => titularityChangeExpeditionDateDocumentEditText.Text;
        public string GetBirthDate() => titularityChangeBirthDateEditText.Text;
        public string GetMotherName() => titularityChangeMotherNameEditText.Text;
        public string GetEmail() => titularityChangeEmailEditText.Text;
        public string GetCellPhone() => titularityChangeCellPhoneEditText.Text;

        /// <summary>
        /// Returns the current list instance. SetFiles later adds to that same list, while
        /// ResetImages replaces the field with a new one.
        /// </summary>
        public List<ChangeSupplyOwnerListaDocumento> GetDocumentImageBase64() => titularityChangeImageDocumentBase64;

        public List<ChangeSupplyOwnerListaDocumento> GetLetterOfAttorneyImageBase64() => titularityChangeImageLetterOfAttorneyBase64;

        public List<ChangeSupplyOwnerListaDocumento> GetSocialContractImageBase64() => titularityChangeImageSocialContractBase64;

        public TitularityChangeVM GetViewModel() => viewModel;

        /// <summary>
        /// Turns the checked id into the button's position among the group's direct children. With
        /// nothing checked the id is -1, no view is found, and IndexOfChild returns -1, equal to
        /// RADIO_UNSELECTED.
        /// </summary>
        private int HandleRadioGroup(RadioGroup titulariryChangeRadioGroup)
        {
            int itemChecked = titulariryChangeRadioGroup.CheckedRadioButtonId;
            RadioButton radioCheckedButton = (RadioButton)titulariryChangeRadioGroup.FindViewById(itemChecked);
            return titulariryChangeRadioGroup.IndexOfChild(radioCheckedButton);
        }

        /// <summary>
        /// Shared by both date fields. Each bound is epoch milliseconds taken as today minus a date
        /// shifted from 1970, so the instant lands that far before today. minDate is roughly 120
        /// years back. maxDate is roughly 18 years back for the birth date and one day back for the
        /// issue date.
        /// </summary>
        private void DatePicker_OnFocus(object o, View.FocusChangeEventArgs ev)
        {
            DatePickerHideKeyboard();
            var minDate = (long)(DateTime.Today.Date - new DateTime(1970, 1, 1).AddYears(120)).TotalMilliseconds;
            // On focus gain ev.HasFocus is true, so this comparison holds exactly when the
            // birth-date field is the focused one.
            var maxDate = titularityChangeBirthDateEditText.HasFocus == ev.HasFocus ?
                (long)(DateTime.Now.Date - new DateTime(1970, 1, 1).AddYears(18)).TotalMilliseconds :
                (long)(DateTime.Now.Date - new DateTime(1970, 1, 1).AddDays(1d)).TotalMilliseconds;

            // Focus loss also reaches this handler, but opens no picker.
            if (ev.HasFocus)
            {
                var today = DateTime.Now;

                // DatePickerDialog takes zero-based months, hence today.Month - 1. The picker
                // opens on today's date.
                var datePickerDialog = new Android.App.DatePickerDialog(Context,
                                        Resource.Style.DatePickerTheme,
                                        (x, e) =>
                                        {
                                            // ev comes from the focus gain, so this again picks
                                            // the field that holds focus when the date is set.
                                            // Clearing focus lets the next tap raise a fresh focus
                                            // gain and reopen the picker.
                                            if (titularityChangeBirthDateEditText.HasFocus == ev.HasFocus)
                                            {
                                                titularityChangeBirthDateEditText.Text = e.Date.ToString("dd/MM/yyyy");
                                                titularityChangeBirthDateEditText.ClearFocus();
                                            }
                                            else if (titularityChangeExpeditionDateDocumentEditText.HasFocus == ev.HasFocus)
                                            {
                                                titularityChangeExpeditionDateDocumentEditText.Text = e.Date.ToString("dd/MM/yyyy");
                                                titularityChangeExpeditionDateDocumentEditText.ClearFocus();
                                            }
                                        }, today.Year, today.Month - 1, today.Day);
                // Cancelling clears focus from both fields for the same reason.
                datePickerDialog.CancelEvent += (s, e) =>
                {
                    titularityChangeBirthDateEditText.ClearFocus();
                    titularityChangeExpeditionDateDocumentEditText.ClearFocus();
                };
                datePickerDialog.DatePicker.MinDate = minDate;
                datePickerDialog.DatePicker.MaxDate = maxDate;
                datePickerDialog.Show();
            }
        }

        /// <summary>
        /// Setting InputType to Null stops the soft keyboard from opening on the date fields, so
        /// their text comes from the picker.
        /// </summary>
        private void DatePickerHideKeyboard()
        {
            HideKeyboard();
            titularityChangeBirthDateEditText.InputType = Android.Text.InputTypes.Null;
            titularityChangeExpeditionDateDocumentEditText.InputType = Android.Text.InputTypes.Null;
        }

        public void SaveViewModel() { presenter.SetViewModel(); }

        /// <summary>
        /// In supply-number mode, the header shows NumeroSuministro and the current owner's address
        /// run through ValidationsUtiils.Anonymize with Length / 5 and 2; a 40-character address
        /// passes 8. It shows an empty string when there is no address. Otherwise it builds an
        /// address line and a district line, leaving out empty parts.
        /// </summary>
        public void SetPrincipalSupply()
        {

            if (viewModel.TabSupplyPosition == eTabSupplyPosition.SuppluNumber)
            {
                principalSupplyComponent.SetCustomSupply(
                    viewModel.ChangeSupplyOwnerBody.NumeroSuministro,
                    string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion) ? string.Empty :
                    ValidationsUtiils.Anonymize(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion, viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion.Length / 5, 2) ?? ""
                    );
            }
            else
            {
                // Example: Direccion "Rua A", Numero "10" and an empty Complemento give "Rua A,
                // 10". Distrito "Centro" with an empty Ciudad gives "Centro".
                principalSupplyComponent.SetCustomSupplyWithoutNumber(
                    $"{viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion ?? ""}{(!string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero) ? ", " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero : string.Empty)}{(!string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento) ? " - " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento : string.Empty)}",
                    $"{viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito ?? ""}{(!string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad) ? " - " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad : string.Empty)}"
                );
            }
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        /// <summary>
        /// Selects which attachment list, info label and preview SetFiles updates. Each value is
        /// bound to one image card in SetEvents.
        /// </summary>
        private enum eImageTypeDoc
        {
            ImageDocument,
            ImageLetterOfAttorney,
            ImageSocialContract
        }
    }
}
