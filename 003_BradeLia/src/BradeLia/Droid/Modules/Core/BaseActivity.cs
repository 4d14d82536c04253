/*
 * Base activity that starts Adobe analytics when it is created, ends the Adobe lifecycle session
 * on pause and restarts it on the next resume. The lifeCycleEnded flag links OnPause to OnResume,
 * so the session is restarted only after a pause and not again on the first resume after OnCreate.
 * The back button pops the fragment back stack before the default behavior runs, and touches the
 * activity receives hide the soft keyboard.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using Autofac;
using BradeLia.Droid.Modules.AdobeAnalytics;

namespace BradeLia.Droid.Modules.Core
{
    [Android.App.Activity(Label = "BaseActivity")]
    public abstract class BaseActivity : AppCompatActivity
    {
        /// <summary>
        /// Subclasses return their layout resource id; nothing in this class reads it.
        /// </summary>
        public abstract int ProvideLayoutId();

        /// <summary>
        /// Set by OnPause and cleared only after OnResume restarts the lifecycle without an
        /// exception, so a failed restart is tried again on the next resume.
        /// </summary>
        private bool lifeCycleEnded;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                AdobeHelper.InitAdobeAnalytic(this.Application);
                AdobeHelper.LifeCycleOnInit(true, this.Application);
                ContainerBuilder builder = new ContainerBuilder();

                builder.Register(c => new AdobeAnalyticsService());

                //Register the type using Autofac.
                builder.RegisterType<AdobeAnalyticsService>();
                builder.RegisterInstance<AdobeAnalyticsService>(new AdobeAnalyticsService());
                builder.Build();
            }
            catch (Com.Adobe.Marketing.Mobile.InvalidInitException e)
            {
                // Only InvalidInitException is caught here; any other exception from the Adobe
                // setup or the container build leaves OnCreate.
                Android.Util.Log.Error("MainActivity::onCreate()->", e.Message);
            }
        }

        public override void OnBackPressed()
        {
            // While any fragment transaction is on the back stack, back pops the topmost one at
            // once; the base behavior runs only when the stack is empty.
            if (this.SupportFragmentManager.BackStackEntryCount > 0)
            {
                this.SupportFragmentManager.PopBackStackImmediate();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Context.InputMethodService);
            // The keyboard is hidden only while an input method is active, and the event still
            // goes on to the base handler.
            if (inputMethodManager.IsActive)
            {
                inputMethodManager?.HideSoftInputFromWindow(CurrentFocus?.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            }

            return base.OnTouchEvent(e);
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (this.lifeCycleEnded)
            {
                try
                {
                    // The flag is reset only after this call returns, so an InvalidInitException
                    // keeps it true.
                    AdobeHelper.LifeCycleOnInit(true, this.Application);
                    this.lifeCycleEnded = false;
                }
                catch (Com.Adobe.Marketing.Mobile.InvalidInitException e)
                {
                    Android.Util.Log.Error("MainActivity::onResume()->", e.Message);
                }
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Pausing ends the Adobe lifecycle session started in OnCreate or OnResume, passing false with no
            // application.
            AdobeHelper.LifeCycleOnInit(false, null);
            this.lifeCycleEnded = true;
        }
    }
}
