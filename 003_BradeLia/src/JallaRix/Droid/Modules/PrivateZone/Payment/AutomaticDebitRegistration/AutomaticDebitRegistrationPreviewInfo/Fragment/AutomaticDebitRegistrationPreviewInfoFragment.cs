/*
 * Shows an information screen about automatic debit. It has a benefits line, a collapsible
 * section, a checkbox and a button that continues to the registration preview. OnViewCreated wires
 * the events and sets the title. GetExtra hides the checkbox and button when the screen is opened
 * from the registration form, and then both texts are built. The benefits line ends with a
 * clickable " + " or " - " marker. Tapping it flips the visibility of the collapsible section's
 * parent layout and rebuilds both texts, so the marker always matches the new state. The checkbox
 * state is written to Preferences on every click.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment
{
    public class AutomaticDebitRegistrationPreviewInfoFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private CheckBox automaticDebitInfoCheckBox;
        private TextView automaticDebitRegistrationInfoBoxExpandableTextView;
        private TextView automaticDebitRegistrationInfoImportantTextView;
        private TextView automaticDebitRegistrationInfoBenefitsTextView;
        private AppCompatButton automaticDebitRegistrationInfoAppCompatButton;
        /// <summary>
        /// Created in FindViews and filled only when the button navigates onward, carrying the
        /// ORIGIN extra.
        /// </summary>
        private Android.OS.Bundle bundle;

        public override int ProvideLayoutId() => Resource.Layout.fragment_automatic_debit_registration_preview_info;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.automaticDebitRegistrationToolbar);
            automaticDebitInfoCheckBox = view.FindViewById<CheckBox>(Resource.Id.automaticDebitInfoCheckBox);
            automaticDebitRegistrationInfoBenefitsTextView = view.FindViewById<TextView>(Resource.Id.automaticDebitRegistrationInfoBenefitsTextView);
            automaticDebitRegistrationInfoBoxExpandableTextView = view.FindViewById<TextView>(Resource.Id.automaticDebitRegistrationInfoBoxExpandableTextView);
            automaticDebitRegistrationInfoImportantTextView = view.FindViewById<TextView>(Resource.Id.automaticDebitRegistrationInfoImportantTextView);
            automaticDebitRegistrationInfoAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.automaticDebitRegistrationInfoAppCompatButton);
            bundle = new Android.OS.Bundle();
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            SetTitle();
            GetExtra();
            LoadTextPreviewInfo();
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.automatic_debit_registration));
        }

        /// <summary>
        /// Resolved from resources through Context on every read, so it needs the fragment to be
        /// attached.
        /// </summary>
        private Android.Graphics.Color PrimaryColor => new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.colorPrimary));

        private void LoadTextPreviewInfo()
        {
            LoadBenefitsText();
            LoadBoxExpandableText();
        }

        private void LoadBenefitsText()
        {
            // The marker is " + " while the section's parent is Gone and " - " while it is shown.
            // It is always three characters, matching the length-3 span set in
            // HandleSpannableString.
            var imgName = (automaticDebitRegistrationInfoBoxExpandableTextView.Parent as LinearLayout).Visibility == ViewStates.Gone ? " + " : " - ";
            var text = string.Format("{0} {1}", JallaRix.Droid.Modules.Utils.TextUtils.HtmlText(GetString(Resource.String.automatic_debit_registration_info_box_benefits_text)), imgName);
            var spannable = HandleSpannableString(text, this.PrimaryColor);
            automaticDebitRegistrationInfoBenefitsTextView.TextFormatted = spannable;
            // Without LinkMovementMethod the TextView would not route taps to the ClickableSpan on
            // the marker.
            automaticDebitRegistrationInfoBenefitsTextView.MovementMethod = new LinkMovementMethod();
        }

        private void LoadBoxExpandableText()
        {
            automaticDebitRegistrationInfoImportantTextView.SetLinkTextColor(this.PrimaryColor);
            automaticDebitRegistrationInfoBoxExpandableTextView.MovementMethod = new LinkMovementMethod();
            automaticDebitRegistrationInfoImportantTextView.MovementMethod = new LinkMovementMethod();
            automaticDebitRegistrationInfoBoxExpandableTextView.TextFormatted = JallaRix.Droid.Modules.Utils.TextUtils.HtmlText(GetString(Resource.String.automatic_debit_registration_info_box_expandable_text_first_time));
            automaticDebitRegistrationInfoImportantTextView.TextFormatted = JallaRix.Droid.Modules.Utils.TextUtils.HtmlText(GetString(Resource.String.automatic_debit_registration_info_box_expandable_text_last_time));
            // The important text is hidden on every call, including each rebuild after a marker
            // tap.
            automaticDebitRegistrationInfoImportantTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Styles and makes clickable only the last three characters, which is the marker. For text
        /// of length 20 the spans cover indexes 17 to 20. ExclusiveExclusive keeps text inserted at
        /// either edge outside the spans.
        /// </summary>
        private SpannableString HandleSpannableString(string text, Android.Graphics.Color colorPrimary)
        {
            SpannableString spanText = new SpannableString(text);
            MyClickableSpan myClickableSpan;
            myClickableSpan = new MyClickableSpan();
            // Each rebuild creates a new span and a new handler. A tap toggles the section through
            // IconBoxExpandableClick.
            myClickableSpan.Click += (c) => IconBoxExpandableClick();
            spanText.SetSpan(myClickableSpan, text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            // The marker is drawn 1.3 times larger, bold and in the primary color, so it reads as
            // an icon.
            spanText.SetSpan(new RelativeSizeSpan(1.3f), text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            spanText.SetSpan(new StyleSpan(TypefaceStyle.Bold), text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            spanText.SetSpan(new ForegroundColorSpan(colorPrimary), text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            return spanText;
        }

        private void SetFieldsEvents()
        {
            // The checked state is stored under this key on each click, not only when the screen
            // is left.
            automaticDebitInfoCheckBox.Click += (c, e) => Preferences.Set("AUTOMATIC_DEBIT_SHOW_INFO", automaticDebitInfoCheckBox.Checked);
            automaticDebitRegistrationInfoAppCompatButton.Click += (c, e) => NavigateToAutomaticDebitRegistration();
        }

        private void GetExtra()
        {
            // When Arguments is null the ?. yields null and the comparison is false, so the
            // checkbox and button stay visible. This ORIGIN value is the one written by the
            // registration form's info link.
            if(Arguments?.GetString("ORIGIN") == "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO")
            {
                automaticDebitInfoCheckBox.Visibility = automaticDebitRegistrationInfoAppCompatButton.Visibility = ViewStates.Gone;
            }
        }

        private void IconBoxExpandableClick()
        {
            // The visibility toggled belongs to the parent LinearLayout, not to the text view
            // itself. The cast needs that parent to be a LinearLayout.
            View view = (View)((LinearLayout)automaticDebitRegistrationInfoBoxExpandableTextView.Parent);
            view.Visibility = (view.Visibility == ViewStates.Gone ? ViewStates.Visible : ViewStates.Gone);
            // Rebuilding flips the marker to match the new visibility.
            LoadTextPreviewInfo();
        }

        private void NavigateToAutomaticDebitRegistration()
        {
            // The flag is stored before navigation so it is already set when the next screen
            // opens.
            Xamarin.Essentials.Preferences.Set("isAutomaticDebitRegistration", true);
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION");
            // The bundle carries the ORIGIN value set just above. This screen's own destination id
            // is passed to SetPopUpTo with true.
            Navigate(Resource.Id.action_private_automaticDebitRegistrationPreview)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .SetPopUpTo(Resource.Id.nav_private_automatic_debit_preview_info, true)
                .Execute();
        }
    }

    /// <summary>
    /// Forwards a tap on a text range to the Click delegate. When no handler is attached, the tap
    /// does nothing.
    /// </summary>
    public class MyClickableSpan : ClickableSpan
    {
        /// <summary>
        /// A single public delegate field, so assigning it with = would replace any handlers
        /// already added with +=.
        /// </summary>
        public Action<View> Click;

        public override void OnClick(View widget)
        {
            if(Click != null)
            {
                this.Click(widget);
            }
        }

        /// <summary>
        /// The base method is not called, so the default link color and underline are not applied.
        /// The color comes from the ForegroundColorSpan added in HandleSpannableString.
        /// </summary>
        public override void UpdateDrawState(TextPaint ds)
        {
            ds.UnderlineText = false;
        }
    }
}
