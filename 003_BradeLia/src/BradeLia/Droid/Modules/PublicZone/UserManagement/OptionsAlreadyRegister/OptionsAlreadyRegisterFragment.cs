/*
 * Fragment that offers four radio options to a user who is already registered: log in, recover the
 * user name, go back, or recover the password. Confirm runs the action of the first checked
 * option, and CheckedChange handlers keep the confirm button enabled only while some option is
 * checked. When the fragment is opened with ORIGIN "REGISTER_STEP4", the EMAIL argument picks the
 * title and first option text, option 2 is hidden and option 4 is shown. RadioSetTexts then
 * restyles each option into a larger black title line and a grey subtitle line. It reads the texts
 * as they stand at that moment, which is why it runs last in FindViews.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using Common.Values;
using BradeLia.Droid.App.OptionsAlreadyRegister;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.OptionsAlreadyRegister.IView;
using BradeLia.Droid.Modules.Utils;
using System;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.OptionsAlreadyRegister
{
    public class OptionsAlreadyRegisterFragment : BaseFragment, IOptionsAlreadyRegisterView
    {
        LinearLayout llBtnBack;
        TextView lblNameActivity;
        TextView titleText;
        private RadioButton rbOption1, rbOption2, rbOption3, rbOption4;
        private RadioGroup radioGroup;
        private Button buttonConfirm;
        private string header;
        private OptionsAlreadyRegisterPresenter optionsAlreadyRegisterPresenter;
        private NavController navController;
        long mLastClickTime = 0;

        public OptionsAlreadyRegisterFragment() { }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_options_already_register;
        }

        public override void FindViews(View view)
        {
            // Any exception from the view lookups, the arguments or RadioSetTexts is swallowed.
            // Setup stops at the failing step and the fragment still shows.
            try
            {
                llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutBackbtn);
                lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
                rbOption1 = view.FindViewById<RadioButton>(Resource.Id.rbHaveAnUSER);
                rbOption2 = view.FindViewById<RadioButton>(Resource.Id.rbForgotPassword);
                rbOption3 = view.FindViewById<RadioButton>(Resource.Id.rbNoHave);
                rbOption4 = view.FindViewById<RadioButton>(Resource.Id.rbHaveAnUSERPasswordChage);
                radioGroup = view.FindViewById<RadioGroup>(Resource.Id.radioGroup);
                buttonConfirm = view.FindViewById<Button>(Resource.Id.buttonConfirm);
                titleText = view.FindViewById<TextView>(Resource.Id.titleText);
                lblNameActivity.Text = Resources.GetString(Resource.String.OptionsAlreadyRegister_NameActivity);
                llBtnBack.Visibility = ViewStates.Visible;
                // Back pops the back stack of the NavController found from the back button's view.
                llBtnBack.Click += (c, e) => { Navigation.FindNavController(llBtnBack).PopBackStack(); };
                // Options are tested in order 1 to 4, and the first checked one wins. With none
                // checked, a click does nothing.
                buttonConfirm.Click += (c, e) =>
                {
                    if (rbOption1.Checked)
                    {
                        NavigateToLoginUser();
                    }
                    else if (rbOption2.Checked)
                    {
                        NavigateToRecoverUser();
                    }
                    else if (rbOption3.Checked)
                    {
                        // Option 3 behaves the same as the back button.
                        Navigation.FindNavController(llBtnBack).PopBackStack();
                    }
                    else if (rbOption4.Checked)
                    {
                        NavigateToRecoverPassword();
                    }
                };
                rbOption1.CheckedChange += OnRadioButtonCheckedChanged;
                rbOption2.CheckedChange += OnRadioButtonCheckedChanged;
                rbOption3.CheckedChange += OnRadioButtonCheckedChanged;
                rbOption4.CheckedChange += OnRadioButtonCheckedChanged;
                // The IsNullOrEmpty guard keeps Equals from running on a null ORIGIN, but
                // Arguments itself must be non-null. When ORIGIN matches and EMAIL is missing,
                // Equals throws, the catch swallows it, and RadioSetTexts is skipped.
                if (!string.IsNullOrEmpty(Arguments.GetString("ORIGIN")) && Arguments.GetString("ORIGIN").Equals("REGISTER_STEP4"))
                {
                    if (Arguments.GetString("EMAIL").Equals("True"))
                    {
                        titleText.Text = global::Common.Values.ConstantsTextBR_RIO.options_already_register_title_email;
                        rbOption1.Text = global::Common.Values.ConstantsTextBR_RIO.options_already_register_option5;
                    }
                    else
                    {
                        titleText.Text = global::Common.Values.ConstantsTextBR_RIO.options_already_register_title_phone;
                        rbOption1.Text = global::Common.Values.ConstantsTextBR_RIO.options_already_register_option6;
                    }
                    // In this flow only options 1, 3 and 4 are visible. Otherwise option 4's
                    // visibility comes from the layout.
                    rbOption2.Visibility = ViewStates.Gone;
                    rbOption4.Visibility = ViewStates.Visible;
                }
                // Runs after the REGISTER_STEP4 text replacement so that the new option 1 text is
                // the one styled. Option 2 is still processed when hidden, so its text also needs
                // its "\n".
                RadioSetTexts();
            }
            catch (Exception) { }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter receives this fragment as its view.
            optionsAlreadyRegisterPresenter = new OptionsAlreadyRegisterPresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = Navigation.FindNavController(view);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        /// <summary>
        /// Each option's text must have exactly one "\n" splitting a title from a subtitle. With no
        /// "\n", part [1] throws; any text after a second "\n" is dropped.
        /// </summary>
        private void RadioSetTexts()
        {
            string option1 = rbOption1.Text;
            // Grey used for the subtitle line of each option.
            Color titleFontColor = Color.ParseColor("#b8bbbf");

            string[] option1Parts = option1.Split("\n");
            // Each part gets a leading "\n", so the shown text begins with a blank line and keeps
            // the title and subtitle on separate lines. For "Login\nUse your user" the parts
            // become "\nLogin" (6 chars) and "\nUse your user" (14 chars). The title spans [0,6)
            // and the subtitle [6,20).
            option1Parts[0] = "\n" + option1Parts[0];
            option1Parts[1] = "\n" + option1Parts[1];
            SpannableString spannable_string1 = new SpannableString(option1Parts[0] + option1Parts[1]);
            // The title is black and 1.2 times larger, the subtitle is grey, and the whole string
            // is bold. ExclusiveExclusive keeps text inserted at a span's edges outside that span.
            spannable_string1.SetSpan(new ForegroundColorSpan(Color.Black), 0, option1Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string1.SetSpan(new ForegroundColorSpan(titleFontColor), option1Parts[0].Length, option1Parts[0].Length + option1Parts[1].Length, SpanTypes.ExclusiveExclusive);
            spannable_string1.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, option1Parts[0].Length + option1Parts[1].Length, SpanTypes.ExclusiveExclusive);
            spannable_string1.SetSpan(new RelativeSizeSpan(1.2f), 0, option1Parts[0].Length, SpanTypes.ExclusiveExclusive);
            rbOption1.TextFormatted = spannable_string1;

            // Option 2 gets the same styling. Its spans are set in a different order but cover the
            // same ranges.
            string option2 = rbOption2.Text;
            string[] option2Parts = option2.Split("\n");
            option2Parts[0] = "\n" + option2Parts[0];
            option2Parts[1] = "\n" + option2Parts[1];
            SpannableString spannable_string2 = new SpannableString(option2Parts[0] + option2Parts[1]);
            spannable_string2.SetSpan(new ForegroundColorSpan(Color.Black), 0, option2Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string2.SetSpan(new RelativeSizeSpan(1.2f), 0, option2Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string2.SetSpan(new ForegroundColorSpan(titleFontColor), option2Parts[0].Length, option2Parts[0].Length + option2Parts[1].Length, SpanTypes.ExclusiveExclusive);
            spannable_string2.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, option2Parts[0].Length + option2Parts[1].Length, SpanTypes.ExclusiveExclusive);
            rbOption2.TextFormatted = spannable_string2;

            // Option 3 is styled the same way as options 1 and 2.
            string option3 = rbOption3.Text;
            string[] option3Parts = option3.Split("\n");
            option3Parts[0] = "\n" + option3Parts[0];
            option3Parts[1] = "\n" + option3Parts[1];
            SpannableString spannable_string3 = new SpannableString(option3Parts[0] + option3Parts[1]);
            spannable_string3.SetSpan(new ForegroundColorSpan(Color.Black), 0, option3Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string3.SetSpan(new RelativeSizeSpan(1.2f), 0, option3Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string3.SetSpan(new ForegroundColorSpan(titleFontColor), option3Parts[0].Length, option3Parts[0].Length + option3Parts[1].Length, SpanTypes.ExclusiveExclusive);
            spannable_string3.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, option3Parts[0].Length + option3Parts[1].Length, SpanTypes.ExclusiveExclusive);
            rbOption3.TextFormatted = spannable_string3;

            // Option 4 is styled the same way. It is processed whether or not it is visible.
            string option4 = rbOption4.Text;
            string[] option4Parts = option4.Split("\n");
            option4Parts[0] = "\n" + option4Parts[0];
            option4Parts[1] = "\n" + option4Parts[1];
            SpannableString spannable_string4 = new SpannableString(option4Parts[0] + option4Parts[1]);
            spannable_string4.SetSpan(new ForegroundColorSpan(Color.Black), 0, option4Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string4.SetSpan(new RelativeSizeSpan(1.2f), 0, option4Parts[0].Length, SpanTypes.ExclusiveExclusive);
            spannable_string4.SetSpan(new ForegroundColorSpan(titleFontColor), option4Parts[0].Length, option4Parts[0].Length + option4Parts[1].Length, SpanTypes.ExclusiveExclusive);
            spannable_string4.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, option4Parts[0].Length + option4Parts[1].Length, SpanTypes.ExclusiveExclusive);
            rbOption4.TextFormatted = spannable_string4;
        }

        private void OnRadioButtonCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // This handler is recomputed on both checking and unchecking, so the button reflects
            // the current state of all four options.
            buttonConfirm.Enabled = rbOption1.Checked || rbOption2.Checked || rbOption3.Checked || rbOption4.Checked;
        }

        /// <summary>
        /// Each helper uses the base Navigate builder with the TO_LOAD_PAGE animation and runs it
        /// with Execute.
        /// </summary>
        private void NavigateToLoginUser()
        {
            Navigate(Resource.Id.loginFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        private void NavigateToRecoverUser()
        {
            Navigate(Resource.Id.forgotUsernameFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        private void NavigateToRecoverPassword()
        {
            Navigate(Resource.Id.passwordRecoveryFragmentSend).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }
    }
}
