/*
 * Collects the new login twice, plus a country prefix from a spinner and an area code in phone
 * mode, and a yes/no choice from two radio buttons. FindViews wires every input to
 * ChangeUsernameNewUsernamePresenter. Each text change, spinner selection and radio change re-runs
 * TextChangeEditText, which sets the finish button last, and the finish tap goes to
 * ClickEnterUsernameNext. SetTextActivity runs last to switch labels, hints, input types and
 * phone-only fields between e-mail and phone mode. NavigateToVerifyUsernameActivity passes the
 * flow, the radio choice and a fixed origin to the confirmation destination.
 */
using System;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.ChangeUsernameNewUsername.IView;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using static Android.Views.View;
using Java.Lang;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Android.Views.InputMethods;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername
{
    public class ChangeUsernameNewUsernameFragment :  BaseFragment, IChangeUsernameNewUsernameView
    {
        private Button btnChangeUsernameFinish;
        private EditText txtChangeUsernameNewUsername;
        private EditText txtChangeUsernameConfirmNewUsername;
        private LinearLayout llBtnBack;
        private TextInputLayout tilChangeNewUsername;
        private TextInputLayout tilChangeConfirmNewUsername;
        private TextView lblNameActivity;
        private TextView lblChangeNewUsername;
        private MaterialSpinner phoneidentificationspinner;
        private TextInputLayout tilCheckInPhoneDDD;
        private EditText txtCheckInPhoneDDD;

        private AndroidX.Navigation.NavController navController;
        /// <summary>
        /// The yes/no pair is kept exclusive by the presenter's ClickCbillYes and ClickCbillNo, and
        /// only the yes state reaches the next screen.
        /// </summary>
        private RadioButton rbtncbillyes;
        private RadioButton rbtncbillno;
        private ChangeUsernameNewUsernamePresenter changeUsernameNewUsernamePresenter;

        public ChangeUsernameNewUsernameFragment() { }

        public override int ProvideLayoutId() => Resource.Layout.fragment_change_username_new_username;



        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            changeUsernameNewUsernamePresenter = new ChangeUsernameNewUsernamePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = AndroidX.Navigation.Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {
            btnChangeUsernameFinish = view.FindViewById<Button>(Resource.Id.btnChangeUsernameFinish);
            txtChangeUsernameNewUsername = view.FindViewById<EditText>(Resource.Id.txtChangeUsernameNewUsername);
            txtChangeUsernameConfirmNewUsername = view.FindViewById<EditText>(Resource.Id.txtChangeUsernameConfirmNewUsername);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            tilChangeNewUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilChangeNewUsername);
            tilChangeConfirmNewUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilChangeConfirmNewUsername);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.tl_nameActivity);
            lblChangeNewUsername = view.FindViewById<TextView>(Resource.Id.lblChangeNewUsername);
            tilCheckInPhoneDDD = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPhoneDDD);
            txtCheckInPhoneDDD = view.FindViewById<EditText>(Resource.Id.txtCheckInPhoneDDD);
            phoneidentificationspinner = view.FindViewById<MaterialSpinner>(Resource.Id.phoneidentificationspinner);

            rbtncbillyes = view.FindViewById<RadioButton>(Resource.Id.rbtncbillyes);
            rbtncbillno = view.FindViewById<RadioButton>(Resource.Id.rbtncbillno);

            // ClickCbillYes sets the button from the radio pair, but TextChangeEditText runs right
            // after and overwrites that state, so the button ends enabled only when the typed
            // login is valid and matches its confirmation.
            rbtncbillyes.CheckedChange += delegate
            {
                changeUsernameNewUsernamePresenter.ClickCbillYes(Activity, rbtncbillyes, rbtncbillno, btnChangeUsernameFinish);

                changeUsernameNewUsernamePresenter.TextChangeEditText(Activity, txtChangeUsernameNewUsername, txtChangeUsernameConfirmNewUsername,
                                                                      btnChangeUsernameFinish, tilChangeNewUsername,
                                                                      tilChangeConfirmNewUsername, phoneidentificationspinner,
                                                                      txtCheckInPhoneDDD, rbtncbillyes, rbtncbillno);
            };

            // Same pair of calls as the yes button; when ClickCbillNo unchecks a checked yes
            // button, that button's CheckedChange can fire and run the same validation again.
            rbtncbillno.CheckedChange += delegate
            {
                changeUsernameNewUsernamePresenter.ClickCbillNo(Activity, rbtncbillyes, rbtncbillno, btnChangeUsernameFinish);

                changeUsernameNewUsernamePresenter.TextChangeEditText(Activity, txtChangeUsernameNewUsername, txtChangeUsernameConfirmNewUsername,
                                                                      btnChangeUsernameFinish, tilChangeNewUsername,
                                                                      tilChangeConfirmNewUsername, phoneidentificationspinner,
                                                                      txtCheckInPhoneDDD, rbtncbillyes, rbtncbillno);
            };

            // The adapter must be in place before any handler runs, because the presenter's prefix
            // and validation logic read the text of the current spinner selection.
            LoadPhoneIdentificationSpinner(phoneidentificationspinner);

            tilChangeConfirmNewUsername.Enabled = true;

            // ClickEnterUsernameNext reads the new-username field, the area code and the spinner,
            // but not the confirmation field; equality with the confirmation is checked only in
            // TextChangeEditText, which gates this button.
            btnChangeUsernameFinish.Click += delegate
            {
                changeUsernameNewUsernamePresenter.ClickEnterUsernameNext(Activity, txtChangeUsernameNewUsername, btnChangeUsernameFinish, phoneidentificationspinner, txtCheckInPhoneDDD, tilChangeNewUsername);
            };

            txtChangeUsernameNewUsername.TextChanged += delegate
            {
                changeUsernameNewUsernamePresenter.TextChangeEditText(Activity, txtChangeUsernameNewUsername, txtChangeUsernameConfirmNewUsername,
                                                                      btnChangeUsernameFinish, tilChangeNewUsername,
                                                                      tilChangeConfirmNewUsername, phoneidentificationspinner,
                                                                      txtCheckInPhoneDDD, rbtncbillyes, rbtncbillno);


 
            };

            txtChangeUsernameConfirmNewUsername.TextChanged += delegate
            {
                changeUsernameNewUsernamePresenter.TextChangeEditText(Activity, txtChangeUsernameNewUsername, txtChangeUsernameConfirmNewUsername,
                                                                      btnChangeUsernameFinish, tilChangeNewUsername,
                                                                      tilChangeConfirmNewUsername, phoneidentificationspinner,
                                                                      txtCheckInPhoneDDD, rbtncbillyes, rbtncbillno);
            };
                                                                 

            // phonePrefixChanged shows or hides the area-code field first, and validation then
            // runs against the new selection, because the phone check takes the selected spinner
            // text.
            phoneidentificationspinner.ItemSelected += delegate
            {
                changeUsernameNewUsernamePresenter.phonePrefixChanged(
                                        Activity, phoneidentificationspinner, txtChangeUsernameNewUsername,
                                        txtChangeUsernameConfirmNewUsername, txtCheckInPhoneDDD,
                                        tilCheckInPhoneDDD);

                changeUsernameNewUsernamePresenter.TextChangeEditText(Activity, txtChangeUsernameNewUsername, txtChangeUsernameConfirmNewUsername,
                                                                      btnChangeUsernameFinish, tilChangeNewUsername,
                                                                      tilChangeConfirmNewUsername, phoneidentificationspinner,
                                                                      txtCheckInPhoneDDD, rbtncbillyes, rbtncbillno);
            }; 
            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += delegate
            {
                // Looks the controller up from the back button itself, so this tap does not depend
                // on the navController field.
                AndroidX.Navigation.Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            lblNameActivity.Text = Context.GetString(Resource.String.mudar_nome_usuario);


            // Runs after all handlers are attached; it sets the input type of both text fields and
            // the visibility of the phone-only fields from DataManager.resetUsername.
            changeUsernameNewUsernamePresenter.SetTextActivity(Activity,lblChangeNewUsername,
                                                                       tilChangeNewUsername,
                                                                       tilChangeConfirmNewUsername,
                                                                       txtChangeUsernameNewUsername,
                                                                       txtChangeUsernameConfirmNewUsername,
                                                                       phoneidentificationspinner,
                                                                       tilCheckInPhoneDDD,
                                                                       txtCheckInPhoneDDD);
        }

        /// <summary>
        /// Binds the PhoneIdentification_array resource to the spinner with the platform's simple
        /// item layouts, removes its padding and preselects index 1, so the array needs at least
        /// two entries.
        /// </summary>
        private void LoadPhoneIdentificationSpinner(MaterialSpinner Spinner)
        {
            var adapter = ArrayAdapter.CreateFromResource(
                    Activity, Resource.Array.PhoneIdentification_array, Android.Resource.Layout.SimpleSpinnerItem);

            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(1);


        }


        /// <summary>
        /// Acts only on the Done action: it hides the keyboard for the new-username field, drops
        /// that field's focus and returns true to mark the event consumed. Any other action returns
        /// false and gets default handling.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            bool handled = false;

            if (actionId == ImeAction.Done)
            {
                TransverseUtilitiesAndroid.Intance.HideKeyboard(Activity, txtChangeUsernameNewUsername);
                txtChangeUsernameNewUsername.ClearFocus();
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// isCbill is true only when the yes radio is checked; with no or neither selected it stays
        /// false. FLOW, isCbill and ORIGIN are plain string keys the destination must read by the
        /// same names, and ORIGIN is always FROM_CHANGE_USERNAME here.
        /// </summary>
        public void NavigateToVerifyUsernameActivity(string param)
        {
            bool isCbill = false;

            if (rbtncbillyes.Checked)
            {
                isCbill = true;
            }

            Bundle bundle = new Bundle();
            bundle.PutString("FLOW", param);
            bundle.PutBoolean("isCbill", isCbill);
            bundle.PutString("ORIGIN", "FROM_CHANGE_USERNAME");
            navController.Navigate(Resource.Id.changeUsernameConfirmFragment,bundle, ToLoadPage());
        }

        public void NavigateToSslAlert()
        {
            // Sends the presenter's SSL callback to the base fragment's NavigateToSslException.
            NavigateToSslException();
        }
    }
}
