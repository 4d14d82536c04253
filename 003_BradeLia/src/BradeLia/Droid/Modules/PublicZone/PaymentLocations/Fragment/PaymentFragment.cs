/*
 * Lets the user find a service point or payment location by choosing a city, then (for payment
 * locations only) a neighbourhood, then an address, and shows the chosen entry's details. The
 * "ORIGIN" argument picks the mode: "PAGAMENTO" means payment locations, and any other value means
 * service points. OnViewCreated downloads the full list for that mode on a background thread and
 * fills the city dropdown. Each selection handler then filters the kept list by the previous
 * choice and feeds the next dropdown. The address handler fills the detail text and, for service
 * points, the coordinates the map button reads. GetExtras has to run first, because the title, the
 * download and every handler branch on origin.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using System.IO;

namespace BradeLia.Droid.Modules.PublicZone.PaymentLocations.Fragment
{
    /// <summary>
    /// The full downloaded list lives in lojasAtendimento or lojasPagamento, depending on mode. The
    /// selection handlers rebuild the smaller filtered lists (listaPontos, listaBairrosPagamento,
    /// listaPontosPagamento) on each choice, and later handlers read those lists.
    /// </summary>
    public class PaymentFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private FinishProcess finishProcessComponent;
        private ViewStateComponent viewStateComponent;
        private Bundle bundle = new Bundle();

        private LinearLayoutManager layoutManager;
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
        private ConstraintLayout constraintLayoutBairro;
        private ConstraintLayout constraintLayoutEndereco;
        /// <summary>
        /// Service points of the selected city, in download order; the address handler looks
        /// entries up here by exact address text.
        /// </summary>
        private List<Lojas> listaPontos { get; set; }
        /// <summary>
        /// Full service-point list from the backend; stays null if the download or the parse
        /// failed.
        /// </summary>
        private List<Lojas> lojasAtendimento { get; set; }
        private List<LojasPagamento> listaPontosPagamento { get; set; }
        /// <summary>
        /// Holds one entry for each distinct non-empty neighbourhood of the selected city; only the
        /// bairro value of each entry is used afterwards.
        /// </summary>
        private List<LojasPagamento> listaBairrosPagamento { get; set; }
        private List<LojasPagamento> lojasPagamento { get; set; }

        /// <summary>
        /// Read from the "ORIGIN" argument; the code compares it only against "PAGAMENTO", so a
        /// missing or null argument gives service-point mode.
        /// </summary>
        private string origin;
        private string supplyNumber;
        private string clientID;
        /// <summary>
        /// Set only by the address handler in service-point mode; the map button inserts both
        /// strings into the geo URI unchanged.
        /// </summary>
        private string latitude;
        private string longitude;
        private PrincipalSupplyComponent principalSupplyComponent;

        public override int ProvideLayoutId() => Resource.Layout.fragment_payment;

        /// <summary>
        /// Looks up the views and sets the starting state: the neighbourhood container is Gone,
        /// taking no layout space, while the neighbourhood and address fields are Invisible,
        /// keeping their space, until a city is chosen.
        /// </summary>
        public override void FindViews(View view)
        {
            constraintLayoutBairro = view.FindViewById<ConstraintLayout>(Resource.Id.constraintLayoutBairro);
            constraintLayoutBairro.Visibility = ViewStates.Gone;
            constraintLayoutEndereco = view.FindViewById<ConstraintLayout>(Resource.Id.constraintLayoutEndereco);
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProgress);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
            totalPaymentAmountTextView = view.FindViewById<TextView>(Resource.Id.paymentTotalAmountTextView);
            pontoNome = view.FindViewById<TextView>(Resource.Id.textPontoNome);
            pontoEndereco = view.FindViewById<TextView>(Resource.Id.textPontoEndereco);
            mapButton = view.FindViewById<AppCompatButton>(Resource.Id.buttonMapButton);
            mapButton.Click += MapButton_Click;
            paymentListRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.paymentListRecyclerView);
            totalAmountInvoiceSelectedTextView = view.FindViewById<TextView>(Resource.Id.invoiceSelectedTotalAmountTextView);
            nextAppCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.nextAppCompatButton);
            autoComplete = view.FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView2);
            autoCompleteBairro = view.FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteBairro);
            autoCompleteBairro.Visibility = ViewStates.Invisible;
            autoCompleteEndereco = view.FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteEndereco);
            autoCompleteEndereco.Visibility = ViewStates.Invisible;
            totalPaymentAmountTextView = view.FindViewById<TextView>(Resource.Id.paymentTotalAmountTextView);
            exitButton = view.FindViewById<AppCompatButton>(Resource.Id.exitButton);
            exitButton.Click += ExitButton_Click;
        }

        private void ExitButton_Click(object sender, System.EventArgs e)
        {
            // Leaves this screen by navigating to the bottom-navigation destination with the
            // default animation.
            this.Navigate(Resource.Id.menuBottomNav).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        private void MapButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The point is both the centre and the query, with the displayed name as the pin
                // label. For example, latitude "-23.5", longitude "-46.6" and name "Loja" give
                // "geo:-23.5,-46.6?q=-23.5,-46.6 (Loja)".
                string uri = "geo:" + latitude + "," + longitude + "?q=" + latitude + "," + longitude + " (" + pontoNome.Text + ")";
                var gmmIntentUri = Android.Net.Uri.Parse(uri);
                var mapIntent = new Intent(Intent.ActionView, gmmIntentUri);
                mapIntent.AddFlags(ActivityFlags.ForwardResult);
                mapIntent.AddFlags(ActivityFlags.PreviousIsTop);
                mapIntent.SetData(gmmIntentUri);
                // If no installed app handles the geo URI, StartActivity throws, and the catch
                // below turns that into a toast instead of a crash.
                StartActivity(mapIntent);
            }
            catch
            {
                // Any failure while building or starting the intent only shows a long toast; the
                // screen state is left as it was.
                ToastLength toastDuration = ToastLength.Long;
                Toast t = Toast.MakeText(Context, "Não foi possível abrir o mapa.", toastDuration);
                t.Show();
            }
        }

        /// <summary>
        /// Because this is async void, the rest of the method resumes after the download. The two
        /// city-field handlers are attached only then, whether the download succeeded or returned
        /// null.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            GetExtras();
            SetNavController(view);
            SetTitle();
            ShowBottomNav(false);
            layoutManager = new LinearLayoutManager(Context);

            if (origin != "PAGAMENTO")
            {
                // The download runs on a background thread, and the list is filled once the whole
                // file has arrived and been parsed. A null result means the request or
                // the parse failed, and the city list then stays empty.
                var lojas = await System.Threading.Tasks.Task.Run(() => GetJsonAtendimento());
                // Context is checked after the await because the fragment may have been detached
                // while the download ran; in that case nothing is bound.
                if (lojas != null && Context != null)
                {
                    this.lojasAtendimento = lojas;
                    List<Lojas> pontos = new List<Lojas>();
                    // Keeps the first entry for each city and skips entries whose city is null.
                    // For example, cities B, A, B, null yield entries for B and A, which become
                    // ["A","B"] after sorting below.
                    foreach (var item in lojasAtendimento)
                    {
                        if (pontos.Where(x=>x.municipio == item.municipio).Count() == 0 && item.municipio != null)
                        {
                            pontos.Add(item);
                        }

                    }

                    // The dropdown shows only city names in ordinal-culture string order; the
                    // selection handler later matches the field's text against these names.
                    var itensMunicipios = pontos.OrderBy(x => x.municipio).Select(x => x.municipio).ToArray();
                    var adapterMunicipios = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, itensMunicipios);
                    autoComplete.Adapter = adapterMunicipios;
                }
            } else
            {
                // Same flow as above, but for the payment-location endpoint and model.
                var lojas = await System.Threading.Tasks.Task.Run(() => GetJsonPagamento());
                if (lojas != null && Context != null)
                {
                    this.lojasPagamento = lojas;
                    List<LojasPagamento> lojasPagamentos = new List<LojasPagamento>();
                    foreach (var item in lojasPagamento)
                    {
                        // Same first-per-city de-duplication as the service-point branch, skipping
                        // entries with a null city.
                        if (lojasPagamentos.Where(x => x.municipio == item.municipio).Count() == 0 && item.municipio != null)
                        {
                            lojasPagamentos.Add(item);
                        }

                    }

                    var itensMunicipios = lojasPagamentos.OrderBy(x => x.municipio).Select(x => x.municipio).ToArray();
                    var adapterMunicipios = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, itensMunicipios);
                    autoComplete.Adapter = adapterMunicipios;
                }
            }


            // After picking a city, the user gets the next dropdown; tapping the city field clears
            // everything below it.
            autoComplete.ItemClick += AutoComplete_ItemClick;
            autoComplete.Click += AutoComplete_Click;
        }


        /// <summary>
        /// Tapping the city field resets the neighbourhood, address and detail text and hides the
        /// map button. The city text and the dropdown adapters stay as they are.
        /// </summary>
        private void AutoComplete_Click(object sender, System.EventArgs e)
        {
       
            CleanFields();
        }
        /// <summary>
        /// Writes an empty string to every downstream field. This leaves the already-built
        /// neighbourhood and address adapters in place until the next city selection replaces them.
        /// </summary>
        private void CleanFields()
        {

            var novaString = string.Empty;
            autoCompleteEndereco.Text = novaString;
            autoCompleteBairro.Text = novaString;
            pontoEndereco.Text = novaString;
            pontoNome.Text = novaString;
            this.mapButton.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// On an AutoCompleteTextView, SetSelection(0) moves the text cursor to the start, so long
        /// entries show their beginning rather than their end.
        /// </summary>
        private void PositionCursor()
        {
            autoComplete.SetSelection(0);
            autoCompleteBairro.SetSelection(0);
            autoCompleteEndereco.SetSelection(0);
        }

        /// <summary>
        /// Runs when a city is picked from the dropdown. It clears the neighbourhood and address
        /// text, then builds the next dropdown from the full list, filtered by exact equality with
        /// the city field's text.
        /// </summary>
        private void AutoComplete_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            autoCompleteEndereco.Text = "";
            autoCompleteBairro.Text = "";
            

            if (autoComplete.Text != null)
            {
                if (origin != "PAGAMENTO")
                {
                    var strMunicipio = autoComplete.Text;
                    this.listaPontos = new List<Lojas>();
                    List<string> enderecos = new List<string>();

                    // In service-point mode there is no neighbourhood step: every address of the
                    // city is listed, in download order, without de-duplication or sorting.
                    foreach (var item in this.lojasAtendimento.Where(x => x.municipio == strMunicipio))
                    {
                        this.listaPontos.Add(item);
                    }

                    var itensEnderecos = listaPontos.Select(x => x.endereco).ToArray();
                    var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, itensEnderecos);
                    autoCompleteEndereco.Adapter = adapter;
                    autoCompleteEndereco.Visibility = ViewStates.Visible;


                    // Picking an address next goes to AutoCompleteEndereco_ItemClick, which reads
                    // listaPontos built just above.
                    autoCompleteEndereco.ItemClick += AutoCompleteEndereco_ItemClick;
                }
                else
                {
                    var strMunicipio = autoComplete.Text;
                    this.listaBairrosPagamento = new List<LojasPagamento>();
                    List<string> enderecos = new List<string>();

                    foreach (var item in this.lojasPagamento.Where(x=>x.municipio == strMunicipio))
                    {
                        // An entry is kept only if its neighbourhood is non-empty and not yet
                        // present, so each neighbourhood appears once.
                        if (!string.IsNullOrEmpty(item.bairro) && this.listaBairrosPagamento.Where(x => x.bairro == item.bairro).Count() == 0)
                        {
                            this.listaBairrosPagamento.Add(item);
                        }
                    }

                    var itensBairros = this.listaBairrosPagamento.OrderBy(x => x.bairro).Select(x => x.bairro).ToArray();
                    var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, itensBairros);
                    autoCompleteBairro.Adapter = adapter;
                    autoCompleteBairro.Visibility = ViewStates.Visible;
                    // The container must also be made visible, because FindViews set it to Gone
                    // and the field inside would otherwise stay hidden.
                    constraintLayoutBairro.Visibility = ViewStates.Visible;
                    autoCompleteBairro.ItemClick += AutoCompleteBairro_ItemClick;
                }

                PositionCursor();

                


            }

           
        }

        /// <summary>
        /// Runs when a neighbourhood is picked in payment mode. It clears the address and both
        /// detail fields, then lists the addresses of that neighbourhood within the selected city.
        /// </summary>
        private void AutoCompleteBairro_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            this.autoCompleteEndereco.Text = "";
            this.pontoNome.Text = string.Empty;
            this.pontoEndereco.Text = string.Empty;
            if (this.autoCompleteBairro.Text != null)
            {
                var strBairro = this.autoCompleteBairro.Text;
                this.listaPontosPagamento = new List<LojasPagamento>();
                List<string> enderecos = new List<string>();

                // This filters on the neighbourhood and the selected city, so a neighbourhood name
                // shared by two cities lists addresses from the chosen city only.
                var strMunicipio = this.autoComplete.Text;
                foreach (var item in this.lojasPagamento.Where(x => x.bairro == strBairro && x.municipio == strMunicipio))
                {
                    // Entries without an address are skipped, because the address handler finds
                    // the entry by its address text.
                    if (!string.IsNullOrEmpty(item.endereco))
                    {
                        this.listaPontosPagamento.Add(item);
                    }
                }

                var itensEnderecos = listaPontosPagamento.Select(x => x.endereco).ToArray();
                var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, itensEnderecos);
                this.autoCompleteEndereco.Adapter = adapter;
                autoCompleteEndereco.Visibility = ViewStates.Visible;
                this.autoCompleteEndereco.ItemClick += AutoCompleteEndereco_ItemClick;
                PositionCursor();
            }
        }

        /// <summary>
        /// The entry is found by matching the chosen address text in the filtered list; if two
        /// entries share an address, the first one in list order supplies the details.
        /// </summary>
        private void AutoCompleteEndereco_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var strPonto = this.autoCompleteEndereco.Text;
            this.pontoNome.Text = string.Empty;
            this.pontoEndereco.Text = string.Empty;

            if (origin != "PAGAMENTO")
            {
                this.latitude = this.listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().latitude;
                this.longitude = this.listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().longitude;
                // In service-point mode, the name field shows the entry's address, and the second
                // field shows its opening hours or the fallback text.
                this.pontoNome.Text = this.listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().endereco;
                if (!string.IsNullOrEmpty(this.listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().funcionamento))
                {
                    this.pontoEndereco.Text = "Horário:" + this.listaPontos.Where(x => x.endereco == strPonto).FirstOrDefault().funcionamento;
                }
                else
                {
                    this.pontoEndereco.Text = "Horário: Não informado.";
                }
                // The map button is only ever made visible here, and only when both coordinates
                // are non-empty; CleanFields hides it again.
                if (origin != "PAGAMENTO" && !string.IsNullOrEmpty(latitude) && !string.IsNullOrEmpty(longitude))
                {
                    this.mapButton.Visibility = ViewStates.Visible;
                }
            }
            else
            {

                // In payment mode, all details go into pontoNome as three lines, and pontoEndereco
                // stays empty. For example, nome "Loja X", endereco "Rua 1", bairro "Centro" and
                // tipo "Banco" give "Loja X", then "Rua 1 Centro", then "Banco".
                this.pontoNome.Text = this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().nome;
                this.pontoNome.Text = this.pontoNome.Text + System.Environment.NewLine;
                if (!string.IsNullOrEmpty(this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().endereco))
                {
                    this.pontoNome.Text = this.pontoNome.Text +  this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().endereco;
                }

                // The neighbourhood is appended after a space only when both it and the address
                // are non-empty. The else branch appends an empty or null neighbourhood, which
                // adds no characters.
                if (!string.IsNullOrEmpty(this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().bairro))
                {
                    if (!string.IsNullOrEmpty(this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().endereco))
                    {
                        this.pontoNome.Text = this.pontoNome.Text + " " + this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().bairro;
                    }
                }
                else
                {
                    this.pontoNome.Text = this.pontoNome.Text + this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().bairro;
                }
                this.pontoNome.Text = this.pontoNome.Text + System.Environment.NewLine;
                this.pontoNome.Text = this.pontoNome.Text + this.listaPontosPagamento.Where(x => x.endereco == strPonto).FirstOrDefault().tipo;

            }
           
            
            PositionCursor();

            
        }

        /// <summary>
        /// Called through Task.Run, so the network read happens off the UI thread. It reads the
        /// whole response body, then parses it as a JSON array of payment locations. Any exception,
        /// such as an unreachable host, an HTTP error status or malformed JSON, makes it return
        /// null.
        /// </summary>
        private List<LojasPagamento> GetJsonPagamento()
        {
            try
            {

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    var stream = wc?.OpenRead(Data.services.Properties.ServicesConstants.BACKEND_URL + "/locais-de-pagamento/service_points/jsonFile");

                    string jsonResult;
                    using (var reader = new StreamReader(stream))
                    {
                        jsonResult = reader?.ReadToEnd();
                    }

                    var model = JsonConvert.SerializeObject(jsonResult);
                    return JsonConvert.DeserializeObject<List<LojasPagamento>>(jsonResult);
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Same download-and-parse steps as GetJsonPagamento, but against the service-point
        /// endpoint and the Lojas model; any exception also gives null.
        /// </summary>
        private List<Lojas> GetJsonAtendimento()
        {
            try
            {

                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    var stream = wc.OpenRead(Data.services.Properties.ServicesConstants.BACKEND_URL + "/pontos-de-atendimento/service_points/jsonFile");

                    string jsonResult;
                    using (var reader = new StreamReader(stream))
                    {
                        jsonResult = reader?.ReadToEnd();
                    }

                    var model = JsonConvert.SerializeObject(jsonResult);
                    return JsonConvert.DeserializeObject<List<Lojas>>(jsonResult);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// If the fragment has no arguments, origin becomes null, which the rest of the code treats
        /// as service-point mode.
        /// </summary>
        private void GetExtras() => origin = Arguments?.GetString("ORIGIN");

        /// <summary>
        /// The toolbar title follows the same mode choice as the download: payment locations only
        /// for "PAGAMENTO", service points otherwise.
        /// </summary>
        private void SetTitle()
        {
            if (origin == "PAGAMENTO")
            {
                customToolbar.SetTitle(Resources.GetString(Resource.String.payments_locales));
            }
            else
            {
                customToolbar.SetTitle(Resources.GetString(Resource.String.services_points));
            }
            customToolbar.ShowBackButton(true);
        }

        /// <summary>
        /// Gives callers direct access to the view-state component, so they can switch loading,
        /// success and fail states themselves.
        /// </summary>
        public ViewStateComponent ShowState() => viewStateComponent;

        /// <summary>
        /// Switches to the success state, then shows the finish panel with a completion title, one
        /// text line and an exit button.
        /// </summary>
        public void ShowPublicNoDebt()
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                .SetTitle(GetString(Resource.String.all_payment_complete))
                .AddText(GetString(Resource.String.all_public_payment_zone), false)
                .AddExitButton()
                .Show(true);
        }

        /// <summary>
        /// The last payment date is formatted into the string resource's placeholder. The primary
        /// button on the panel leads to the payment history through NavigateToHistoricalPayment.
        /// </summary>
        public void ShowNoDebt(string lastPaymentDate)
        {
            viewStateComponent.ShowSuccessState();
            finishProcessComponent
                .SetTitle(GetString(Resource.String.physical_invoice_payment_no_debt_title))
                .AddText(GetString(Resource.String.physical_invoice_payment_last_payment, lastPaymentDate), false)
                .AddPrimaryButton(GetString(Resource.String.physical_invoice_payment_no_debt_cta), NavigateToHistoricalPayment)
                .Show(false);
        }

        /// <summary>
        /// Uses the navigation action from this fragment to the historical payments fragment, with
        /// the default animation.
        /// </summary>
        public void NavigateToHistoricalPayment() => this.Navigate(Resource.Id.action_paymentFragment_to_historicalPaymentsFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();

        /// <summary>
        /// Enables the component's back button before switching to the fail state.
        /// </summary>
        public void ShowError() => viewStateComponent
            .ActivateBackButton()
            .ShowFailState();
    }
}
