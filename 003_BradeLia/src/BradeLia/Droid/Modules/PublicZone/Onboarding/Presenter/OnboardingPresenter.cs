/*
 * Drives the onboarding carousel. A repeating timer advances a page counter that wraps after the
 * third page and pushes the page to the view on the UI thread. The view reports manual page
 * changes through SetPageSelected. Pressing start stores true under the flagOnboarding preference
 * key and asks the view to navigate.
 */
using Android.App;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.Onboarding.IView;
using System.Timers;
using Xamarin.Essentials;
using static Android.OS.Bundle;

namespace BradeLia.Droid.Modules.PublicZone.Onboarding.Presenter
{
    public class OnboardingPresenter : BasePresenter
    {
        private IOnboardingView view;
        private int currentPage;
        private Timer timer;
        private Activity context;

        private string key = "flagOnboarding";

        public OnboardingPresenter(IOnboardingView onboargingView, Activity context) 
        {
            view = onboargingView;
            this.context = context;
        }

        public void OnClickedStartButton()
        {
            Preferences.Set(key, true);
            view.NavigateToPublicHome();
        }

        public void SetPageSelected(int position)
        {
            this.currentPage = position;
        }
        
        /// <summary>
        /// Each call stops the previous timer before creating a new one.
        /// </summary>
        public void SetCarouselStart()
        {
            timer?.Dispose();
            timer = new Timer();
            // The interval is in milliseconds, so the page changes every 3 seconds. AutoReset
            // repeats the event until the timer is stopped.
            timer.Interval = 3000;       
            timer.Elapsed += OnTimedEvent;
            timer.AutoReset = true;
            timer.Enabled = true;
        }

        public void StopCarousel()
        {
            timer.Stop();
        }

        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Wraps to match the adapter's three pages. From page 2 the counter goes to 3 and is
            // reset to 0, so the carousel returns to the first slide.
            currentPage++;
            if (currentPage == 3)
            {
                currentPage = 0;
            }

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the view update is
            // posted to the UI thread. The null check skips ticks arriving after OnDestroy.
            context.RunOnUiThread(delegate ()
            {
                view?.SetPage(currentPage);
            });
            
        }

        /// <summary>
        /// Stops the timer and clears the view.
        /// </summary>
        public override void OnDestroy()
        {
            timer?.Dispose();
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
