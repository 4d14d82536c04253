// Stand-in for the Play Core in-app review binding: asking for the review flow and launching it are
// recorded in ReviewManagerFactory.Calls (and logged as "D/ReviewManager: ..." on stderr); nothing is
// shown, as no store is here. A task completes at once and tells its listeners on the UI loop.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task p0);
    }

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
        /// <summary>"requestReviewFlow" and "launchReviewFlow" calls, in order.</summary>
        public static List<string> Calls { get; } = new List<string>();

        public static IReviewManager Create(Context context) => new Testing.FakeReviewManager(context);

        internal static void Record(string call)
        {
            Calls.Add(call);
            Console.Error.WriteLine("D/ReviewManager: " + call);
        }
    }
}

namespace Xamarin.Google.Android.Play.Core.Review.Testing
{
    public class FakeReviewManager : Java.Lang.Object, IReviewManager
    {
        public FakeReviewManager(Context context) { }

        public Task RequestReviewFlow()
        {
            ReviewManagerFactory.Record("requestReviewFlow");
            return new Task(new ReviewInfo());
        }

        public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
        {
            ReviewManagerFactory.Record("launchReviewFlow");
            return new Task(null);
        }
    }
}
