/*
 * Runs the first screen of the bad-practice report flow: a dropdown of three report kinds and a
 * Next button that opens the matching report screen. OnViewCreated wires the events, the title and
 * the list, then reads the ORIGIN argument. Picking an item enables the button. Clicking it
 * chooses a destination by the selected text and passes the origin tag on in a shared bundle, so
 * later screens can tell the public flow from the private one.
 */
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Navigation.Fragment;
using static Android.Widget.AdapterView;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeOptions.Fragment
{
    public class ReportBadPraticeOptionsFragment : BaseFragment
    {
        private ArrayAdapter adapter;
        private CustomToolbar customToolbar;
        private AutoCompleteTextView reportInfoAutoCompleteTextView;
        private AppCompatButton reportOptionsNextAppCompatButton;

        /// <summary>
        /// Holds one of two origin tags, set by GetExtras. It is empty until OnViewCreated has run
        /// GetExtras.
        /// </summary>
        private string navConst = string.Empty;
        /// <summary>
        /// A single bundle is reused by every route, and each route writes only the ORIGIN key, so
        /// the previous value is overwritten.
        /// </summary>
        private Bundle bundle;
        private bool isPublic;

        public override int ProvideLayoutId() => Resource.Layout.report_bad_praticeOptions_fragment;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar);

            reportInfoAutoCompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.report_informations_await_text_view);
            reportOptionsNextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.report_options_next_app_compat_button);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            bundle = new Bundle();

            SetNavController(view);
            ShowBottomNav(false);
            SetEvents();
            SetTitle();
            SetListDropDown();
            // Reading the arguments last is enough here because navConst is only used when the
            // Next button is clicked.
            GetExtras();


        }

        private void SetEvents()
        {
            // The button is re-checked only when an item is picked from the list, not when text is
            // typed.
            reportInfoAutoCompleteTextView.ItemClick += (c, e) => ButtonStatus();
            reportOptionsNextAppCompatButton.Click += (c, e) => NavigateTo();
        }

        private void GetExtras()
        {
            var strOrigin = Arguments?.GetString("ORIGIN");

            // Any origin other than the public tag, including no arguments at all, falls into the
            // private branch. For example, a null ORIGIN gives isPublic false and navConst
            // PRIVATE_REPORT_BAD_PRATICE.
            isPublic = strOrigin == "PUBLIC_REPORT_BAD_PRATICE";
            navConst = isPublic ? "PUBLIC_REPORT_BAD_PRATICE"
               : "PRIVATE_REPORT_BAD_PRATICE";
        }

        private void NavigateTo()
        {
            // Routing compares the visible text with the same labels SetListDropDown puts in the
            // list. If a label is changed on one side only, a click just clears the field.
            string valueReportOption = reportInfoAutoCompleteTextView?.Text ?? string.Empty;

            switch (valueReportOption)
            {
                case "Denúncia de fraude":
                    NavigateToReportFraud();
                    break;
                case "Lâmpada Acesa":
                    NavigateFromSupplyToReportLampOn();
                    break;
                case "Denúncia de Funcionário":
                    NavigateToReportBadEmployee();
                    break;
            }

            // The field is cleared after every click, including one whose text matched no case, so
            // the screen shows an empty choice when the user returns.
            reportInfoAutoCompleteTextView.Text = string.Empty;
        }

        public void SetListDropDown()
        {
            var items = new string[]
            {
                "Denúncia de fraude",
                "Lâmpada Acesa",
                "Denúncia de Funcionário"
            };

            // The list is fixed in code. The custom layout draws the closed field and the platform
            // spinner row draws each dropdown entry.
            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.custom_dropdown_item, items);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            reportInfoAutoCompleteTextView.Adapter = adapter;

        }

        private void SetTitle() => customToolbar.SetTitle(Resources.GetString(Resource.String.report_bad_practice_options_message_info));

        public string GetValueDropDown() => reportInfoAutoCompleteTextView.Text;

        private void NavigateFromSupplyToReportLampOn()
        {
            bundle.PutString("ORIGIN", navConst);
            Navigate(Resource.Id.reportLampOnFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToReportFraud()
        {
            bundle.PutString("ORIGIN", navConst);
            Navigate(Resource.Id.reportFraudFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle).Execute();
        }

        private void NavigateToReportBadEmployee()
        {
            bundle.PutString("ORIGIN", navConst);
            // Unlike the other two routes, this one uses the TO_LOAD_PAGE animation.
            Navigate(Resource.Id.employeeReportFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Empty text disables the button, and any non-empty text enables it.
        /// </summary>
        public void ButtonStatus() => reportOptionsNextAppCompatButton.Enabled = !string.IsNullOrEmpty(GetValueDropDown());
    }
}
