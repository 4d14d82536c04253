/*
 * Abstract base for the app's activities. It starts Adobe analytics and lifecycle tracking in
 * OnCreate, pauses lifecycle tracking in OnPause and restarts it on the next OnResume. It also
 * pops the support fragment back stack before letting Back leave the activity, and hides the soft
 * keyboard on touches. Subclasses supply their layout through ProvideLayoutId.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using Autofac;
using Com.Adobe.Marketing.Mobile;
using JallaRix.Droid.Modules.AdobeAnalytics;
using Java.Lang;

namespace JallaRix.Droid.Modules.Core
{
    /// <summary>
    /// Clase Base para la creación de las actividades para darles el look and feel de la aplicación.
    /// </summary>
    [Activity(Label = "BaseActivity")]
    public abstract class BaseActivity : AppCompatActivity
    {
        public abstract int ProvideLayoutId();

        /// <summary>
        /// Set by OnPause and cleared once OnResume restarts tracking, so the first resume after
        /// OnCreate does not start tracking a second time.
        /// </summary>
        private bool lifeCycleEnded;

        /// <summary>
        /// Metodo que hace override al OnCreate de la item
        /// </summary>

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Only InvalidInitException is caught and logged; any other exception from this setup
            // propagates out of OnCreate.
            try
            {
                AdobeHelper.InitAdobeAnalytic(this.Application);
                AdobeHelper.LifeCycleOnInit(true, this.Application);

                var builder = new ContainerBuilder();

                builder.Register<AdobeAnalyticsService>(c =>
                {
                    var searchRepo = new AdobeAnalyticsService();
                    return searchRepo;
                });

                builder.RegisterType<AdobeAnalyticsService>();
                builder.RegisterInstance(new AdobeAnalyticsService());
                builder.Build();
            }
            catch (InvalidInitException ex)
            {
                Android.Util.Log.Error("MainActivity::onCreate()->", ex.Message);
            }
        }

        public override void OnBackPressed()
        {
            // Each Back press pops one entry of the support fragment back stack; only an empty
            // stack falls through to the default behaviour.
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStackImmediate();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
            // Activity touch events arrive only when no view consumed them. The keyboard is hidden
            // from the focused window, if there is one, and the event still goes to the base
            // handler.
            if (imm.IsActive)
            {
                Android.Views.View view = this.CurrentFocus;
                imm?.HideSoftInputFromWindow(view?.WindowToken, HideSoftInputFlags.None);
            }
			
			return base.OnTouchEvent(e);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Lifecycle tracking paused in OnPause starts again with the activity.
            if (lifeCycleEnded)
            {
                try
                {
                    AdobeHelper.LifeCycleOnInit(true, this.Application);
                    lifeCycleEnded = false;
                }
                catch (InvalidInitException ex)
                {
                    Android.Util.Log.Error("MainActivity::onResume()->", ex.Message);
                }
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            JallaRix.Droid.Modules.AdobeAnalytics.AdobeHelper.LifeCycleOnInit(false);
            lifeCycleEnded = true;
        }
    }
}
