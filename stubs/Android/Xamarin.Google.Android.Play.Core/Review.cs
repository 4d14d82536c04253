// Stand-in for the Play Core in-app review library (Xamarin.Google.Android.Play.Core): a review flow
// request completes at once; launching the flow starts the store's review screen, recorded as the
// intent it starts. The testing manager shows nothing.
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task task);
    }

    /// <summary>A finished task; its listeners are called on the UI loop.</summary>
    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result) => Result = result;

        public bool IsSuccessful => true;
        public Java.Lang.Object Result { get; }

        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            Looper.MainLooper.Post(() => listener.OnComplete(this));
            return this;
        }
    }
}

namespace Xamarin.Google.Android.Play.Core.Review
{
    public class ReviewInfo : Java.Lang.Object { }

    public interface IReviewManager
    {
        Task RequestReviewFlow();
        Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
    }

    public static class ReviewManagerFactory
    {
        public static IReviewManager Create(Context context) => new ReviewManager();

        private class ReviewManager : Java.Lang.Object, IReviewManager
        {
            public Task RequestReviewFlow() => new Task(new ReviewInfo());

            public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
            {
                activity.StartActivity(new Intent("com.google.android.play.core.review.REVIEW"));
                return new Task(null);
            }
        }
    }
}

namespace Xamarin.Google.Android.Play.Core.Review.Testing
{
    public class FakeReviewManager : Java.Lang.Object, IReviewManager
    {
        public FakeReviewManager(Context context) { }

        public Task RequestReviewFlow() => new Task(new ReviewInfo());

        public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo) => new Task(null);
    }
}
