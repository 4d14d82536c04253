using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using AndroidX.Navigation.UI;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Google.Android.Material.BottomNavigation;

namespace BradeLia.Droid.Modules.Main
{
    /// <summary>
    /// Launcher activity: hosts the navigation graph, which starts at the splash screen, and the
    /// private zone's bottom navigation bar.
    /// </summary>
    [Activity(Label = "BradeLia", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : BaseActivity
    {
        public static MainActivity Instance { get; private set; }

        public override int ProvideLayoutId() => Resource.Layout.activity_main;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The business layer calls Rio's console: country, origin system and language.
            BusinessBase<UserBusinessFacade>.SetCountry(BusinessConstants.COUNTRY);
            BusinessBase<UserBusinessFacade>.SetOriginSystem(BusinessConstants.ORIGIN_SYSTEM[BusinessConstants.COUNTRY][0]);
            BusinessBase<UserBusinessFacade>.SetLanguage(BusinessConstants.LANGUAGE);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            SetContentView(ProvideLayoutId());
            // The bottom navigation's items open the destinations of the same ids.
            NavigationUI.SetupWithNavController(FindViewById<BottomNavigationView>(Resource.Id.bottomNavigationView), Navigation.FindNavController(this, Resource.Id.nav_host_fragment));
            Instance = this;
            SSLExceptionManagerCore.SetActivity(this);
        }

        public void HideProgressBar()
        {
            FindViewById<ProgressBar>(Resource.Id.progressBar).Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Opens the certificate error screen over the current one.
        /// </summary>
        public void ShowSslExpcetionAlert()
        {
            Navigation.FindNavController(this, Resource.Id.nav_host_fragment).Navigate(Resource.Id.exceptionCertificateFragment);
        }
    }
}
