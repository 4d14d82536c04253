/*
 * Lets the user pick a city, then, in payment mode, a neighbourhood, and then an address, and
 * shows the details of the chosen service or payment point, with a button that can open it in a
 * map app. OnViewCreated reads the ORIGIN argument, downloads the matching JSON feed of points
 * from the backend with a blocking call, and fills the city field with the distinct city names in
 * sorted order. Each selection handler filters the previous stage's data into a field list that
 * the next handler reads, so the stages must run in order. The class also acts as the view for
 * PaymentPresenter, showing the invoice total and list, no-debt and error states, and navigating
 * to payment-method or history screens.
 */
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.Fragment.Adapter;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.Presenter;
using BradeLia.Droid.Modules.Utils;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Invoice.Retrieve;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace BradeLia.Droid.Modules.PrivateZone.PaymentLocations.Fragment
{
    /// <summary>
    /// Fragment that serves as the IPaymentView for PaymentPresenter and also drives the location
    /// search; the ORIGIN argument chooses between the payment-location feed and the service-point
    /// feed.
    /// </summary>
    public class PaymentFragment : BaseFragment, IPaymentView
    {
        /// <summary>
        /// A single Bundle kept for the fragment's lifetime; each NavigateToPaymentMethod call
        /// writes into it, so keys from an earlier call stay in it.
        /// </summary>
        private Bundle bundle = new Bundle();
        private CustomToolbar customToolbar;
        private FinishProcess finishProcessComponent;
        private ViewStateComponent viewStateComponent;
        private PaymentPresenter presenter;
        private LinearLayoutManager layoutManager;
        private PaymentItemListAdapter adapter;
        private TextView totalPaymentAmountTextView;
        private TextView pontoNome;
        private TextView pontoEndereco;
        private RecyclerView paymentListRecyclerView;
        private TextView totalAmountInvoiceSelectedTextView;
        private AppCompatButton nextAppCompatButton;
        private ListView listaEnderecos;
        private AppCompatButton mapButton;
        private AppCompatButton exitButton;
        private AutoCompleteTextView autoComplete;
        private AutoCompleteTextView autoCompleteEndereco;
        private AutoCompleteTextView autoCompleteBairro;
        private ConstraintLayout constraintLayoutBairro, constraintLayoutEndereco;
        /// <summary>
        /// "PAGAMENTO" selects the payment-location feed and its neighbourhood stage; any other
        /// value, including null, selects the service-point feed. "PUBLIC_PAYMENT" also adds supply
        /// and client values when navigating to payment.
        /// </summary>
        private string origin;
        private string supplyNumber;
        private string clientID;
        /// <summary>
        /// Latitude and longitude are kept as text copied from the chosen service point; they are
        /// put straight into the geo URI, and the map button appears only when both are non-empty.
        /// </summary>
        private string latitude;
        private string longitude;
        private PrincipalSupplyComponent principalSupplyComponent;

        /// <summary>
        /// Service points of the chosen city, rebuilt on each city pick and searched by address
        /// when an address is picked.
        /// </summary>
        private List<Lojas> listaPontos { get; set; }
        /// <summary>
        /// Full service-point feed; it stays null if the download or parsing failed.
        /// </summary>
        private List<Lojas> lojasAtendimento { get; set; }
        /// <summary>
        /// Payment points in the chosen city and neighbourhood that have a non-empty address, since
        /// the address text is the lookup key later.
        /// </summary>
        private List<LojasPagamento> listaPontosPagamento { get; set; }
        /// <summary>
        /// One entry per distinct non-empty neighbourhood in the chosen city; only its bairro value
        /// is used.
        /// </summary>
        private List<LojasPagamento> listaBairrosPagamento { get; set; }
        /// <summary>
        /// Full payment-location feed; it stays null if the download or parsing failed.
        /// </summary>
        private List<LojasPagamento> lojasPagamento { get; set; }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.payment_fragment;
        }

        /// <summary>
        /// Looks up every view and hides the neighbourhood container and the neighbourhood and
        /// address fields until a city is picked. It also attaches the map and exit click handlers
        /// once.
        /// </summary>
        public override void FindViews(View view)
        {
            constraintLayoutBairro = view.FindViewById<ConstraintLayout>(Resource.Id.payment_linear_search_city);
            constraintLayoutBairro.Visibility = ViewStates.Gone;
            constraintLayoutEndereco = view.FindViewById<ConstraintLayout>(Resource.Id.payment_relative_search_neighborhood);
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.payment_custom_toolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.payment_view_state);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.payment_finish_process);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.payment_principal_supply_component);
            totalPaymentAmountTextView = view.FindViewById<TextView>(Resource.Id.payment_item_total_amount_value_text_view);
            pontoNome = view.FindViewById<TextView>(Resource.Id.payment_item_nome_ponto);
            pontoEndereco = view.FindViewById<TextView>(Resource.Id.payment_item_endereco_ponto);            
            mapButton = view.FindViewById<AppCompatButton>(Resource.Id.payment_map_button);
            mapButton.Click += MapButton_Click;
            paymentListRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.payment_invoice_list_recycler_view);
            totalAmountInvoiceSelectedTextView = view.FindViewById<TextView>(Resource.Id.payment_total_amount_invoice_selected_text_view);
            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.payment_next_button);
            autoComplete = view.FindViewById<AutoCompleteTextView>(Resource.Id.payment_autocomplete);
            autoCompleteBairro = view.FindViewById<AutoCompleteTextView>(Resource.Id.payment_autocomplete_bairro);
            // Invisible keeps the field's space in the layout, while the container above uses Gone
            // and takes no space.
            autoCompleteBairro.Visibility = ViewStates.Invisible;
            autoCompleteEndereco = view.FindViewById<AutoCompleteTextView>(Resource.Id.payment_autocomplete_endereco);
            autoCompleteEndereco.Visibility = ViewStates.Invisible;
            totalPaymentAmountTextView = view.FindViewById<TextView>(Resource.Id.payment_item_total_amount_value_text_view);
            exitButton = view.FindViewById<AppCompatButton>(Resource.Id.payment_exit_card_button);
            exitButton.Click += ExitButton_Click;
        }

        /// <summary>
        /// Leaves the location screen for the profile screen using the default navigation
        /// animation.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Navigate(Resource.Id.action_payment_points_to_profile)
               .SetAnimation(NavigationAnims.AnimType.DEFAULT)
               .Execute();
        }

        /// <summary>
        /// Builds a geo: URI from the stored coordinates and the shown point name, then starts a
        /// view intent for it. If starting the activity throws, for example when no app handles geo
        /// URIs, a toast is shown instead.
        /// </summary>
        private void MapButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Example: latitude "-1.45", longitude "-48.5", and name "Rua A" give
                // "geo:-1.45,-48.5?q=-1.45,-48.5 (Rua A)", with the point repeated as the query so
                // the pin carries the label.
                string geoUri = "geo:" + latitude + "," + longitude + "?q=" + latitude + "," + longitude + " (" + pontoNome.Text + ")";
                Android.Net.Uri gmmIntentUri = Android.Net.Uri.Parse(geoUri);
                Intent mapIntent = new Intent(Intent.ActionView, gmmIntentUri);
                mapIntent.AddFlags(ActivityFlags.ForwardResult);
                mapIntent.AddFlags(ActivityFlags.PreviousIsTop);
                mapIntent.SetData(gmmIntentUri);
                StartActivity(mapIntent);
            }
            catch
            {
                Toast.MakeText(Context, "Não foi possível abrir o mapa.", ToastLength.Long).Show();
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // GetExtras must run before SetTitle and before the feed branch below, because both
            // read origin.
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            GetExtras();
            SetTitle();
            ShowBottomNav(true);
            presenter = new PaymentPresenter(this);
            layoutManager = new LinearLayoutManager(Context);

            // Only "PAGAMENTO" loads the payment feed; every other origin loads the service-point
            // feed.
            if (origin != "PAGAMENTO")
            {
                // The download blocks the calling thread and returns null on any failure; in that
                // case the city field gets no adapter and the feed field stays null.
                var tmpLojas = GetJsonAtendimento();

                if (tmpLojas != null)
                {
                    lojasAtendimento = tmpLojas;

                    List<Lojas> tmpMunicipio = new List<Lojas>();

                    foreach (var item in lojasAtendimento)
                    {
                        // Keeps the first entry for each non-null city. For example, cities Belém,
                        // Ananindeua, Belém and null leave two entries, which are then sorted into
                        // Ananindeua, Belém.
                        if (tmpMunicipio.Where(x => x.municipio == item.municipio).Count() == 0 && item.municipio != null)
                        {
                            tmpMunicipio.Add(item);
                        }
                    }
                    var municipios = tmpMunicipio.OrderBy(x => x.municipio).Select(x => x.municipio).ToArray();
                    var ArrayAdapterCity = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerItem, municipios);
                    autoComplete.Adapter = ArrayAdapterCity;
                }
            }
            else
            {
                var tmpLojas = GetJsonPagamento();

                if (tmpLojas != null)
                {
                    lojasPagamento = tmpLojas;

                    List<LojasPagamento> tmpMunicipio = new List<LojasPagamento>();

                    foreach (var item in lojasPagamento)
                    {
                        if (tmpMunicipio.Where(x => x.municipio == item.municipio).Count() == 0 && item.municipio != null)
                        {
                            tmpMunicipio.Add(item);
                        }
                    }
                    // The same distinct, sorted city extraction as above, applied to the payment
                    // feed.
                    var municipios = tmpMunicipio.OrderBy(x => x.municipio).Select(x => x.municipio).ToArray();
                    var ArrayAdapterCity = new ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleSpinnerItem, municipios);
                    autoComplete.Adapter = ArrayAdapterCity;
                }
            }

            // The city handlers are attached whether or not the feed loaded.
            autoComplete.ItemClick += AutoComplete_ItemClick;
            autoComplete.Click += AutoComplete_Click;
        }

        /// <summary>
        /// Tapping the city field to search again clears the neighbourhood, the address, the shown
        /// point and the map button, so details from the previous choice do not remain.
        /// </summary>
        private void AutoComplete_Click(object sender, EventArgs e)
        {
            CleanFields();
        }

        private void CleanFields()
        {
            string empty = String.Empty;
            autoCompleteEndereco.Text = empty;
            autoCompleteBairro.Text = empty;
            pontoEndereco.Text = empty;
            pontoNome.Text = empty;
            this.mapButton.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Moves the text cursor to the start of each of the three fields after they change.
        /// </summary>
        private void PositionCursor()
        {
            autoComplete.SetSelection(0);
            autoCompleteBairro.SetSelection(0);
            autoCompleteEndereco.SetSelection(0);
        }
        /// <summary>
        /// Reacts to a city pick by filling the next stage: addresses directly in service mode, or
        /// distinct neighbourhoods in payment mode. It reads the city from the field's text rather
        /// than from the clicked position.
        /// </summary>
        private void AutoComplete_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            autoCompleteEndereco.Text = "";
            autoCompleteBairro.Text = "";
            if (autoComplete.Text != null)
            {
                if (origin != "PAGAMENTO")
                {
                    string strMunicipio = autoComplete.Text;
                    listaPontos = new List<Lojas>();

                    foreach (var item in lojasAtendimento.Where(x => x.municipio == strMunicipio))
                    {
                        listaPontos.Add(item);
                    }
                    // Addresses are used in feed order, with no sorting or removal of duplicates,
                    // unlike the city list.
                    var enderecos = listaPontos.Select(x => x.endereco).ToArray();
                    var ArrayAdapter = new Android.Widget.ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleListItem1, enderecos);
                    autoCompleteEndereco.Adapter = ArrayAdapter;
                    autoCompleteEndereco.Visibility = ViewStates.Visible;
                    autoCompleteEndereco.ItemClick += AutoCompleteEndereco_ItemClick;

                }
                else
                {
                    string strMunicipio = autoComplete.Text;

                    listaBairrosPagamento = new List<LojasPagamento>();

                    // Skips null or empty neighbourhoods and keeps the first entry for each name.
                    // The names are sorted below for the dropdown.
                    foreach (var item in lojasPagamento.Where(x => x.municipio == strMunicipio))
                        {
                            if (!string.IsNullOrEmpty(item.bairro))
                            {
                            if (listaBairrosPagamento.Where(x => x.bairro == item.bairro).Count() == 0)
                            {
                                listaBairrosPagamento.Add(item);
                            }
                            }
                        }
                    var bairros = listaBairrosPagamento.OrderBy(x => x.bairro).Select(x => x.bairro).ToArray();
                    var ArrayAdapter = new Android.Widget.ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleListItem1, bairros);
                    autoCompleteBairro.Adapter = ArrayAdapter;
                    autoCompleteBairro.Visibility = ViewStates.Visible;
                    // The neighbourhood container is only shown in payment mode; in service mode
                    // it stays hidden from FindViews onward.
                    constraintLayoutBairro.Visibility = ViewStates.Visible;
                    autoCompleteBairro.ItemClick += AutoCompleteBairro_ItemClick;
                }
                PositionCursor();
                
            }
        }

        /// <summary>
        /// Reacts to a neighbourhood pick in payment mode by clearing the shown point and filling
        /// the address field from the payment feed. The filter uses both the neighbourhood and the
        /// city text.
        /// </summary>
        private void AutoCompleteBairro_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            autoCompleteEndereco.Text = "";
            pontoNome.Text = string.Empty;
            pontoEndereco.Text = string.Empty;

            if (autoCompleteBairro.Text != null)
            {
                string strBairro = autoCompleteBairro.Text;

                listaPontosPagamento = new List<LojasPagamento>();
                // Matches on the neighbourhood name within the chosen city of the payment feed.
                string strMunicipio = autoComplete.Text;
                foreach (var item in lojasPagamento.Where(x => x.bairro == strBairro && x.municipio == strMunicipio))
                {
                    if (!string.IsNullOrEmpty(item.endereco))
                    {
                        listaPontosPagamento.Add(item);
                    }
                }
                var enderecos = listaPontosPagamento.Select(x => x.endereco).ToArray();
                var ArrayAdapter = new Android.Widget.ArrayAdapter<string>(this.Context, Android.Resource.Layout.SimpleListItem1, enderecos);
                autoCompleteEndereco.Adapter = ArrayAdapter;
                autoCompleteEndereco.Visibility = ViewStates.Visible;
                autoCompleteEndereco.ItemClick += AutoCompleteEndereco_ItemClick;
                PositionCursor();
            }
        }

        /// <summary>
        /// Looks up the picked address in the list built by the previous stage and shows that
        /// point's details. When several entries share the address text, the first one wins.
        /// </summary>
        private void AutoCompleteEndereco_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string strPonto = autoCompleteEndereco.Text;
            pontoNome.Text = string.Empty;
            pontoEndereco.Text = string.Empty;

            if (origin != "PAGAMENTO")
            {
                // Service mode: stores the coordinates for the map button, shows the address as
                // the point name, and puts the opening hours, or a fixed "not informed" text, in
                // the second label.
                latitude = listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().latitude;
                longitude = listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().longitude;
                pontoNome.Text = listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().endereco;
                if (!string.IsNullOrEmpty(listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().funcionamento))
                {
                    pontoEndereco.Text = "Horário:" + listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().funcionamento;
                }
                else
                {
                    pontoEndereco.Text = "Horário: Não informado.";
                }

                // The map button only appears when both coordinates are non-empty; otherwise it
                // stays in whatever state CleanFields or FindViews left it.
                if (origin != "PAGAMENTO" && !string.IsNullOrEmpty(latitude) && !string.IsNullOrEmpty(longitude))
                {
                    this.mapButton.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                // Payment mode builds three lines in pontoNome: the name, then the address
                // followed by the neighbourhood, then the type. Example: nome "Loja A", endereco
                // "Rua 1", bairro "Centro", tipo "Lotérica" give "Loja A\nRua 1 Centro\nLotérica".
                pontoNome.Text = listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().nome;
                pontoNome.Text += System.Environment.NewLine;
                if (!string.IsNullOrEmpty(listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().endereco))
                {
                    pontoNome.Text += listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().endereco;
                }

                // The neighbourhood is appended only when both it and the address are non-empty;
                // the else branch appends the empty or null neighbourhood, which adds no text.
                if (!string.IsNullOrEmpty(listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().bairro))
                {
                    if (!string.IsNullOrEmpty(listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().endereco))
                    {
                        pontoNome.Text += " " +  listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().bairro; 
                    }
                }
                else
                {
                    pontoNome.Text += listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().bairro;
                }
                pontoNome.Text += System.Environment.NewLine;
                pontoNome.Text += listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().tipo;
            }
            PositionCursor();
        }

        /// <summary>
        /// Downloads the whole payment-location JSON from the backend with a blocking WebClient
        /// read and deserializes it into a list. Any exception, whether from the network, the
        /// stream or the JSON, gives null, which OnViewCreated treats as "no data".
        /// </summary>
        private List<LojasPagamento> GetJsonPagamento()
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    Stream stream = wc.OpenRead(Data.services.Properties.ServicesConstants.BACKEND_URL + "/locais-de-pagamento/service_points/jsonFile");
                    string content;
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        content = sr?.ReadToEnd();
                    }
                    return JsonConvert.DeserializeObject<List<LojasPagamento>>(content);
                }
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Same download-and-parse steps as GetJsonPagamento, applied to the service-point endpoint
        /// and the Lojas type, with null on any exception.
        /// </summary>
        private List<Lojas> GetJsonAtendimento()
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    Stream stream = wc.OpenRead(Data.services.Properties.ServicesConstants.BACKEND_URL + "/pontos-de-atendimento/service_points/jsonFile");
                    string content;
                    using (StreamReader sr = new StreamReader(stream))
                    {
                        content = sr?.ReadToEnd();
                    }
                    return JsonConvert.DeserializeObject<List<Lojas>>(content);
                }
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// origin becomes null when the fragment has no arguments, which selects service-point
        /// mode.
        /// </summary>
        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
        }

        /// <summary>
        /// The toolbar title follows the same "PAGAMENTO" check as the data loading, and the back
        /// button is always shown.
        /// </summary>
        private void SetTitle()
        {
            if (origin == "PAGAMENTO")
            {
                customToolbar.SetTitle(Resources.GetString(Resource.String.tela_locais_pagamento));
            }
            else
            {
                customToolbar.SetTitle(Resources.GetString(Resource.String.tela_pontos_de_atendimento));
            }
            customToolbar.ShowBackButton(true);
        }

        
        /// <summary>
        /// Gives the presenter the view-state component so it can switch between loading, success
        /// and failure states.
        /// </summary>
        public ViewStateComponent ShowState()
        {
            return viewStateComponent;
        }

        /// <summary>
        /// Passes the invoices on as a JSON string together with the origin. "PUBLIC_PAYMENT" also
        /// adds the supply number stored by SetPaymentInvoiceList and the client id. The back stack
        /// is popped up to and including the given destination.
        /// </summary>
        public void NavigateToPaymentMethod(List<GetHistoricalInvoicesListaFactura> item, bool oneDebt = false)
        {
            bundle.PutString("ORIGIN", origin);
            bundle.PutString("INVOICES_LIST", Newtonsoft.Json.JsonConvert.SerializeObject(item));
            if (origin == "PUBLIC_PAYMENT")
            {
                bundle.PutString("SUPPLY_NUMBER", supplyNumber);
                bundle.PutString("CLIENT_ID", clientID);
            }
            this.Navigate(Resource.Id.action_payment_point_to_payment_method)
                .SetExtra(bundle)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetPopUpTo(Resource.Id.action_home_to_payment_point, true)
                .Execute();
        }

        /// <summary>
        /// Stores the code as the supply number and shows the total of all invoice amounts. Each
        /// Cantidad is parsed with the invariant culture, so "10.50" and "4.25" sum to 14.75. The
        /// sum is turned back into text with the current culture before CurrencyUtils formats it. A
        /// Cantidad that is not a number makes double.Parse throw.
        /// </summary>
        public void SetPaymentInvoiceList(List<GetHistoricalInvoicesListaFactura> paymentInvoices, string codigo)
        {
            supplyNumber = codigo;
            totalPaymentAmountTextView.Text = CurrencyUtils.FormattedCurrency(paymentInvoices.Select(
                item => double.Parse(item.Cantidad, CultureInfo.InvariantCulture.NumberFormat)
            ).Sum().ToString());

            paymentListRecyclerView.SetLayoutManager(layoutManager);
            // A new divider decoration is added on each call to this method.
            paymentListRecyclerView.AddItemDecoration(new DividerItemDecoration(Context, layoutManager.Orientation));
           
            adapter = new PaymentItemListAdapter(paymentInvoices);
            adapter.OnItemClick += (sender, point) =>
            {

            };

            paymentListRecyclerView.SetAdapter(adapter);
            // The success state is only shown after the adapter is set, so the list is filled when
            // it becomes visible.
            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// Public-flow message for having no debt: it shows the success state, a congratulations
        /// title and text, and an exit button, and passes true to Show.
        /// </summary>
        public void ShowPublicNoDebt()
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                .SetTitle(GetString(Resource.String.congratulations_label))
                .AddText(GetString(Resource.String.payment_message_no_debit_error), false)
                .AddExitButton()
                .Show(true);
        }

        /// <summary>
        /// Shows the no-debt message with lastPaymentDate inserted into the description resource,
        /// plus a button that opens the payment history.
        /// </summary>
        public void ShowNoDebt(string lastPaymentDate)
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                .SetTitle(GetString(Resource.String.payment_error_message_no_debt))
                .AddText(GetString(Resource.String.payment_error_message_no_debt_description, lastPaymentDate), false)
                .AddPrimaryButton(GetString(Resource.String.historical_payment_button_history), NavigateToHistoricalPayment)
                .Show(false);
        }

        public void NavigateToHistoricalPayment()
        {
            this.Navigate(Resource.Id.action_home_to_historical_payment)
               .SetAnimation(NavigationAnims.AnimType.DEFAULT)
               .Execute();
        }

        /// <summary>
        /// Shows the failure state with its back button turned on.
        /// </summary>
        public void ShowError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }

        /// <summary>
        /// Hands over to the base class's SSL exception navigation, passing -1.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
