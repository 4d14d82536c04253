/*
 * First step of the installation lookup. The user types a name and picks a CPF or CNPJ document,
 * and the Next button is enabled only while both pass the presenter's check. Next forwards the
 * entered values to step two. The fragment acts as the presenter's view: the presenter reads
 * GetUserName and GetValidTypeDocument, switches the button with SetOnOffForm and calls back
 * NavigateToSearchSupplyUserData. OnViewCreated creates the presenter and finds the views before
 * it sets titles, handlers and prefilled values, because each of those steps reads the view fields
 * and the handlers call the presenter.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.DocumentSelector.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step1_SearchUser.IView;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step1_SearchUser.Presenter;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step1_SearchUser.Fragment
{
    public class Step1_SearchUserFragment : BaseFragment, IStep1_SearchUserView
    {
        ViewStateComponent viewStateComponent;
        Step1_SearchUserPresenter presenter;

        CustomToolbar customtoolbar;
        TextView searchInstallationUserTitleTextView;
        TextView searchInstallationUserDescTextView;

        EditText searchInstallationUserNameEditText;
        DocumentSelector typeDocumentSelector;
        Button searchInstallationUserNextButton;


        /// <summary>
        /// Every id looked up in FindViews must exist in this layout, or FindViewById returns null
        /// and the later setup steps fail on that field.
        /// </summary>
        public override int ProvideLayoutId() => Resource.Layout.fr_InstallationUpdate;

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            searchInstallationUserTitleTextView = view.FindViewById<TextView>(Resource.Id.searchInstallationUserTitleTextView);
            searchInstallationUserDescTextView = view.FindViewById<TextView>(Resource.Id.searchInstallationUserDescTextView);

            searchInstallationUserNameEditText = view.FindViewById<EditText>(Resource.Id.searchInstallationUserNameEditText);
            typeDocumentSelector = view.FindViewById<DocumentSelector>(Resource.Id.typeDocumentSelector);
            searchInstallationUserNextButton = view.FindViewById<Button>(Resource.Id.searchInstallationUserNextButton);

            // The state component runs the Next action and is switched to its success state before
            // navigation.
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStageComponent);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);

            // The presenter keeps this fragment as its view until OnDestroy clears it.
            presenter = new Step1_SearchUserPresenter(this);

            FindViews(view);
            SetUpTitle();
            SetFieldEvents();
            SetDocumentSelectorValues();
        }

        void SetUpTitle()
        {
            // The toolbar title depends on where the flow was entered. REGISTER and SEARCH_SUPPLY
            // share the login title. A missing origin (null) or an unknown one falls to the
            // default arm and leaves the title empty.
            var tilterCustomToolbar = Arguments.GetString(Constants.KEY_ORIGIN) switch
            {
                Constants.INFORMATIVE_NO_LIGHT => Resources.GetString(Resource.String.searchInstallationTitleNoLight),
                Constants.PAYMENT => Resources.GetString(Resource.String.searchInstallationTitle),
                Constants.REGISTER => Resources.GetString(Resource.String.searchInstallationTitleLogin),
                Constants.SEARCH_SUPPLY => Resources.GetString(Resource.String.searchInstallationTitleLogin),
                _ => string.Empty,
            };

            customtoolbar.SetTitle(tilterCustomToolbar);

            searchInstallationUserTitleTextView.Text = Resources.GetString(Resource.String.searchInstallationUserTitle);
            searchInstallationUserDescTextView.Text = Resources.GetString(Resource.String.searchInstallationUserDesc);
        }

        void SetFieldEvents()
        {
            // Validation reruns on every keystroke and whenever the document selector loses focus,
            // so the Next button tracks the current inputs. A click goes through the state
            // component, which then runs the presenter's OnActionButton.
            searchInstallationUserNameEditText.TextChanged += (sender, e) => presenter.ValidateForm();
            typeDocumentSelector.SetActionOnLostFocus((() => presenter.ValidateForm()));
            searchInstallationUserNextButton.Click += (sender, e) => viewStateComponent.ExecuteMethod(presenter.OnActionButton);
        }

        void SetDocumentSelectorValues()
        {
            // The selector is prefilled only when the caller marked the document valid. KEY_TYPE
            // must be exactly "CNPJ" or "CPF"; any other type leaves the selector empty.
            if (Arguments.GetBoolean(Constants.KEY_VALID))
            {
                if (Arguments.GetString(Constants.KEY_TYPE) == "CNPJ")
                {
                    typeDocumentSelector.SetCNPJValue = Arguments.GetString(Constants.KEY_VALUE);
                }
                else if(Arguments.GetString(Constants.KEY_TYPE) == "CPF")
                {
                    typeDocumentSelector.SetCPFValue = Arguments.GetString(Constants.KEY_VALUE);
                }
            }
        }

        public void NavigateToSearchSupplyUserData()
        {
            viewStateComponent.ShowSuccessState();

            // Writes go into the Bundle returned by Arguments rather than a new one, so values
            // already there, such as phone, surname and email, travel on as they are.
            var bundle = Arguments;
            bundle.PutString(Constants.KEY_ORIGIN, Arguments.GetString(Constants.KEY_ORIGIN));
            // Step two reads KEY_USER as the name and KEY_VALUE as the document number for its
            // profile lookup.
            bundle.PutString(Constants.KEY_USER, GetUserName());
            bundle.PutString(Constants.KEY_VALUE, typeDocumentSelector.Value);

            bundle.PutString(Constants.KEY_USER, bundle.GetString(Constants.KEY_USER));
            bundle.PutString(Constants.KEY_PHONE, bundle.GetString(Constants.KEY_PHONE));
            bundle.PutString(Constants.KEY_SURNAME, bundle.GetString(Constants.KEY_SURNAME));
            bundle.PutString(Constants.KEY_EMAIL, bundle.GetString(Constants.KEY_EMAIL));
            bundle.PutString(Constants.KEY_SUPPLYNUM, Arguments.GetString(Constants.KEY_SUPPLYNUM));

            // Moves to step two with the bundle as its arguments.
            Navigate(Resource.Id.action_reg_step1_to_reg_step2)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Both getters feed the presenter's ValidateForm check.
        /// </summary>
        public string GetUserName() => searchInstallationUserNameEditText.Text;

        public bool GetValidTypeDocument() => typeDocumentSelector.IsValidValue();

        public void SetOnOffForm(bool flag)
        {
            searchInstallationUserNextButton.Enabled = flag;
        }

        /// <summary>
        /// The presenter drops its view reference first, so a later SSL alert from the presenter
        /// finds no view and is skipped.
        /// </summary>
        public override void OnDestroy()
        {
            presenter.OnDestroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Reached through the presenter's ShowSslExceptionAlert.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException();
    }
}
