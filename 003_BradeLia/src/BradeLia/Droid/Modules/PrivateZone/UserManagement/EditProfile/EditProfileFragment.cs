/*
 * Shows the signed-in user's profile as read-only fields and routes the screen's taps. The
 * presenter is built in OnCreate and fills and locks the fields from the stored account. The nav
 * controller found in OnViewCreated is used by the click handlers to go back or to open the
 * change-username and add-document screens. Deleting the login goes through a confirmation dialog
 * and then the presenter's DeleteAccount. The presenter calls back through the view interface:
 * ValidateDeleteUser while loading, NavigateToLogin after a successful deletion and
 * NavigateToSslAlert from its SSL alert hook.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using AndroidX.Navigation.Fragment;
using Common_Android.CrossSectionalComponents.CrossComponents;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using Java.Lang;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile.IView;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername;
using Fr.Ganfra.MaterialSpinner;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.AddDocument;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile
{
    public class EditProfileFragment : BaseFragment, IEditProfileView, TextView.IOnEditorActionListener
    {
        private Button btnSaveEdit;
        private EditText txtEditFirstName;
        private EditText txtEditFirstSurname;
        private EditText txtEditDni;
        private EditText txtEditEmail;
        private EditText txtEditPhone;
        private LinearLayout llBtnBack;
        private LinearLayout llBtnDelete;
        private TextView lblNameActivity;
        private TextView txtEditUsername;
        private TextView txtDeleteUser;
        private MaterialSpinner spinnerEditDocument;

        /// <summary>
        /// FindViews calls LoadDataProfile on this, so it has to be created in OnCreate before the
        /// views are bound.
        /// </summary>
        private EditProfilePresenter editProfilePresenter;
        /// <summary>
        /// Set in OnViewCreated; the handlers wired in FindViews read it only when tapped.
        /// </summary>
        private NavController navController;

        public EditProfileFragment() {        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_edit_profile;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            editProfilePresenter = new EditProfilePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = Navigation.FindNavController(view);
        }

        public override void FindViews(View view)
        {
            // FindViewById
            btnSaveEdit = view.FindViewById<Button>(Resource.Id.btnSaveEdit);
            txtEditFirstName = view.FindViewById<EditText>(Resource.Id.txtEditFirstName);
            txtEditDni = view.FindViewById<EditText>(Resource.Id.txtEditDni);
            txtEditEmail = view.FindViewById<EditText>(Resource.Id.txtEditEmail);
            txtEditPhone = view.FindViewById<EditText>(Resource.Id.txtEditPhone);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            txtEditUsername = view.FindViewById<TextView>(Resource.Id.txtEditUsername);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            spinnerEditDocument = view.FindViewById<MaterialSpinner>(Resource.Id.spinnerEditDocument);
            txtDeleteUser = view.FindViewById<TextView>(Resource.Id.txtDeleteUser);
            //Others
            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += delegate
            {
                navController.PopBackStack();
            };
            txtDeleteUser.Click += delegate
            {
                DeleteAccount();
            };
            txtEditUsername.Click += delegate
            {
                NavigateToChangeUsername();
            };
            // The save button opens the add-document screen; nothing is saved here, and the
            // presenter locks every field anyway.
            btnSaveEdit.Click += delegate
            {
                NavigateToAddDocument();
            };
            lblNameActivity.Text = "Dados de login";
            // Fills the fields from the stored account and disables them; through
            // ValidateDeleteUser it also hides the delete link when the document is a CNPJ.
            editProfilePresenter.LoadDataProfile(txtEditFirstName,
                                                 txtEditDni,
                                                 txtEditEmail, 
                                                 txtEditPhone,
                                                 spinnerEditDocument);
           
        }

        /// <summary>
        /// Handles the keyboard Done action by clearing focus from the phone field and hiding the
        /// keyboard. Any other action returns false, leaving it unconsumed for the default
        /// handling.
        /// </summary>
        public bool OnEditorAction(TextView v, [global::Android.Runtime.GeneratedEnum] Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            var handled = false;
            if (actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                txtEditPhone.ClearFocus();
                TransverseUtilitiesAndroid.Intance.HideKeyboard(Activity, txtEditPhone);
                handled = true;
            }
            return handled;
        }

        public void NavigateToChangeUsername()
        {
            navController.Navigate(Resource.Id.changeUsernameFragment, null, ToLoadPage());
        }

        

        public void NavigateToAddDocument()
        {
            navController.Navigate(Resource.Id.addDocumentFragment, null, ToLoadPage());
        }

        /// <summary>
        /// CloseSesion runs before the move to the login destination, which is made without the
        /// ToLoadPage options used elsewhere.
        /// </summary>
        public void NavigateToLogin()
        {
            global::Common.functions.ValidationUtility.CloseSesion();
            navController.Navigate(Resource.Id.loginFragment, null);
        }

        /// <summary>
        /// Opens a confirmation dialog whose action button runs CallDelete; the dismiss button gets
        /// an empty label and the dialog is shown with an empty tag.
        /// </summary>
        private void DeleteAccount()
        {
            var builder = new GenericModalDialog("Tem certeza de que \u200Bdeseja excluir o seu login?\u200B", Resources.GetString(Resource.String.btn_delete), () =>{
                CallDelete();
            });
            builder.SetDismissButton("");
            builder.Show(Activity.SupportFragmentManager, "");
        }

        /// <summary>
        /// async void so it can run from the dialog callback; the presenter shows its own success
        /// or error dialogs, so nothing comes back here.
        /// </summary>
        private async void CallDelete()
        {
            await editProfilePresenter.DeleteAccount(Activity);
        }

        public void ValidateDeleteUser(bool isCNPJ)
        {
            // A CNPJ document hides the delete link; any other document shows it.
            txtDeleteUser.Visibility = isCNPJ ? ViewStates.Gone : ViewStates.Visible;
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
