using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using BradeLia.Droid.Modules.Commons.Supply.Presenter;
using BradeLia.Droid.Modules.Core;
using Plugin.Connectivity;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.Commons.InAppReview.Fragment
{
    /// <summary>
    /// Entry point for the app-store review prompt. Implementations decide how the review flow is
    /// requested and shown.
    /// The only member is a parameterless call to start the review flow.
    /// </summary>
    public interface IInAppReview
    {
        void LaunchReview();
    }
}
