/*
 * Fluent navigation helper. Callers set a destination with Navigate, optionally add a bundle, an
 * animation type and a pop-up target, then call Execute. Execute either navigates with options
 * from NavigationAnims or, when BlockedAccess was called, shows a blocking dialog instead.
 * SetNavController must first be given a view inside a navigation host; until then Execute does
 * nothing. Navigate resets only the blocked flag, so the bundle, animation and pop-up settings
 * carry over to later navigations on the same instance.
 */
using Android.OS;
using Android.Views;
using AndroidX.Navigation;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Core;
using System;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Utils
{
    public class NavigationClass
    {
        private Bundle bundle;
        private NavController navController;
        private NavigationAnims navigationAnims;
        /// <summary>
        /// Stays DEFAULT, the first enum member, until SetAnimation is called.
        /// </summary>
        private NavigationAnims.AnimType animationType;

        /// <summary>
        /// Zero, the default, means no pop-up target.
        /// </summary>
        int popUpTo;
        int destinyInto;
        bool isInclusive = false;

        bool blockedAccess = false;
        BaseFragment fragment;

        public NavigationClass()
        {
            SetNavigationAnims();
        }

        public NavigationClass Navigate(int destiny)
        {
            // Clears any earlier block, so BlockedAccess must be chained after Navigate to take
            // effect.
            blockedAccess = false;
            SetDestiny(destiny);
            return this;
        }

        public NavigationClass SetExtra(Bundle information = null)
        {
            SetBundle(information);
            return this;
        }

        public NavigationClass SetAnimation(NavigationAnims.AnimType navAnims)
        {
            animationType = navAnims;
            return this;
        }

        public NavigationClass SetPopUpTo(int upTo, bool inclusive = false) {
            popUpTo = upTo;
            isInclusive = inclusive;
            return this;
        }

        public NavigationClass Execute()
        {
            if (!blockedAccess)
            {
                try
                {
                    // Exceptions from navigation, such as an action that is not valid from the
                    // current destination, are swallowed and the screen stays as it was.
                    navController?.Navigate(destinyInto, GetBundle(), navigationAnims.BuildNavOptions(animationType, popUpTo, isInclusive));
                }
                catch (Exception e)
                {}
            }
            else ShowModal();
            return this;
        }

        public void SetDestiny(int destiny) 
        {
            destinyInto = destiny;
        }

        public void NavigateUp() 
        {
            navController.NavigateUp();
        }

        public void SetBundle(Bundle extra)
        {
            bundle = extra;
        }

        public Bundle GetBundle()
        {
            return bundle;
        }

        public void SetNavController(View view)
        {
            navController = Navigation.FindNavController(view);
        }

        public void SetNavigationAnims()
        {
            navigationAnims = new NavigationAnims();
        }

        public NavigationClass BlockedAccess(BaseFragment reference) 
        {
            fragment = reference;
            blockedAccess = true;
            return this;
        }

        /// <summary>
        /// The title and dismiss label come from the current activity's resources and the message
        /// is empty. The dialog is shown through the fragment passed to BlockedAccess.
        /// </summary>
        public void ShowModal()
        {
            GenericModalDialog modal = new GenericModalDialog(
                Xamarin.Essentials.Platform.CurrentActivity.Resources?.GetString(Resource.String.navigationBlock_title), 
                "",
                thenDismissCallback: null);
            modal.SetDismissButton(Xamarin.Essentials.Platform.CurrentActivity.Resources?.GetString(Resource.String.navigationBlock_dismissButton_text));
            modal.Show(fragment?.FragmentManager, "");
        }
    }
}
