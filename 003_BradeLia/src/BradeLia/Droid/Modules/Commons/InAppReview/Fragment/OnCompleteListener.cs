using BradeLia.Droid.Modules.Main;
using Xamarin.Google.Android.Play.Core.Review;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace BradeLia.Droid.Modules.Commons.InAppReview.Fragment
{
    /// <summary>
    /// When the review request completes, launches the store's review flow over the main activity.
    /// </summary>
    public class OnCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        private readonly IReviewManager reviewManager;

        public OnCompleteListener(IReviewManager reviewManager)
        {
            this.reviewManager = reviewManager;
        }

        public void OnComplete(Task task)
        {
            if (task.IsSuccessful)
            {
                reviewManager.LaunchReviewFlow(MainActivity.Instance, (ReviewInfo)task.Result);
            }
        }
    }
}
