/*
 * Starts the Google Play in-app review flow against MainActivity.Instance. It can start at once,
 * after a delay, or through the Play Core testing manager. Each path requests a review flow and
 * attaches an OnCompleteListener that receives the manager used.
 */
using System;
using Android.OS;
using BradeLia.Droid.Modules.Main;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Xamarin.Google.Android.Play.Core.Tasks;
using Xamarin.Google.Android.Play.Core.Review;
using Xamarin.Google.Android.Play.Core.Review.Testing;

namespace BradeLia.Droid.Modules.Commons.InAppReview.Fragment
{
    public class InAppReviewFragment : IInAppReview
    {
        public void LaunchReview() {
            // The review manager is created on every call from the current MainActivity instance,
            // so that activity must exist.
            IReviewManager reviewManager = ReviewManagerFactory.Create(MainActivity.Instance);
            Task requestReviewFlow = reviewManager.RequestReviewFlow();
            requestReviewFlow.AddOnCompleteListener(new OnCompleteListener(reviewManager));
        }

        public void LaunchReviewTimer(long delayInMilliseconds) {
            // A parameterless Handler posts to the calling thread's looper, so this must be called
            // from a thread that has one, such as the UI thread.
            new Android.OS.Handler().PostDelayed(new Action(() => {
                LaunchReview();
            }), delayInMilliseconds);
        }

        public bool LaunchReviewTest() {
            // Uses FakeReviewManager from the Play Core testing package. The return value is
            // IsSuccessful read right after the listener is attached.
            FakeReviewManager reviewManager = new FakeReviewManager(MainActivity.Instance);
            Task requestReviewFlow = reviewManager.RequestReviewFlow();
            requestReviewFlow.AddOnCompleteListener(new OnCompleteListener(reviewManager));
            return requestReviewFlow.IsSuccessful;
        }
    }
}
