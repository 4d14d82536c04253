/*
 * Runs the third step of the supply ownership-change form. It binds the layout's inputs and
 * restores earlier answers from a view model scoped to the activity. Each input event goes to the
 * presenter, whose check enables or disables the submit button. The presenter reads the form back
 * through the getter methods and reports results through ShowSucess, ShowError and the
 * error-display methods. OnViewCreated creates the presenter and fetches the view model before
 * SetPrincipalSupply reads it. OnResume then refills the dropdowns and re-checks the radio and
 * terms boxes, which fires the same handlers as user input.
 */
using System;
using AndroidX.Lifecycle;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormThirdStep.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormThirdStep.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using Plugin.Connectivity;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;
using Fragment = AndroidX.Fragment.App.Fragment;
using Bussines;
using Bussines.Facade;
using Data;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using Java.Lang;
using Google.Android.Material.TextField;
using Android.Graphics;
using Android.Text.Method;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormThirdStep
    .Fragment
{
    public class TitularityChangeFormThirdStepFragment : BaseFragment, ITitularityChangeFormThirdStepView
    {
        private              CustomToolbar                                customToolbar;
        private              PrincipalSupplyComponent                     principalSupplyComponent;
        private              ViewStateComponent                           viewStateComponent;
        private              FinishProcess                                finishProcessComponent;
        /// <summary>
        /// A plain TextView used as a button; it leads to the terms page, not to submission.
        /// </summary>
        private              TextView                                     titularityChangeNextAppCompatButton;
        private              EditText                                     titularityChangeRegistrationEditText;
        private              CheckBox                                     titularityChangeRegistrationNotExistsCheckBox;
        private              EditText                                     titularityChangeEntryDateEditText;
        private              RadioGroup                                   titularityChangeIsSocialRadioGroup;
        private              AppCompatSpinner                             titularityChangeOverdueDateAppCompatSpinner;
        private              AutoCompleteTextView                         titularityChangeActivityAutoCompleteTextView;
        private              CheckBox                                     titularityChangeSubscribeCheckBox;
        private              AppCompatButton                              titularityChangeSubmitAppCompatButton;
        /// <summary>
        /// Reused as the extras for the navigation that follows a successful submission.
        /// </summary>
        private              Bundle                                       bundle;
        private              TitularityChangeFormThirdStepPresenter       presenter;
        /// <summary>
        /// True only when the ORIGIN argument marks the public entry; it picks the origin passed on
        /// and which screen follows success.
        /// </summary>
        private              bool                                         isPublic;
        /// <summary>
        /// Shared with the other steps because it comes from the activity's ViewModelProvider, so
        /// answers outlive this fragment.
        /// </summary>
        public               TitularityChangeVM                           viewModel;
        private              TextView                                     titularityChangePhysicalSocialTextView;
        
        /// <summary>
        /// Matches what HandleRadioGroup returns when no radio button is checked, and the value
        /// CleanViewModel stores to mean "no answer".
        /// </summary>
        private const int RADIO_UNSELECTED = -1;

        public override int ProvideLayoutId() => Resource.Layout.module_privatezone_moreservices_titularitychange_step3_layout;

        /// <summary>
        /// Each cast assumes the layout holds a view of that type under the id; a wrong type fails
        /// here, not later.
        /// </summary>
        public override void FindViews(View view)
        {
            customToolbar                                 = (CustomToolbar) view.FindViewById(Resource.Id.toolbar);
            principalSupplyComponent                      = (PrincipalSupplyComponent) view.FindViewById(Resource.Id.titularityChangePrincipalSupplyComponent);
            viewStateComponent                            = (ViewStateComponent) view.FindViewById(Resource.Id.view_state_component);
            finishProcessComponent                        = (FinishProcess) view.FindViewById(Resource.Id.cancel_finish_process);
            titularityChangeRegistrationEditText          = (EditText) view.FindViewById(Resource.Id.titularityChangeNotRegistrationEditText);
            titularityChangeRegistrationNotExistsCheckBox = (CheckBox) view.FindViewById(Resource.Id.titularityChangeRegistrationNotExistsCheckBox);
            titularityChangeEntryDateEditText             = (EditText)view.FindViewById(Resource.Id.titularityChangeEntryDateEditText);
            titularityChangeIsSocialRadioGroup            = (RadioGroup) view.FindViewById(Resource.Id.titularityChangeIsSocialRadioGroup);
            titularityChangeOverdueDateAppCompatSpinner   = (AppCompatSpinner) view.FindViewById(Resource.Id.titularityChangeOverdueDateAppCompatSpinner);
            titularityChangeActivityAutoCompleteTextView  = (AutoCompleteTextView) view.FindViewById(Resource.Id.titularityChangeActivityAutoCompleteTextView);
            titularityChangeSubscribeCheckBox             = (CheckBox) view.FindViewById(Resource.Id.titularityChangeSubscribeCheckBox);
            titularityChangeNextAppCompatButton           = (TextView) view.FindViewById(Resource.Id.titularityChangeNextAppCompatButton);
            titularityChangeSubmitAppCompatButton         = (AppCompatButton) view.FindViewById(Resource.Id.titularityChangeSubmitAppCompatButton);
            titularityChangePhysicalSocialTextView        = view.FindViewById<TextView>(Resource.Id.titularityChangePhysicalSocialTextView);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter must exist before SetEvents, because every handler ends in
            // ButtonEnableStatus, which asks the presenter.
            presenter = new TitularityChangeFormThirdStepPresenter(this);
            bundle = new Bundle();

            SetNavController(view);
            ShowBottomNav(false);
            SetEvents();
            SetTitle();
            GetExtras();
            // SetPrincipalSupply and every handler read viewModel, so it has to be fetched before
            // the restore in OnResume fires the handlers.
            SetViewModel();
            SetPrincipalSupply();
            SetValues();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, so the adapters are rebuilt each time the fragment comes back
            // to the foreground.
            SetListDropDown();
            SetSocial();
            SetTerms();
        }

        private void SetTerms()
        {
            // A programmatic change fires CheckedChange only when the value differs; TermsSelected
            // then sees the box as not pressed and only syncs Terms.
            titularityChangeSubscribeCheckBox.Checked = viewModel.FlagTermsControl;
        }
        
        private void SetSocial()
        {
            // The stored value is a child index, not a view id. For example, 1 restores the
            // group's second child.
            var isSocial  = viewModel.IsRegistrationSocialTariff;
            var hasAnyCheckableChildSelected = isSocial>RADIO_UNSELECTED;

            if (hasAnyCheckableChildSelected)
            {
                ((RadioButton) titularityChangeIsSocialRadioGroup.GetChildAt(isSocial)).Checked = true;
            }
            
        }

        private void SetListDropDown()
        {
            var arrayAdapter = new ArrayAdapter<string>(Context,
                Resource.Layout.module_auth_register_company_step5_spinner, Resources.GetStringArray(Resource.Array.RegisterCompanyOverdueDate));
            titularityChangeOverdueDateAppCompatSpinner.Adapter = arrayAdapter;
            
            arrayAdapter = new ArrayAdapter<string>(Context,
                Resource.Layout.module_auth_register_company_step5_spinner, Resources.GetStringArray(Resource.Array.RegisterCompanyActivitiesContainer));
            titularityChangeActivityAutoCompleteTextView.Adapter = arrayAdapter;
        }

        private void SetEvents()
        {
            // MaskEditUtils formats the typed text with DATE_MASK; the picker below also writes
            // dd/MM/yyyy into this field.
            titularityChangeEntryDateEditText.AddTextChangedListener(new MaskEditUtils(titularityChangeEntryDateEditText, MaskEditUtils.DATE_MASK));
            
            titularityChangeNextAppCompatButton.Click += (s, e) => NavigateToTitularityChangeTermsAndConditions();
            titularityChangeSubmitAppCompatButton.Click += (s,e) => SubmitTitularyChange();
            titularityChangeRegistrationEditText.TextChanged += (s, e) => ButtonEnableStatus();
            // The registration field is cleared and its focusability switched before the button
            // state is recomputed, so validation sees the new empty value.
            titularityChangeRegistrationNotExistsCheckBox.CheckedChange += (s,e) => { RegistrationNotExists(); ButtonEnableStatus(); };
            titularityChangeEntryDateEditText.TextChanged += (s, e) => ButtonEnableStatus();
            // Focus, not click, opens the date picker; the picker clears focus afterwards so the
            // next tap opens it again.
            titularityChangeEntryDateEditText.FocusChange += DatePicker_OnFocus;
            titularityChangeIsSocialRadioGroup.CheckedChange += (s,e) =>  { SocialSelected(); ButtonEnableStatus();};
            titularityChangeOverdueDateAppCompatSpinner.ItemSelected += (s, e) => ButtonEnableStatus();
            titularityChangeActivityAutoCompleteTextView.TextChanged += (s, e) => ButtonEnableStatus();
            titularityChangeSubscribeCheckBox.CheckedChange += (s, e) =>
            {
                TermsSelected();
                ButtonEnableStatus();
            };

        }
        private void SocialSelected()
        {
            viewModel.IsRegistrationSocialTariff = HandleRadioGroup(titularityChangeIsSocialRadioGroup);
        }
        
        private void TermsSelected()
        {
            // Pressed tells a user tap from a programmatic change. Only a tap toggles
            // FlagTermsControl, and Terms follows it.
            if (titularityChangeSubscribeCheckBox.Pressed)
            {
                viewModel.Terms = viewModel.FlagTermsControl = !viewModel.FlagTermsControl;
            }
            else if (viewModel.FlagTermsControl != viewModel.Terms)
            {
                titularityChangeSubscribeCheckBox.Selected = viewModel.Terms = viewModel.FlagTermsControl;
            }
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.module_auth_component_select_supply_custom_tariff));
        }

        private void GetExtras()
        {
            var origin = Arguments?.GetString("ORIGIN");
            // Any other value, or missing arguments, makes the flow private.
            isPublic = origin == "PUBLIC_TITULARITY_CHANGE";
        }

        private void SetViewModel()
        {
            viewModel =
                new ViewModelProvider(RequireActivity()).Get(
                    Class.FromType(typeof(TitularityChangeVM))) as TitularityChangeVM;
        }

        private void SetValues()
        {
            // The text view holds links, so it needs LinkMovementMethod for taps to open them.
            titularityChangePhysicalSocialTextView.MovementMethod = LinkMovementMethod.Instance;
            titularityChangePhysicalSocialTextView.SetLinkTextColor(Color.Blue);
        }

        public void NavigateToTitularityChangeTermsAndConditions()
        {
            // Passes the same origin on, so the terms page knows which flow it belongs to.
            var origin = isPublic ? "PUBLIC_TITULARITY_CHANGE" : "PRIVATE_TITULARITY_CHANGE";
            
            Bundle auxBundle = new Bundle();
            auxBundle.PutString("ORIGIN", origin);

            this.Navigate(Resource.Id.action_fragment_titularity_change_third_to_terms_fragment)
                .SetAnimation(AnimType.TO_LOAD_PAGE)
                .SetExtra(auxBundle)
                .Execute();
        }

        private void SubmitTitularyChange()
        {
            // The presenter's task is started inside ExecuteMethod and not awaited here; its
            // outcome comes back through ShowSucess or ShowError.
            viewStateComponent.ExecuteMethod(() =>
            {
                presenter.OnSubmitTitularyChange().ConfigureAwait(true);
            });
        }

        public void ButtonEnableStatus()
        {
            // The presenter's check also shows or hides the field error messages, so this call
            // refreshes those as well.
            titularityChangeSubmitAppCompatButton.Enabled = presenter.FormIsCompletedAndIsValid;
        }

        private void RegistrationNotExists()
        {
            presenter.RegistrationNotExists(titularityChangeRegistrationNotExistsCheckBox.Checked);
        }

        /// <summary>
        /// Shows the component for the supply-number tab and hides it for every other tab; the
        /// presenter calls this once a reply arrives.
        /// </summary>
        public void HideSupplyComponent()
        {
            if (viewModel.TabSupplyPosition == eTabSupplyPosition.SuppluNumber)
            {
                principalSupplyComponent.Visibility = ViewStates.Visible;
            }
            else
            {
                principalSupplyComponent.Visibility = ViewStates.Gone;
            }
        }

        public void ShowDateError(bool show)
        {
            // The edit text sits inside an inner frame of its TextInputLayout, so the layout is
            // two levels up. Setting ErrorEnabled false removes the message.
            var parent = titularityChangeEntryDateEditText.Parent.Parent as TextInputLayout;
            parent.ErrorEnabled = show;
            if (show) parent.Error = GetString(Resource.String.module_auth_register_step3_error_invalid);
        }
        
        public void ShowRegistrationNumberError(bool show)
        {
            var parent = titularityChangeRegistrationEditText.Parent.Parent as TextInputLayout;
            parent.ErrorEnabled = show;
            if (show) parent.Error = GetString(Resource.String.module_titularitychange_innercopylastbill_4_registration_error);
        }
        
        public void ShowSucess(string descripcionResultado)
        {
            viewStateComponent.ShowSuccessState();
            // Each AddText adds a line of text. The secondary button clears the shared state and
            // leaves the flow through NavigateToResume.
            finishProcessComponent
                  .SetTitle(GetString(Resource.String.privatezone_titularitychange_finalprocess_4thstep_titleText))
                  .AddText(GetString(Resource.String.privatezone_titularitychange_finalprocess_4thstep_firstText))
                  .AddText(GetString(Resource.String.privatezone_titularitychange_finalprocess_4thstep_secondText, descripcionResultado))
                  .AddSecondaryButton(GetString(Resource.String.privatezone_titularitychange_finalprocess_4thstep_secondaryButton), () =>
                  {
                      NavigateToResume();
                  })
                  .SetSuccessIcon()
                  .Show(isPublic);
        }

        public void ShowError()
        {
            viewStateComponent.ShowFailState();
            finishProcessComponent.Show(isPublic);
        }
        
        private void NavigateToResume()
        {
            // The view model is reset first, so the next ownership change starts with no answers
            // and no request body.
            CleanViewModel();
            bundle.PutString("ORIGIN", isPublic ? "PUBLIC_TITULARITY_CHANGE" : "PRIVATE_TITULARITY_CHANGE");

            // Public origins return to the earlier ownership-change screen, private ones to the
            // dashboard. The same action id is given as the pop-up target, without popping it.
            Navigate(isPublic ? 
                    Resource.Id.action_TitularityChangeFormThirdStepFragment_to_TitularityChangeThirdStepFragment :
                    Resource.Id.action_TitularityChangeFormThirdStepFragment_to_privateZoneDashFragment)
                .SetAnimation(AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .SetPopUpTo(isPublic ? 
                                Resource.Id.action_TitularityChangeFormThirdStepFragment_to_TitularityChangeThirdStepFragment :
                                Resource.Id.action_TitularityChangeFormThirdStepFragment_to_privateZoneDashFragment,
                    inclusive: false)
                .Execute();
        }
        
        private void CleanViewModel()
        {
            viewModel.ChangeSupplyOwnerBody         = null;
            // The three radio answers go back to -1, the unselected index that SetSocial skips.
            viewModel.IsLegalRepresentative         =
                viewModel.IsAdult = viewModel.IsRegistrationSocialTariff = -1;
            viewModel.FlagTermsControl              = viewModel.Terms = false;
        }

        public void CleanRegistration()
        {
            titularityChangeRegistrationEditText.Text = string.Empty;
        }

        public void DisableRegistration()
        {
            // Marking the field not focusable stops input while the "no number" box is checked.
            titularityChangeRegistrationEditText.SetFocusable(ViewFocusability.NotFocusable);
        }
        
        public void EnableRegistration()
        {
            // Focusable in touch mode also makes the view focusable again, which undoes
            // DisableRegistration.
            titularityChangeRegistrationEditText.FocusableInTouchMode = true;
        }

        public string GetRegistrationNumber()
        {
            return titularityChangeRegistrationEditText.Text;
        }

        /// <summary>
        /// True when the user has stated that no registration number exists.
        /// </summary>
        public bool GetIsRegistrationExists()
        {
            return titularityChangeRegistrationNotExistsCheckBox.Checked;
        }

        public string GetEntryDate()
        {
            return titularityChangeEntryDateEditText.Text;
        }

        public int GetIsSocial()
        {
            // Returns the checked button's position among all children, or -1 when none is
            // checked.
            return HandleRadioGroup( titularityChangeIsSocialRadioGroup);
        }

        public string GetOverdueDate()
        {
            return titularityChangeOverdueDateAppCompatSpinner.SelectedItem.ToString();
        }

        public string GetActivity()
        {
            return titularityChangeActivityAutoCompleteTextView.Text;
        }

        public bool GetTerms()
        {
            // Reading this forces the checkbox to match viewModel.Terms, then returns that value,
            // so the view model is what counts.
            return titularityChangeSubscribeCheckBox.Checked =  viewModel.Terms ;
        }

        public TitularityChangeVM GetViewModel()
        {
            return viewModel;
        }
        
        
        private int HandleRadioGroup(RadioGroup titulariryChangeRadioGroup)
        {
            // With nothing checked the id is -1, FindViewById gives null, and IndexOfChild of null
            // yields -1.
            var radioId     = titulariryChangeRadioGroup.CheckedRadioButtonId;
            var radioButton = (RadioButton) titulariryChangeRadioGroup.FindViewById(radioId);
            
            return titulariryChangeRadioGroup.IndexOfChild(radioButton);
        }

        private void DatePicker_OnFocus(object o, View.FocusChangeEventArgs ev)
        {
            // Runs on both gaining and losing focus. With the input type set to none, the soft
            // keyboard stays away from this field.
            DatePickerHideKeyboard();
            
            // Both bounds are milliseconds since the Unix epoch. Subtracting a date 120 years
            // after the epoch makes the minimum about 120 years before today.
            long startDateTimeStamp =  (long) (DateTime.Today.Date - new DateTime(1970, 1, 1).AddYears(120)).TotalMilliseconds;
            // Subtracting a day from the epoch adds one day, so the maximum is the start of
            // tomorrow.
            long endDateTimeStamp =  (long) (DateTime.Now.Date - new DateTime(1970, 1, 1).AddDays(-1)).TotalMilliseconds;

            if (ev.HasFocus)
            {
                var date = DateTime.Now;
                var dpd = new DatePickerDialog(Context, Resource.Style.datePickerDialog, (s, e) =>
                {
                    titularityChangeEntryDateEditText.Text = e.Date.ToString("dd/MM/yyyy");
                    titularityChangeEntryDateEditText.ClearFocus();
                }, date.Year, date.Month-1, date.Day);
                dpd.CancelEvent += (c,e) =>
                {
                    titularityChangeEntryDateEditText.ClearFocus();
                };
                dpd.DatePicker.MinDate = startDateTimeStamp;
                dpd.DatePicker.MaxDate = endDateTimeStamp;
                dpd.Show();
            }
        }
        
        private void DatePickerHideKeyboard()
        {
            HideKeyboard();
            titularityChangeEntryDateEditText.InputType = Android.Text.InputTypes.Null;
        }
        
        public void SetPrincipalSupply()
        {
            // With a supply number, the address is shortened by Anonymize with a count of one
            // fifth of its length. A 20-character address gives 4.
            if (viewModel.TabSupplyPosition == eTabSupplyPosition.SuppluNumber)
            {
                principalSupplyComponent.SetCustomSupply(viewModel.ChangeSupplyOwnerBody.NumeroSuministro, 
                    string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion) ? string.Empty : ValidationsUtiils.Anonymize(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion, viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion.Length / 5, 2) ?? string.Empty
                    );
            }
            else
            {              
                // Without a number, two lines are built and empty parts are left out with their
                // separators. An empty Numero gives "Direccion - Complemento"; the second line is
                // "Distrito - Ciudad".
                principalSupplyComponent.SetCustomSupplyWithoutNumber(
                    (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion) ? string.Empty : viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Direccion)
                    + (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero) ? string.Empty : ", " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Numero) 
                    + (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento) ? string.Empty : " - " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Complemento),
                    (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito) ? string.Empty : viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Distrito)
                    + (string.IsNullOrEmpty(viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad) ? string.Empty : " - " + viewModel.ChangeSupplyOwnerBody.DatosPropietarioActual.Ciudad)
                );

            }
        }
        
        public void NavigateToSslAlert()
        {
            this.NavigateToSslException(-1);
        }
    }
}
