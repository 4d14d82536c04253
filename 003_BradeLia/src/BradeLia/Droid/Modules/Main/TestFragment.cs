/*
 * Test screen. When its view is created, it stores its arguments, sets the toolbar title and ends
 * with the bottom navigation hidden. The second button fills the FinishProcess component through
 * its fluent builder (title, success icon, two texts, two text buttons, a secondary button and an
 * extra layout) and shows it. Each of those buttons only pops a long toast with a fixed label.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Navigation;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Constants;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;


namespace BradeLia.Droid.Modules.Main
{
    public class TestFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private FinishProcess finishProcess;
        private Bundle bundle;
        private string origin;
        private AppCompatButton button;
        private AppCompatButton button2;

        public override int ProvideLayoutId() => Resource.Layout.fragment_test_view;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.test_view_finish_process);
            button = view.FindViewById<AppCompatButton>(Resource.Id.first_test_button);
            button2 = view.FindViewById<AppCompatButton>(Resource.Id.second_test_button);

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The bottom navigation is shown here and hidden again after the titles are set, so
            // its final state is hidden.
            ShowBottomNav(true);
            GetExtras();
            SetTitles();
            ShowBottomNav(false);
            button.Click += (c, e) => {
            };
            button2.Click += (c, e) =>
            {
                SetFinishProcessFragment();
            };
        }


        private void GetExtras()
        {
            // Stores the arguments bundle, which is null when none were passed.
            bundle = this.Arguments;
        }

        private void SetTitles() 
        {
            customToolbar.SetTitle("Zona de pruebas");
        }
        /// <summary>
        /// Each builder call returns the component so the calls chain. Show runs last, after every
        /// part has been added, with false as its only argument.
        /// </summary>
        private void SetFinishProcessFragment()
        {
            finishProcess.SetTitle("Não identificamos nenhum telefone celular ou e-mail, para envio do código de segurança.")
                     .SetSuccessIcon()
                     .AddText("protocolo: etc", false)
                     .AddText("Utilize nossos canais, falando com um de nossos atendentes para atualizar seus dados.", false)
                     .AddTextButton("Boleto", () => { ActionButton("exit manual"); })
                     .AddTextButton("PDF", () => { ActionButton("exit manual"); })
                     .AddSecondaryButton("Call center", () => { ActionButton("botón 1 click"); })
                     .AddExtras(Resource.Layout.call_center_dialog)
                     .Show(false);
        }

        /// <summary>
        /// Feedback for the FinishProcess buttons: a long toast showing the given label against
        /// this fragment's context.
        /// </summary>
        private void ActionButton(string text)
        {
            Toast.MakeText(this.Context, text, ToastLength.Long).Show();
        }

        /// <summary>
        /// Public entry point for hiding the bottom navigation from outside the fragment.
        /// </summary>
        public void HideBottomNav() 
        {
            ShowBottomNav(false);
        }

       
    }
}
