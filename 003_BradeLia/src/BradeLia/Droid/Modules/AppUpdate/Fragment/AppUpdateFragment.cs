/*
 * Update prompt fragment. FindViews binds the one button, and OnViewCreated wires its click and
 * registers Actions.EXIT for back. A click clears the static needCallFirebase flag on
 * FirebaseRemoteConfigValues, then opens that class's urlApp in a browser.
 */
using AndroidX.AppCompat.Widget;
using Android.Views;
using Android.OS;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Firebase.Update;

namespace BradeLia.Droid.Modules.AppUpdate.Fragment
{
    public class AppUpdateFragment : BaseFragment
    {
        private AppCompatButton updateButton;

        public override void FindViews(View view)
        {
            updateButton = view.FindViewById<AppCompatButton>(Resource.Id.fragment_app_update__button);
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.app_update_fragment;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // SetFieldsEvents dereferences updateButton, so FindViews must already have run by
            // this point.
            SetFieldsEvents();
            SetBackButtonAction(Actions.EXIT);
        }

        private void SetFieldsEvents()
        {
            updateButton.Click += (c, e) =>
            {
                ShowAppInStore();
            };
        }

        private void ShowAppInStore()
        {
            // The flag is static state read through the class name, so the change is visible to
            // every other reader of FirebaseRemoteConfigValues.
            FirebaseRemoteConfigValues.needCallFirebase = false;
            BrowserUtils.OpenBrowser(Activity, FirebaseRemoteConfigValues.urlApp);
        }
    }
}
