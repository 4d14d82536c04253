/*
 * Runs the second step of the fraud report. It shows the address saved by ReportFraudFragment in
 * the activity-scoped ReportFraudViewModel, then collects extra details, the residence and
 * summer-house answers, an activity description, contact data and an optional evidence photo. The
 * view only exposes values through getters: ReportFraudNextPresenter judges whether the form is
 * complete and runs the submit, while ShowSucess, ShowError, ShowEmailError, ShowPhoneError and
 * NavigateToSslAlert are the IReportFraudNextView callbacks. OnViewCreated must set the view model
 * before SetAddress, because SetAddress reads FraudAddress at once. The ORIGIN argument sets the
 * public flag that is passed to the finish component.
 */
using System;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FileUpload;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.ViewModel;
using BradeLia.Droid.Modules.Utils;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using AndroidX.Navigation.Fragment;
using Data.models.Request.User.Update;
using Google.Android.Material.TextField;
using static Android.Widget.RadioGroup;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.Fragment
{
    public class ReportFraudNextFragment : BaseFragment, IReportFraudNextView
    {
        private CustomToolbar customToolbar;
        /// <summary>
        /// The address card at the top, hidden once a submit starts.
        /// </summary>
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;
        private TextView supplyComponentAddressTextView;
        private TextView supplyComponentClientTextView;
        private EditText reportFraudMoreInfoEditText;
        private RadioGroup reportFraudIsResidenceRadioGroup;
        private TextView reportFraudIsSummerHouseTextView;
        private RadioGroup reportFraudIsSummerHouseRadioGroup;
        private TextInputLayout reportFraudActivityDescriptionTextInputLayout;
        private EditText reportFraudActivityDescriptionEditText;
        private EditText reportFraudNameEditText;
        private EditText reportFraudEmailEditText;
        private EditText reportFraudCellPhoneEditText;
        private AppCompatButton reportFraudSubmitAppCompatButton;
        private ImageView reportBadPraticeImageImageView;
        
        private Bundle bundle;
        private ReportFraudNextPresenter presenter;
        /// <summary>
        /// One dialog builder is created in OnViewCreated and reused for every image pick. Each
        /// pick sets the title, button and items again.
        /// </summary>
        private AlertDialog.Builder dialog;
        private ReportFraudViewModel viewModel;
        private bool isPublic;
        /// <summary>
        /// The evidence photo returned by GetImage. It stays null until a pick succeeds and is
        /// replaced by each later successful pick.
        /// </summary>
        private Parametro evidenceImage;
        public override int ProvideLayoutId() => Resource.Layout.report_fraud_next_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.supply_component);
            
            #region Supply
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.view_state_component);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finish_process_component);
            supplyComponentAddressTextView = view.FindViewById<TextView>(Resource.Id.address_text_view);
            supplyComponentClientTextView = view.FindViewById<TextView>(Resource.Id.client_text_view);
            #endregion

            reportFraudMoreInfoEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_more_info_edit_text);
            reportFraudIsResidenceRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.report_fraud_is_residence_radio_group);
            reportFraudIsSummerHouseTextView = view.FindViewById<TextView>(Resource.Id.report_fraud_summer_text_view);
            reportFraudIsSummerHouseRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.report_fraud_summer_radio_group);
            reportFraudActivityDescriptionTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.report_fraud_activity_description_text_input_layout);
            reportFraudActivityDescriptionEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_activity_description_edit_text);
            reportFraudNameEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_your_name_edit_text);
            reportFraudEmailEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_email_edit_text);
            reportFraudCellPhoneEditText = view.FindViewById<EditText>(Resource.Id.report_fraud_cell_phone_edit_text);
            reportFraudSubmitAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.report_fraud_submit_app_compat_button);
            reportBadPraticeImageImageView = view.FindViewById<ImageView>(Resource.Id.report_bad_pratice_image_image_view);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter is built before SetFieldsEvents, because those handlers call it.
            presenter = new ReportFraudNextPresenter(this);
            bundle = new Bundle();
            dialog = new AlertDialog.Builder(Context);

            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            // The view model must be set before SetAddress, which dereferences
            // viewModel.FraudAddress immediately.
            SetViewModel();
            SetTitle();
            SetAddress();
            GetExtras();
        }

        private void GetExtras()
        {
            isPublic = Arguments?.GetString("ORIGIN") == "PUBLIC_REPORT_BAD_PRATICE";
        }

        private void SetFieldsEvents()
        {
            reportFraudCellPhoneEditText.AddTextChangedListener(new MaskEditUtils(reportFraudCellPhoneEditText, MaskEditUtils.PHONE_MASK));

            // Each edit or radio change asks the presenter again whether the form is complete.
            reportFraudActivityDescriptionEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportFraudMoreInfoEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportFraudIsResidenceRadioGroup.CheckedChange += (c, e) => ButtonEnabledStatus();
            reportFraudIsSummerHouseRadioGroup.CheckedChange += (c, e) => ButtonEnabledStatus();
            reportFraudEmailEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportFraudCellPhoneEditText.TextChanged += (c, e) => ButtonEnabledStatus();

            reportBadPraticeImageImageView.Click += (c, e) => SelectImageDialog();
            reportFraudSubmitAppCompatButton.Click += (c, e) => SubmitReport();
        }

        private void SetTitle() => customToolbar.SetTitle(Resources.GetString(Resource.String.report_bad_practice_report_fraud));

        private void SetViewModel()
           => viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(ReportFraudViewModel))) as ReportFraudViewModel;

        private void SetAddress()
        {
            // For example, Address "Rua A", Number 12 and Complement "Apt 3" give "Rua A, 12- Apt
            // 3". A null or zero number is left out, because the lifted comparison null > 0 is
            // false, and an empty complement adds nothing.
            supplyComponentAddressTextView.Text = viewModel.FraudAddress.Address +
                   (viewModel.FraudAddress.Number > 0
                   ? string.Format(", {0}", viewModel.FraudAddress.Number) : string.Empty) +
                   (!string.IsNullOrEmpty(viewModel.FraudAddress.Complement) ? $"- {viewModel.FraudAddress.Complement}" : string.Empty);

            // The second line is district, a comma, then town, for example "Centro, Town".
            supplyComponentClientTextView.Text = viewModel.FraudAddress.District + ", " + viewModel.FraudAddress.Town;
        }

        public void ShowEmailError(bool show)
        {
            // The EditText sits two levels below its TextInputLayout, so the parent of its parent
            // is the layout that shows the error.
            var textInputLayout = reportFraudEmailEditText.Parent.Parent as TextInputLayout;
            // Turning ErrorEnabled off hides the message. The message text is only set when
            // showing it.
            textInputLayout.ErrorEnabled = show;

            if (show)
                textInputLayout.Error = Resources.GetString(Resource.String.employee_report_input_email_require);
        }

        public void ShowPhoneError(bool show)
        {
            var textInputLayout = reportFraudCellPhoneEditText.Parent.Parent as TextInputLayout;
            textInputLayout.ErrorEnabled = show;

            if (show)
                textInputLayout.Error = GetString(Resource.String.employee_report_input_phone_require);
        }

        public void ButtonEnabledStatus()
            => reportFraudSubmitAppCompatButton.Enabled = presenter.FormRequiredIsComplete;

        private void SubmitReport()
        {
            // Hides the address card, then runs the presenter's submit through viewStateComponent.
            principalSupplyComponent.Visibility = ViewStates.Gone;
            viewStateComponent.ExecuteMethod(presenter.OnSubmitReportFraud);
        }

        public string GetAddress() => viewModel.FraudAddress.Address;

        /// <summary>
        /// May be null when the number typed on the previous screen was empty or not a whole
        /// number.
        /// </summary>
        public int? GetNumber() => viewModel.FraudAddress.Number;

        public string GetDistrict() => viewModel.FraudAddress.District;

        public string GetComplement() => viewModel.FraudAddress.Complement;

        public string GetTown() => viewModel.FraudAddress.Town;

        public string GetMoreInfo() => reportFraudMoreInfoEditText.Text;

        public string GetIsResidence() => HandleRadioGroup(reportFraudIsResidenceRadioGroup);

        public string GetIsSummerHouse() => HandleRadioGroup(reportFraudIsSummerHouseRadioGroup);

        public string GetActivityDescription() => reportFraudActivityDescriptionEditText.Text;

        public string GetName() => reportFraudNameEditText.Text;

        public string GetEmail() => reportFraudEmailEditText.Text;

        public string GetCellPhone() => reportFraudCellPhoneEditText.Text;

        public Parametro GetImage() => evidenceImage;

        private string HandleRadioGroup(RadioGroup reportFraudRadioGroup)
        {
            // With nothing checked, CheckedRadioButtonId is -1 and FindViewById finds no view.
            // IndexOfChild of that gives -1, so the answer is an empty string. Otherwise the
            // answer is the checked button's label.
            int selectedId = reportFraudRadioGroup.CheckedRadioButtonId;
            RadioButton reportFraudRadioButton = (RadioButton)reportFraudRadioGroup.FindViewById(selectedId);

            int idx = reportFraudRadioGroup.IndexOfChild(reportFraudRadioButton);

            // Reading an answer also updates visibility, so every call to GetIsResidence
            // re-applies the dependent fields.
            HandleVisibilityRadioGroup(reportFraudRadioGroup, idx);

            if (idx <= -1)
                return string.Empty;

            return reportFraudRadioButton.Text;
        }

        private void HandleVisibilityRadioGroup(RadioGroup reportFraudRadioGroup, int idx)
        {
            // Only the residence group drives visibility, and only when an option is checked. The
            // first option (idx 0) shows the summer-house question and hides the activity
            // description, and any other option does the reverse.
            if (reportFraudIsResidenceRadioGroup == reportFraudRadioGroup && idx > -1)
            {
                reportFraudIsSummerHouseRadioGroup.Visibility = reportFraudIsSummerHouseTextView.Visibility = IsSummerHouseIsVisible(idx);
                reportFraudActivityDescriptionTextInputLayout.Visibility = idx == 0 ? IsSummerHouseIsVisible(1) : IsSummerHouseIsVisible(0);
            }
        }

        /// <summary>
        /// Index 0 maps to Visible and anything else to Gone; HandleVisibilityRadioGroup passes 1 or
        /// 0 to get the opposite of the summer-house state.
        /// </summary>
        private ViewStates IsSummerHouseIsVisible(int index) => index == 0 ? ViewStates.Visible : ViewStates.Gone;

        public void ShowSucess()
        {
            viewStateComponent.ShowSuccessState();
            // Builds the finish screen with a title, text, an exit button and the success icon,
            // then shows it with the public flag.
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finish_title_report_fraud))
                                  .AddText(Resources.GetString(Resource.String.finish_text_report_fraud), false)
                                  .AddExitButton()
                                  .SetSuccessIcon()
                                  .Show(isPublic);
        }

        private void NavigateToResume()
        {
            bundle.PutString("ORIGIN", isPublic ? "PUBLIC_REPORT_BAD_PRATICE"
               : "PRIVATE_REPORT_BAD_PRATICE");

            int navId = isPublic ? Resource.Id.report_fraud_nav_graph : Resource.Id.private_report_fraud_nav_graph;

            Navigate(navId).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
            .SetExtra(bundle)
            .Execute();
        }
        public void ShowError()
        {
            viewStateComponent.ShowFailState();
            // Failure shows the fail state, then the finish component with the public flag.
            finishProcessComponent.Show(isPublic);
        }

        public void GetTownSucess() => viewStateComponent.ShowSuccessState();

        private void SelectImageDialog()
        {
            // A new upload service is created each time the dialog opens.
            IFileUploadService fileUploadService = new FileUploadService();

            var galleryImageItem = GetString(Resource.String.edit_avatar_choice_options_gallery);
            var takePhotoItem = GetString(Resource.String.edit_avatar_choice_options_take_photo);
            var message = GetString(Resource.String.edit_avatar_description_message);
            var closeButton = GetString(Resource.String.close_translate);

            // This order matches the switch below: 0 takes a photo and 1 opens the gallery.
            var items = new string[]
            {
            takePhotoItem,
            galleryImageItem
            };

            dialog.SetTitle(message);

            // The close button has an empty handler, so it only dismisses the dialog.
            dialog.SetPositiveButton(closeButton, (c, e) => { });

            // The item handler is async, so the dialog callback returns while the camera or
            // gallery is open. SetFiles runs once the chosen file comes back.
            dialog.SetItems(items, async (o, e) =>
            {
                var selected = e.Which;
                switch (selected)
                {
                    case 0:
                        // Both sources accept GIF, PNG or JPEG and ask for one file.
                        var result = await fileUploadService.TakePhotoAsync("image/gif;image/png;image/jpeg", 1);
                        SetFiles(result);
                        break;
                    case 1:
                        var galleryResult = await fileUploadService.PickImageAsync("image/gif;image/png;image/jpeg", 1);
                        SetFiles(galleryResult);
                        break;
                }
            });

            dialog.Show();
        }

        private void SetFiles(FileUploadResult filesUploadResult)
        {
            // A null result leaves the current preview and evidenceImage unchanged.
            if (filesUploadResult == null) return;

            // A single failed file shows its error message as a toast and keeps the previous
            // image.
            if (filesUploadResult.FilesUpload.Count == 1 && !filesUploadResult.FilesUpload[0].IsSucess)
            {
                Toast.MakeText(Context, filesUploadResult.FilesUpload[0].MessageErro, ToastLength.Long).Show();
                return;
            }

            // Only the first file is used. Its bitmap becomes the preview, and its content becomes
            // the evidence returned by GetImage.
            reportBadPraticeImageImageView.SetImageBitmap(filesUploadResult.FilesUpload[0].BitmapFile);

            // The base64 text is decoded back to raw bytes, kept under key "file".
            byte[] imageBytes = Convert.FromBase64String(filesUploadResult.FilesUpload[0].Base64File);

            evidenceImage = new Parametro
            {
                Clave = "file",
                Valor = imageBytes
            };

            var message = string.Empty;

            // The success toast includes the count, for example 1 for a single successful photo.
            // With no successes the message stays empty and no toast is shown.
            if (filesUploadResult.FileSucessCount > 0)
                message += GetString(Resource.String.edit_avatar_upload_sucess, filesUploadResult.FileSucessCount);

            if (!string.IsNullOrEmpty(message))Toast.MakeText(Context, message, ToastLength.Long).Show();
        }

        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
