/*
 * Shows a form for giving the selected supply a nickname. The supply code and address come from
 * the Xamarin.Essentials preferences CodigoSuministroSelecionado and
 * EnderecoSuministroSelecionado, which are read once in FindViews and shown in the header.
 * Pressing the rename button stores the typed text under a preference whose key is that supply
 * code, then navigates to the supplies list. The RenameSuppliesPresenter created in OnViewCreated
 * calls back through IRenameSuppliesView to store the supply code, show content or state, and open
 * the SSL alert.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using Android.Graphics;
using BradeLia.Droid.Modules.PrivateZone.Resume.Rename.IView;
using BradeLia.Droid.Modules.PrivateZone.Resume.Rename.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo;
using Common;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BR_RIO = Common.functions.CommonsConstantsBR_RIO;
using Common.functions;
using BradeLia.Droid.Modules.AdobeAnalytics;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.Rename.Fragment
{
    public class RenameSuppliesFragment : BaseFragment, IRenameSuppliesView
    {
        //View references.
        private string resumeSupplyCode;
        private TextView supplyComponentAddressTextView;
        private TextView supplyComponentClientTextView;
        /// <summary>
        /// Both navigation methods share this one Bundle, and each PutString of "ORIGIN" overwrites
        /// the previous value.
        /// </summary>
        Bundle bundle = new Bundle();

        private ScrollView resumeMainScrollView;
        private RenameSuppliesPresenter presenter;
        private CustomToolbar customToolbar;
        private ResumeUserInfo resumeUserInfo;
        private EditText renameSupplie;
        private Button renameButton;
        private CardView invoiceSuscribeCardView;
        private ViewStateComponent viewStateComponent;
        /// <summary>
        /// Both values default to an empty string when the preference is absent.
        /// </summary>
        private string codigoSuministroSelecionado;
        private string enderecoSuministroSelecionado;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_rename_supply;
        }

        public override void FindViews(View view)
        {
            renameButton = view.FindViewById<Button>(Resource.Id.renameButton);
            renameSupplie = view.FindViewById<EditText>(Resource.Id.renameSupplie);
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbarResume);
            resumeMainScrollView = view.FindViewById<ScrollView>(Resource.Id.resumeMainScrollView);
            supplyComponentAddressTextView = view.FindViewById<TextView>(Resource.Id.supply_component_address);
            supplyComponentClientTextView = view.FindViewById<TextView>(Resource.Id.supply_component_client);
            // The preferences are read here, during view lookup, so the header labels are filled
            // before OnViewCreated runs.
            codigoSuministroSelecionado =Xamarin.Essentials.Preferences.Get("CodigoSuministroSelecionado", "");
            enderecoSuministroSelecionado = Xamarin.Essentials.Preferences.Get("EnderecoSuministroSelecionado", "");
            supplyComponentAddressTextView.Text = enderecoSuministroSelecionado;
            // For example, a stored code of 12345 is shown as "N° de cliente 12345".
            supplyComponentClientTextView.Text = $"N° de cliente {codigoSuministroSelecionado}";

            renameButton.Click += RenameButton_Click;
        }

        private void RenameButton_Click(object sender, EventArgs e)
        {
            // Nicknames are keyed by the supply code itself, so each supply keeps its own entry.
            // Calling Remove before Set clears any earlier value under that key.
            Xamarin.Essentials.Preferences.Remove(codigoSuministroSelecionado);
            Xamarin.Essentials.Preferences.Set(codigoSuministroSelecionado, renameSupplie.Text);
            // Sends "MY_EVVANIX" as ORIGIN to the supplies list; NavigateToSupplyList fills the
            // same key with its argument.
            bundle.PutString("ORIGIN", "MY_EVVANIX");
            Navigate(Resource.Id.action_renameSuppliesFragment_to_suppliesListFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            presenter = new RenameSuppliesPresenter(this);
            SetFieldsEvents();
            SetNavController(view);
            ToolbarConfig();
            ShowBottomNav(true);
            SetUpSplitViews();
            SetBackButtonAction(Actions.EXIT);
        }

        void SetFieldsEvents()
        {

        }

        private void ToolbarConfig()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.label_supply_nickname_rename));
            customToolbar.ShowBackButton(true);
        }

        /// <summary>
        /// Navigates by destination id rather than by the action that RenameButton_Click uses,
        /// carrying the origin in the shared bundle.
        /// </summary>
        public void NavigateToSupplyList(string origin)
        {
            bundle.PutString("ORIGIN", origin);
            Navigate(Resource.Id.suppliesListFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        private void SetUpSplitViews()
        {
            // ResumeUserInfo wraps the scroll view found in FindViews, so FindViews must have run
            // first.
            resumeUserInfo = new ResumeUserInfo(resumeMainScrollView, Resources);
        }

        void InitSplitViews()
        {

        }

        public void ShowResumeContent()
        {
            InitSplitViews();
        }

        public string GetSupplyCode()
        {
            // Returns whatever the presenter last passed to SetSupplyCode, or null before that.
            return resumeSupplyCode;
        }

        public void SetSupplyCode(string supplyCode)
        {
            resumeSupplyCode = supplyCode;
        }

        public void ShowServiceError()
        {
            // viewStateComponent is never assigned in this class, so both state calls do nothing
            // unless it has been set.
            viewStateComponent?.ShowFailState();
        }

        public void ShowSuccess()
        {
            viewStateComponent?.ShowSuccessState();
        }

        public void OnOffSuscribeInvoice(bool on)
        {

        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
