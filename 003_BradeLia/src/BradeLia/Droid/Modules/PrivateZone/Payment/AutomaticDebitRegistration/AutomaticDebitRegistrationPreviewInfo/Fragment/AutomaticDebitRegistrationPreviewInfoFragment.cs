/*
 * Shows the information screen that comes before automatic debit registration. A benefits line
 * ends in a tappable " + " or " - " icon that shows or hides the expandable box's parent layout
 * and rebuilds the texts. A checkbox stores a preference, and a button opens the registration
 * form. When the screen is opened with the info ORIGIN, the checkbox and button are hidden so only
 * the text remains.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using System;
using Xamarin.Essentials;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;
using TextUtils = BradeLia.Droid.Modules.Utils.TextUtils;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment
{
    public class AutomaticDebitRegistrationPreviewInfoFragment : BaseFragment
    {
        CustomToolbar customToolbar;
        CheckBox automaticDebitInfoCheckBox;
        TextView automaticDebitRegistrationInfoBoxExpandableTextView;
        TextView automaticDebitRegistrationInfoImportantTextView;
        TextView automaticDebitRegistrationInfoBenefitsTextView;
        AppCompatButton automaticDebitRegistrationInfoAppCompatButton;
        /// <summary>
        /// Resolved from Context on every access, so it is only valid while the fragment is
        /// attached.
        /// </summary>
        Color PrimaryColor => new Color(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.colorPrimary));
        Bundle bundle;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_automatic_debit_preview_info;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            automaticDebitInfoCheckBox = view.FindViewById<CheckBox>(Resource.Id.automaticDebitInfoCheckBox);
            automaticDebitRegistrationInfoBenefitsTextView = view.FindViewById<TextView>(Resource.Id.automaticDebitRegistrationInfoBenefitsTextView);
            automaticDebitRegistrationInfoBoxExpandableTextView = view.FindViewById<TextView>(Resource.Id.automaticDebitRegistrationInfoBoxExpandableTextView);
            automaticDebitRegistrationInfoImportantTextView = view.FindViewById<TextView>(Resource.Id.automaticDebitRegistrationInfoImportantTextView);
            automaticDebitRegistrationInfoAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.automaticDebitRegistrationInfoAppCompatButton);
            // Reused for every navigation from this screen to carry the ORIGIN extra.
            bundle = new Bundle();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            SetTitle();
            // Hides the checkbox and button for the info origin; their click handlers stay
            // attached but cannot be reached while the views are gone.
            GetExtra();
            LoadTextPreviewInfo();
        }

        void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.automatic_debit_registration_title_toolbar));
        }

        void LoadTextPreviewInfo()
        {
            LoadBenefitsText();
            LoadBoxExpandableText();
        }

        void LoadBenefitsText()
        {
            var parentView = automaticDebitRegistrationInfoBoxExpandableTextView.Parent as LinearLayout;
            // The icon follows the box's current state: " + " while its parent layout is hidden, "
            // - " while it is shown.
            var icon = parentView.Visibility == ViewStates.Gone ? " + " : " - ";
            // The icon is appended after a space, so it always forms the last three characters
            // that HandleSpannableString styles.
            var text = $"{TextUtils.HtmlText(GetString(Resource.String.automatic_debit_info_benefits_text))} {icon}";
            var spannableString = HandleSpannableString(text, PrimaryColor);
            automaticDebitRegistrationInfoBenefitsTextView.TextFormatted = spannableString;
            // LinkMovementMethod routes taps to the ClickableSpan; without it the icon would not
            // react.
            automaticDebitRegistrationInfoBenefitsTextView.MovementMethod = new LinkMovementMethod();
        }

        void LoadBoxExpandableText()
        {
            automaticDebitRegistrationInfoImportantTextView.SetLinkTextColor(PrimaryColor);
            automaticDebitRegistrationInfoBoxExpandableTextView.MovementMethod = new LinkMovementMethod();
            automaticDebitRegistrationInfoImportantTextView.MovementMethod = new LinkMovementMethod();

            automaticDebitRegistrationInfoBoxExpandableTextView.TextFormatted = TextUtils.HtmlText(GetString(Resource.String.automatic_debit_info_boxexpandable_text));
            automaticDebitRegistrationInfoImportantTextView.TextFormatted = TextUtils.HtmlText(GetString(Resource.String.automatic_debit_info_text_important));
            // This runs again on every toggle, so the important text is hidden again each time the
            // box opens or closes.
            automaticDebitRegistrationInfoImportantTextView.Visibility = ViewStates.Gone;
        }


        SpannableString HandleSpannableString(string text, Color colorPrimary)
        {
            var spannableString = new SpannableString(text);
            var myClickableSpan = new MyClickableSpan();
            myClickableSpan.Click += c => IconBoxExpandableClick();
            // All four spans cover Length-3 to Length, which is the three icon characters; for a
            // 40-character text that is 37 to 40. Exclusive-exclusive flags keep the spans from
            // growing when text is inserted at either edge.
            spannableString.SetSpan(myClickableSpan, text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new RelativeSizeSpan(1.3f), text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new StyleSpan(TypefaceStyle.Bold), text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            spannableString.SetSpan(new ForegroundColorSpan(colorPrimary), text.Length - 3, text.Length, SpanTypes.ExclusiveExclusive);
            return spannableString;
        }

        void SetFieldsEvents()
        {
            // Writes the checkbox state under AUTOMATIC_DEBIT_SHOW_INFO on each click, so
            // unticking it stores false again.
            automaticDebitInfoCheckBox.Click += (c, e) => Preferences.Set("AUTOMATIC_DEBIT_SHOW_INFO", automaticDebitInfoCheckBox.Checked);
            automaticDebitRegistrationInfoAppCompatButton.Click += (c, e) => NavigateToAutomaticDebitRegistration();
        }

        void GetExtra()
        {
            var paramOrigin = Arguments?.GetString("ORIGIN");
            // Any other ORIGIN, or a missing one, keeps the checkbox and button visible.
            if (paramOrigin == "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO")
            {
                automaticDebitInfoCheckBox.Visibility = automaticDebitRegistrationInfoAppCompatButton.Visibility = ViewStates.Gone;
            }
        }

        void IconBoxExpandableClick()
        {
            var parentView = automaticDebitRegistrationInfoBoxExpandableTextView.Parent as LinearLayout;
            // Flips the parent layout's visibility and then rebuilds both texts, so the icon
            // switches between + and -. Each rebuild creates a fresh span with its own handler.
            parentView.Visibility = parentView.Visibility == ViewStates.Gone ? ViewStates.Visible : ViewStates.Gone;
            LoadTextPreviewInfo();
        }

        /// <summary>
        /// Pops back to and including this screen, so Back from the registration form skips it.
        /// </summary>
        void NavigateToAutomaticDebitRegistration()
        {
            Preferences.Set("isAutomaticDebitRegistration", true);
            // Because the bundle is shared, repeated taps overwrite the same ORIGIN key rather
            // than adding new entries.
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION");
            Navigate(Resource.Id.action_automaticDebitRegistrationPreviewInfoFragment_to_automaticDebitRegistrationNewFragment)
                .SetAnimation(AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .SetPopUpTo(Resource.Id.automaticDebitRegistrationPreviewInfoFragment, true)
                .Execute();
        }
    }

    //CLASS: MyClickableSpan
    public class MyClickableSpan : ClickableSpan
    {
        /// <summary>
        /// A single Action field; the += in HandleSpannableString adds the toggle to it, and
        /// OnClick does nothing while it is null.
        /// </summary>
        public Action<View> Click;
        public override void OnClick(View widget) => Click?.Invoke(widget);
        /// <summary>
        /// Overrides without calling base, so neither the default link color nor the underline is
        /// applied; the ForegroundColorSpan supplies the color.
        /// </summary>
        public override void UpdateDrawState(TextPaint ds) => ds.UnderlineText = false;
    }
}
