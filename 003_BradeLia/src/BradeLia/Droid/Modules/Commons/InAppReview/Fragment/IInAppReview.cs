using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using BradeLia.Droid.Modules.Commons.Paperless.BottomSheet;
using BradeLia.Droid.Modules.Commons.Paperless.DialogFragment;
using BradeLia.Droid.Modules.Commons.Paperless.Presenter;
using BradeLia.Droid.Modules.Commons.Paperless.View;
using BradeLia.Droid.Modules.Index.Invoices;
using BradeLia.Droid.Modules.Login.Presenter;
using Mobile_app_maua.Modules.Shared;
using Mobile_app_maua.Modules.Supply.Add;
using AndroidX.Lifecycle;
using AndroidX.Fragment.App;
using BradeLia.Droid.Modules.Commons.Supply.Presenter;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Index.Invoices.Fragments;
using Plugin.Connectivity;
using AndroidX.Core.App;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.Commons.InAppReview.Fragment
{
    /// <summary>
    /// Entry point for the app-store review prompt. Implementations decide how the review flow is
    /// requested and shown.
    /// </summary>
    public interface IInAppReview
    {
        void LaunchReview();
    }
}
