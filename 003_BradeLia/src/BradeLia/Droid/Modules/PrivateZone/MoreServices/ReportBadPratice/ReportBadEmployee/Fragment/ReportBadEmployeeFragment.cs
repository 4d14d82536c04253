/*
 * Hosts an Android form for reporting an employee's conduct and acts as the view half of a
 * view–presenter pair with ReportBadEmployeePresenter. OnViewCreated wires listeners and starts
 * loading the reason and town drop-downs. Each change to a watched field asks the presenter
 * whether the required fields are filled and turns the submit button on or off to match. The
 * presenter reads every value back through the Get… methods, so the widgets hold the form state,
 * apart from isPublic and evidenceImage. An image picked from the gallery or camera is kept as
 * evidenceImage for attachment, and the presenter reports the outcome through ShowSucess,
 * ShowError or the loading methods.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Autofac;
using Java.Lang;
using Data.models.Request.User.Update;
using BradeLia.Droid.Modules.Commons.FileUpload;
using Xamarin.Essentials;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeHelper;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using CheckBox = Android.Widget.CheckBox;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.Fragment
{
    /// <summary>
    /// Every widget field is null until FindViews runs; SetFieldsEvents, SetTitle and all getters
    /// dereference them without checks.
    /// </summary>
    public class ReportBadEmployeeFragment : BaseFragment, IReportBadEmployeeView
    {
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;

        //EditText
        private EditText reportBadEmployeePersonalNumberEditText;
        private EditText reportBadEmployeePersonalNameEditText;
        private EditText reportBadEmployeePesonalAddressEditText;
        private AutoCompleteTextView reportBadEmployeePersonalTownAutoCompleteTextView;
        private EditText reportBadEmployeePersonalDistrictEditText;
        private EditText reportBadEmployeePersonalPhoneEditText;


        private AutoCompleteTextView reportBadEmployeeReasonAutoCompleteTextView;
        private EditText reportBadEmployeeDateEditText;
        private EditText reportBadEmployeeDescriptionEditText;
        private EditText reportBadEmployeeAddressEditText;
        private EditText reportBadEmployeeReportDistrictEditText;
        private AutoCompleteTextView reportBadEmployeeTownAutoCompleteTextView;
        private EditText reportBadEmployeeReportReferenceEditText;
        private EditText reportBadEmployeeCarLicensePlateEditText;
        private EditText reportBadEmployeeNameEmployeeEditText;
        private ImageView reportBadEmployeeEvidenceImageImageView;
        private AppCompatButton reportBadEmployeeAppCompatButton;
        private Bundle bundle;
        private ReportBadEmployeePresenter presenter;
        /// <summary>
        /// One builder is reused for every image-choice dialog; SelectImageDialog sets its title,
        /// button and items again before each Show.
        /// </summary>
        private AlertDialog.Builder dialog;
        /// <summary>
        /// True when the fragment was opened with ORIGIN set to PUBLIC_REPORT_BAD_PRATICE; it is
        /// passed to FinishProcess.Show on both success and failure.
        /// </summary>
        private bool isPublic;
        /// <summary>
        /// Null until an image is chosen; each successful pick replaces it, so at most one image is
        /// attached to the report.
        /// </summary>
        private Parametro evidenceImage;
        private Modules.Utils.LoadingDialog loadingDialog;
        public override int ProvideLayoutId()
        {
            return Resource.Layout.report_bad_employee_fragment;
        }

        /// <summary>
        /// Each id must exist in report_bad_employee_fragment, because FindViewById returns null
        /// for a missing id and the first use of that field then throws.
        /// </summary>
        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.my_toolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.reportEmployeeViewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.reportEmployeeFinishProcess);
            //editText
            reportBadEmployeePersonalNumberEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeePersonalNumberEditText);
            reportBadEmployeePersonalNameEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeePersonalNameEditText);
            reportBadEmployeePesonalAddressEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeePesonalAddressEditText);
            reportBadEmployeePersonalTownAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.reportBadEmployeePersonalTownAutoCompleteTextView);
            reportBadEmployeePersonalDistrictEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeePersonalDistrictEditText);
            reportBadEmployeePersonalPhoneEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeePersonalPhoneEditText);

            reportBadEmployeeAddressEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeAddressEditText);
            reportBadEmployeeReasonAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.reportBadEmployeeReasonAutoCompleteTextView);
            reportBadEmployeeDateEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeDateEditText);
            reportBadEmployeeDescriptionEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeDescriptionEditText);
            reportBadEmployeeReportDistrictEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeReportDistrictEditText);
            reportBadEmployeeTownAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.reportBadEmployeeTownAutoCompleteTextView);
            reportBadEmployeeReportReferenceEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeReportReferenceEditText);
            reportBadEmployeeCarLicensePlateEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeCarLicensePlateEditText);
            reportBadEmployeeNameEmployeeEditText = view.FindViewById<EditText>(Resource.Id.reportBadEmployeeNameEmployeeEditText);
            
            reportBadEmployeeEvidenceImageImageView = view.FindViewById<ImageView>(Resource.Id.reportBadEmployeeEvidenceImageImageView);
            reportBadEmployeeAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.reportBadEmployeeAppCompatButton);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter is created before SetListDropDown runs, because that method awaits
            // presenter.GetTowns.
            presenter = new ReportBadEmployeePresenter(this);
            
            bundle = new Bundle();
            dialog = new AlertDialog.Builder(Context);
            loadingDialog = new Modules.Utils.LoadingDialog(Activity);
            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            SetTitle();
            // Loading the drop-downs runs through viewStateComponent; the town list may come from
            // the network, and GetTownSucess later switches the component to its success state.
            viewStateComponent.ExecuteMethod(() => SetListDropDown().ConfigureAwait(true));
            // isPublic is read later by the methods that show the result.
            GetExtras();
        }

        private void GetExtras()
        {
            // Any other ORIGIN value, or no arguments at all, leaves isPublic false.
            isPublic = Arguments?.GetString("ORIGIN") == "PUBLIC_REPORT_BAD_PRATICE";
        }

        private void SetFieldsEvents()
        {
            // Mask watchers format the date and phone text as the user types; the presenter
            // unmasks the phone again only to validate it.
            reportBadEmployeeDateEditText.AddTextChangedListener(new MaskEditUtils(reportBadEmployeeDateEditText, MaskEditUtils.DATE_MASK));
            reportBadEmployeePersonalPhoneEditText.AddTextChangedListener(new MaskEditUtils(reportBadEmployeePersonalPhoneEditText, MaskEditUtils.PHONE_MASK));
            // Each watched field re-checks the required-field rule; address is watched even though
            // it is not required, and a phone change also redraws the phone error label.
            reportBadEmployeeReasonAutoCompleteTextView.TextChanged += (c, e) => ButtonEnabledStatus();
            reportBadEmployeeDateEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportBadEmployeeDescriptionEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportBadEmployeeAddressEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            // The two town fields react only to ItemClick, so typing a town without choosing a
            // suggestion does not refresh the button until another watched field changes.
            reportBadEmployeePersonalTownAutoCompleteTextView.ItemClick += (c, e) => ButtonEnabledStatus();
            reportBadEmployeeTownAutoCompleteTextView.ItemClick += (c, e) => ButtonEnabledStatus();
            reportBadEmployeeReportDistrictEditText.TextChanged += (c, e) => ButtonEnabledStatus();
            reportBadEmployeeReportReferenceEditText.TextChanged += (c, e) => ButtonEnabledStatus();

            reportBadEmployeeEvidenceImageImageView.Click += (c, e) => SelectImageDialog();
            reportBadEmployeeAppCompatButton.Click += (c, e) => SubmitReport();
            // Focus on the date field opens a picker instead of the keyboard.
            reportBadEmployeeDateEditText.FocusChange += DatePicker_OnFocus;
            reportBadEmployeePersonalPhoneEditText.TextChanged += (c, e) => ButtonEnabledStatus();

        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.menu_txt_report_bad_practice_title));
        }

        public async Task SetListDropDown()
        {
            // Reasons come from a string array resource and are set before the await, so that list
            // works even if loading the towns fails.
            var reportReasonItems = Resources.GetStringArray(Resource.Array.report_bad_pratice_reasons);
            var reasonAdapter =
                new ArrayAdapter<string>(Context, Resource.Layout.report_bad_fraud_list_item, reportReasonItems);
            reportBadEmployeeReasonAutoCompleteTextView.Adapter = reasonAdapter;

            var reportTownItems = await presenter.GetTowns();
            // The fragment may have been detached during the await; Context is then null and
            // building an adapter would fail, so the method returns without setting the towns.
            if (Context == null)
                return;
            
            var townAdapter =
                new ArrayAdapter<string>(Context, Resource.Layout.report_bad_fraud_list_item, reportTownItems);
            // One adapter instance serves both the incident town field and the personal town
            // field.
            reportBadEmployeeTownAutoCompleteTextView.Adapter = townAdapter;
            reportBadEmployeePersonalTownAutoCompleteTextView.Adapter = townAdapter;
        }

        private void SubmitReport()
        {
            // ExecuteMethod receives a synchronous entry point; the presenter starts the async
            // send and returns at once.
            viewStateComponent.ExecuteMethod(presenter.OnSubmitReportBadEmployee);
        }

        /// <summary>
        /// Applies the same rule as ButtonEnabledStatus.
        /// </summary>
        public void ButtonStatus()
        {
            reportBadEmployeeAppCompatButton.Enabled = presenter.FormRequiredIsComplete;
        }

        /// <summary>
        /// Reading FormRequiredIsComplete also refreshes the phone error label as a side effect.
        /// </summary>
        public void ButtonEnabledStatus()
        {
            reportBadEmployeeAppCompatButton.Enabled = presenter.FormRequiredIsComplete;
        }
        /// <summary>
        /// Climbs two parents to reach the TextInputLayout around the phone EditText; if the
        /// nesting differs, the cast yields null and the next line throws. Hiding only disables the
        /// error and leaves its text set.
        /// </summary>
        public void ShowCellPhoneError(bool show)
        {
            var phoneErrorText = reportBadEmployeePersonalPhoneEditText.Parent.Parent as TextInputLayout;
            phoneErrorText.ErrorEnabled = show;
            if (show)
            {
                phoneErrorText.Error = GetString(Resource.String.report_bad_employee_invalid_cell);
            }

        }
        /// <summary>
        /// Uses the same TextInputLayout as ShowCellPhoneError, so whichever of the two the
        /// presenter calls last decides the message shown.
        /// </summary>
        public void ShowPhoneError(bool show)
        {
            var phoneErrorText = reportBadEmployeePersonalPhoneEditText.Parent.Parent as TextInputLayout;
            phoneErrorText.ErrorEnabled = show;
            if (show)
            {
                phoneErrorText.Error = GetString(Resource.String.report_bad_employee_invalid_phone);
            }
        }

        /// <summary>
        /// The getters return the raw widget text with masks included; the presenter puts these
        /// values into the email table unchanged.
        /// </summary>
        public string GetersonalNumber()
        {
            return reportBadEmployeePersonalNumberEditText.Text;
        }
        public string GetPersonalName()
        {
            return reportBadEmployeePersonalNameEditText.Text;
        }
        public string GetPesonalAddress()
        {
            return reportBadEmployeePesonalAddressEditText.Text;
        }

        public string GetPersonalTown()
        {
            return reportBadEmployeePersonalTownAutoCompleteTextView.Text;
        }
        public string GetersonalDistric()
        {
            return reportBadEmployeePersonalDistrictEditText.Text;
        }
        public string GetPersonalPhone()
        {
            return reportBadEmployeePersonalPhoneEditText.Text;
        }

        public string GetReason()
        {
            return reportBadEmployeeReasonAutoCompleteTextView.Text;
        }

        public string GetDate()
        {
            return reportBadEmployeeDateEditText.Text;
        }

        public string GetDescription()
        {
            return reportBadEmployeeDescriptionEditText.Text;
        }
        public string GetAddress()
        {
            return reportBadEmployeeAddressEditText.Text;
        }
        public string GetDistrict()
        {
            return reportBadEmployeeReportDistrictEditText.Text;
        }

        public string GetTown()
        {
            return reportBadEmployeeTownAutoCompleteTextView.Text;
        }
        public string GetReference()
        {
            return reportBadEmployeeReportReferenceEditText.Text;
        }
        public string GetCarLicensePlate()
        {
            return reportBadEmployeeCarLicensePlateEditText.Text;
        }
        public string GetNameEmployee()
        {
            return reportBadEmployeeNameEmployeeEditText.Text;
        }

        /// <summary>
        /// Null when no image was chosen; the presenter then sends the report without attachments.
        /// </summary>
        public Parametro GetEvidenceImage()
        {
            return evidenceImage;
        }

        /// <summary>
        /// Called by the presenter after the mail service reports success; the chained
        /// FinishProcess calls build the success screen, and Show then displays it with isPublic.
        /// </summary>
        public void ShowSucess()
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.report_bad_employee_report_sucess))
                .AddText(Resources.GetString(Resource.String.report_bad_employee_report_sucess_text), false)
                .AddExitButton()
                .SetSuccessIcon()
                .Show(isPublic);
        }

        private void NavigateToResume()
        {
            bundle.PutString("ORIGIN", isPublic ? "PUBLIC_REPORT_BAD_PRATICE" : "PRIVATE_REPORT_BAD_PRATICE");
            Navigate(isPublic ? Resource.Id.action_consult_bill_page : Resource.Id.action_checkReportFraudFragment).SetAnimation(Modules.Utils.NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        /// <summary>
        /// Used both for a failed town download and for a failed send; the finish component is
        /// shown without the success title or text.
        /// </summary>
        public void ShowError()
        {
            viewStateComponent.ShowFailState();
            finishProcessComponent.Show(isPublic);
        }

        /// <summary>
        /// Called from the presenter's GetTowns once at least one town name is available.
        /// </summary>
        public void GetTownSucess()
        {
            viewStateComponent.ShowSuccessState();
        }
        private void DatePicker_OnFocus(object o, View.FocusChangeEventArgs ev)
        {
            // Runs whenever focus is gained or lost, so the keyboard is hidden and the input type
            // cleared in both cases.
            this.DatePickerHideKeyboard();
            var minDate = (long)(DateTime.Today.Date - (new DateTime(1970, 1, 1).AddYears(120))).TotalMilliseconds;
            // Subtracting the day before the Unix epoch adds one day: the result is the epoch
            // milliseconds of today plus one day, so today stays selectable and later dates are
            // blocked.
            var maxDate = (long)((DateTime.Now.Date - (new DateTime(1970, 1, 1).AddDays(-1))).TotalMilliseconds);
            if (ev.HasFocus)
            {
                DateTime now = DateTime.Now;
                // The picker opens on today's date; DatePickerDialog months are zero-based, so
                // March (now.Month 3) is passed as 2. A picked date is written as dd/MM/yyyy, and
                // clearing focus lets the next tap raise FocusChange again.
                var datePickDialog = new DatePickerDialog(Context, Resource.Style.DatePickerDialogTheme, (x, e) =>
                {
                    reportBadEmployeeDateEditText.Text = e.Date.ToString("dd/MM/yyyy");
                    reportBadEmployeeDateEditText.ClearFocus();

                }, now.Year, now.Month - 1, now.Day);
                // Cancelling also clears focus; otherwise the field would keep focus and a second
                // tap would not raise FocusChange.
                datePickDialog.CancelEvent += (c, e) => reportBadEmployeeDateEditText.ClearFocus();
                datePickDialog.DatePicker.MinDate = minDate;
                datePickDialog.DatePicker.MaxDate = maxDate;
                datePickDialog.Show();
            }
        }
        private void DatePickerHideKeyboard()
        {
            HideKeyboard();
            // With no input type the field takes no keyboard input, so the date can only come from
            // the picker.
            reportBadEmployeeDateEditText.InputType = InputTypes.Null;
        }
        public void ShowLoading()
        {
            loadingDialog.ShowDialog();
        }

        public void StopLoading()
        {
            loadingDialog.HideDialog();
        }
        
        private void SelectImageDialog()
        {
            // A new upload service is created each time the dialog opens, and the selection
            // callback captures it.
            IFileUploadService fileUploadService = new FileUploadService();

            var selectFromGallery = GetString(Resource.String.select_from_gallery);
            var selectFromCamera = GetString(Resource.String.take_photo);
            var selectImageText = GetString(Resource.String.select_image);
            var selectCancel = GetString(Resource.String.cancel);

            var photoList = new string[] {selectFromGallery, selectFromCamera};

            dialog.SetTitle(selectImageText);

            // The positive button only closes the dialog; its handler does nothing.
            dialog.SetPositiveButton(selectCancel, (c, e) => { });


            // The item index follows photoList: 0 is gallery text and 1 is camera text, so
            // case 0 calls PickImageAsync and case 1 calls TakePhotoAsync.
            dialog.SetItems(photoList, async (o, e) =>
            {
                var option = e.Which;
                switch (option)
                {
                    case 0:
                        // The limit of 1 asks for a single image; the MIME list accepts gif, png
                        // and jpeg.
                        FileUploadResult filesListA = await fileUploadService.PickImageAsync("image/gif;image/png;image/jpeg", 1);
                        SetFiles(filesListA);
                        break;
                    case 1:
                        FileUploadResult filesListB = await fileUploadService.TakePhotoAsync("image/gif;image/png;image/jpeg", 1);
                        SetFiles(filesListB);
                        break;
                }
            });
            dialog.Show();
        }
        private void SetFiles(FileUploadResult filesUploadResult)
        {
            // A null result leaves the preview and evidenceImage unchanged.
            if (filesUploadResult == null) return;

            // A single failed file shows its error message in a toast and keeps any earlier image.
            if (filesUploadResult.FilesUpload.Count == 1 && !filesUploadResult.FilesUpload[0].IsSucess)
            {
                Toast.MakeText(Context, filesUploadResult.FilesUpload[0].MessageErro, ToastLength.Long).Show();
                return;
            }
            
            // Only the first file is used: its bitmap becomes the preview, and its Base64 text is
            // decoded into the bytes attached under the key "file".
            reportBadEmployeeEvidenceImageImageView.SetImageBitmap(filesUploadResult.FilesUpload[0].BitmapFile);

            var bytes = System.Convert.FromBase64String(filesUploadResult.FilesUpload[0].Base64File);
            evidenceImage = new Parametro() { Clave = "file", Valor = bytes };

            string toastText = string.Empty;

            // The toast passes the success count into a format string, for example 1 for one
            // picked image; no toast appears when the count is zero.
            if (filesUploadResult.FileSucessCount > 0)
                toastText = GetString(Resource.String.image_exchanged, filesUploadResult.FileSucessCount);

            if (!string.IsNullOrEmpty(toastText))
                Toast.MakeText(Context, toastText, ToastLength.Long).Show();
        }


        public void NavigateToSslAlert()
        {
            // Reached from the presenter's ShowSslExceptionAlert.
            NavigateToSslException(-1);
        }
    }
}
