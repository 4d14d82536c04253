/*
 * Lets the user give a nickname to the currently selected supply. FindViews reads the selected
 * code and address from Xamarin.Essentials preferences, shows them and hooks the rename button.
 * The click handler saves the text and returns to the summary. OnViewCreated builds the presenter,
 * toolbar, bottom navigation, user-info section and back action. The view callbacks for the
 * presenter either store the supply code, forward to the view-state component, or do nothing.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation.Fragment;
using Common.functions;
using Data.models.Home;
using Data.models.Session;
using Data.services.Environment;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.MainView.Presenter;
using JallaRix.Droid.Modules.PrivateZone.Resume.Rename.IView;
using JallaRix.Droid.Modules.PrivateZone.Resume.Rename.Presenter;
using JallaRix.Droid.Modules.Utils;
using AndroidX.CardView.Widget;
using String = System.String;
using Android.Graphics;
using static Android.Provider.Settings;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.Rename.Fragment
{
    public class RenameSuppliesFragment : BaseFragment, IRenameSuppliesView
    {
        private string resumeSupplyCode;

        private TextView supplyComponentAddressTextView;
        private TextView supplyComponentClientTextView;

        private RenameSuppliesPresenter presenter;

        private ScrollView resumeMainScrollView;
        private CustomToolbar customToolbar;

        private Bundle bundle = new Bundle();
        private ResumeUserInfo resumeUserInfo;

        private EditText renameSupplie;
        private CardView invoiceSuscribeCardView;
        private Button renameButton;

        private ViewStateComponent viewStateComponent;

        /// <summary>
        /// Copies read once in FindViews, each empty when its preference is unset. A later change
        /// to the preference is not seen until the views are found again.
        /// </summary>
        private string codigoSuministroSelecionado;
        private string enderecoSuministroSelecionado;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.private_page_rename_supplies_fragment;
        }

        public override void FindViews(View view)
        {
            this.renameButton = view.FindViewById<Button>(Resource.Id.rename_date_btn);
            this.renameSupplie = view.FindViewById<EditText>(Resource.Id.rename_date_confirmation_editText);
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.resumeHome_customToolbar);
            resumeMainScrollView = view.FindViewById<ScrollView>(Resource.Id.resumeHome_scrollView);

            supplyComponentAddressTextView = view.FindViewById<TextView>(Resource.Id.renameSuppliesInfo_address_valueTextView);
            supplyComponentClientTextView = view.FindViewById<TextView>(Resource.Id.renameSuppliesInfo_number_valueTextView);

            codigoSuministroSelecionado = Xamarin.Essentials.Preferences.Get("CodigoSuministroSelecionado", "");
            enderecoSuministroSelecionado = Xamarin.Essentials.Preferences.Get("EnderecoSuministroSelecionado", "");

            supplyComponentAddressTextView.Text = enderecoSuministroSelecionado;
            // With an empty code, the text is just the "N° de cliente " prefix.
            supplyComponentClientTextView.Text = "N° de cliente " + codigoSuministroSelecionado;

            this.renameButton.Click += RenameButton_Click;
        }
        /// <summary>
        /// The nickname is saved under the raw supply code as the preference key, with an empty
        /// code when none is selected. An empty text still saves an empty nickname. Afterwards it
        /// returns to the summary with an ORIGIN of "MY_EVVANIX".
        /// </summary>
        private void RenameButton_Click(object sender, EventArgs e)
        {
            // Removing the key first and then setting it leaves only the new nickname under the
            // supply code.
            Xamarin.Essentials.Preferences.Remove(codigoSuministroSelecionado);
            Xamarin.Essentials.Preferences.Set(codigoSuministroSelecionado, this.renameSupplie.Text);
            bundle.PutString("ORIGIN", "MY_EVVANIX");
            Navigate(Resource.Id.callSummaryFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle)
                .Execute();
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            presenter = new RenameSuppliesPresenter(this);
            SetFieldsEvents();
            SetNavController(view);
            ToolbarConfig();
            // Unlike the summary, the bottom navigation is shown straight away here.
            ShowBottomNav(true);
            SetUpSplitViews();
            SetBackButtonAction(Actions.EXIT);
        }

        private void SetFieldsEvents()
        {
    
        }

        private void ToolbarConfig()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.private_resume_Edit_sypply_toolbar));
            // A visible back button, with the title taken from the edit-supply string resource.
            customToolbar.ShowBackButton(true);
        }
        /// <summary>
        /// Shares the bundle field with the rename handler, so ORIGIN here overwrites any value set
        /// before.
        /// </summary>
        public void NavigateToSupplyList(string origin)
        {
            bundle.PutString("ORIGIN", origin);
            Navigate(Resource.Id.callSupplyListFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle)
                .Execute();
        }
        private void SetUpSplitViews()
        {
          // Needs resumeMainScrollView from FindViews, since the section finds its name TextView
          // under that root.
          resumeUserInfo = new ResumeUserInfo(resumeMainScrollView, Resources);        
        }

        private void InitSplitViews()
        {
        }


        public void ShowResumeContent()
        {
            InitSplitViews();
        }

        /// <summary>
        /// Returns the code the presenter stored through SetSupplyCode, or null before that.
        /// </summary>
        public String GetSupplyCode()
        {
            return resumeSupplyCode;
        }

        public void SetSupplyCode(string supplyCode)
        {
            resumeSupplyCode = supplyCode;
        }

        /// <summary>
        /// viewStateComponent is never looked up in FindViews, so these calls do nothing unless it
        /// has been set.
        /// </summary>
        public void ShowServiceError()
        {
            viewStateComponent?.ShowFailState();
        }

        public void ShowSuccess()
        {
            viewStateComponent?.ShowSuccessState();
        }

        public void OnOffSuscribeInvoice(bool on)
        {
        }

        /// <summary>
        /// Called through the presenter's ShowSslExceptionAlert, and passes -1 to the base
        /// navigation.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
