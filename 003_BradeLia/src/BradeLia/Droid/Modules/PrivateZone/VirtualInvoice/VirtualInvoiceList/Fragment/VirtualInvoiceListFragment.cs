/*
 * Lists the user's supplies for virtual invoice subscription and hands row actions to its
 * presenter. The presenter calls back through the view interface to fill the list, show success or
 * failure, or navigate. On view creation it builds the presenter with the ORIGIN argument, shows a
 * loading dialog and waits for the home validation. It then asks for the list through the view
 * state component and finally sets up navigation and screen tracking, unless an SSL exception
 * process is running. An exclusion goes through a confirmation dialog first, while register and
 * edit go straight to the presenter.
 */
namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.Fragment
{
    using Adapter;
    using Android.Content;
    using Android.OS;
    using AndroidX.RecyclerView.Widget;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using global::Common.functions;
    using Data.models.Home;
    using Data.models.Session;
    using BradeLia.Droid.Modules.AdobeAnalytics;
    using BradeLia.Droid.Modules.Commons.CustomToolbar;
    using BradeLia.Droid.Modules.Commons.FinishProcess;
    using BradeLia.Droid.Modules.Commons.GenericModalDialog;
    using BradeLia.Droid.Modules.Commons.ViewStateComponent;
    using BradeLia.Droid.Modules.Core;
    using BradeLia.Droid.Modules.Main;
    using BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.IView;
    using BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceList.Presenter;
    using BradeLia.Droid.Modules.Utils;
    using System;
    using System.Collections.Generic;

    public class VirtualInvoiceListFragment : BaseFragment, IVirtualInvoiceListView
    {
        private VirtualInvoiceListPresenter presenter;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        private CustomToolbar customToolbar;
        private RecyclerView recycler;
        private VirtualInvoiceListAdapter adapter;
        private LinearLayoutManager layoutManager;
        private GenericModalDialog excludeDialog;
        private LoadingDialog loadingDialog;
        /// <summary>
        /// The ORIGIN argument as received, which may be null. It goes to the presenter, to
        /// analytics and to the subscribe screen.
        /// </summary>
        private string origin;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fr_virtual_invoice_list;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishComponent);
            recycler = view.FindViewById<RecyclerView>(Resource.Id.recycler);
        }

        /// <summary>
        /// The method is async void as a framework override, so everything after the await runs
        /// after the framework call has already returned.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            customToolbar.SetTitle(GetString(Resource.String.email_virtual_invoice_your_subscribe));
            this.origin = this.Arguments?.GetString("ORIGIN");
            presenter = new VirtualInvoiceListPresenter(this, this.origin);
            // The layout manager is created here but is only attached to the recycler in
            // StartRecyclerView.
            layoutManager = new LinearLayoutManager(Context);
            loadingDialog = new LoadingDialog(Activity);
            loadingDialog.ShowDialog();

            // The loading dialog stays up until the home validation finishes.
            await ValidationSystemUtils.WaitValidationLoadHome();

            // GetListSupplyStatus is async void, so it cannot be awaited here. Its result comes
            // back later through ShowSuccess and StartRecyclerView, or through ShowServiceError.
            viewStateComponent.ExecuteMethod(() => presenter.GetListSupplyStatus());

            loadingDialog.HideDialog();

            // While an SSL exception process runs, the bottom navigation, nav controller and
            // screen tracking are skipped.
            if (SSLExceptionManager.SSLExceptionManagerCore.IsRunningProcess()) return;

            ShowBottomNav(false);
            SetNavController(view);

            AdobeHelper.TrackScreen(true,
                                        origin: origin,
                                        type: string.Empty,
                                        action: LevelAction.list
                                        );
        }

        /// <summary>
        /// Each call builds a new adapter and subscribes to it again, so a reload replaces the
        /// shown list.
        /// </summary>
        public void StartRecyclerView(List<ListaSuministro> listSupply)
        {
            recycler.SetLayoutManager(layoutManager);
            adapter = new VirtualInvoiceListAdapter(listSupply);
            adapter.OnItemRegisterClick += OnItemRegisterClick;
            adapter.OnItemEditClick += OnItemEditClick;
            adapter.OnItemExcludeClick += OnItemExcludeClick;

            recycler.SetAdapter(adapter);
        }

        private void OnItemRegisterClick(object sender, ListaSuministro supply)
        {
            // true marks a register and false an edit. Both go through the same presenter method.
            viewStateComponent.ExecuteMethod(() => presenter.OnItemRegisterEditClicked(supply, true));
        }
        private void OnItemEditClick(object sender, ListaSuministro supply)
        {
            viewStateComponent.ExecuteMethod(() => presenter.OnItemRegisterEditClicked(supply, false));
        }

        private void OnItemExcludeClick(object sender, ListaSuministro supply)
        {
            ShowExcludeSupplyDialog(supply);
        }

        public void ShowExcludeSupplyDialog(ListaSuministro supply)
        {
            // Nothing is sent when the dialog is created. The exclude call runs only when the
            // dialog invokes the passed action.
            excludeDialog = new GenericModalDialog(
                    Resources.GetString(Resource.String.email_virtual_invoice_your_subscribe),
                    Resources.GetString(Resource.String.alert_exclude_supply_virtual_invoice),
                    () =>
                    {
                        viewStateComponent.ExecuteMethod(() => presenter.OnItemExcludeClicked(supply));
                    },
                    Resources.GetString(Resource.String.dialog_btn_exclude));

            excludeDialog.Show(Activity.SupportFragmentManager, "");
        }

        public void NavigateToVirtualInvoiceSubscribe(bool isRegister)
        {
            Bundle bundle = new Bundle();
            // ISREGISTER comes from the presenter. ORIGIN is forwarded as received and may be
            // null.
            bundle.PutBoolean("ISREGISTER", isRegister);
            bundle.PutString("ORIGIN", origin);

            Navigate(Resource.Id.action_to_virtual_invoice_subscribe)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToExcludeSuccess(string caseNumber)
        {
            // caseNumber is the single format argument of the exclusion message.
            finishProcess
              .SetTitle(Resources.GetString(Resource.String.virtual_invoice_email_success_title))
              .AddText(Resources.GetString(Resource.String.supply_change_registered_data_message), false)
              .AddText(Resources.GetString(Resource.String.email_virtual_invoice_success_exclude,
              new Java.Lang.Object[] { caseNumber }), false)
              .AddExitButton()
              .SetSuccessIcon()
              .Show(false);

            // The finish panel is shown first, then the component switches to its success state.
            ShowSuccess();
        }

        public void ShowServiceError()
        {
            // The failure state is shown with the back button enabled.
            viewStateComponent.ActivateBackButton();
            viewStateComponent.ShowFailState();
        }

        public void ShowSuccess()
        {
            viewStateComponent.ShowSuccessState();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
