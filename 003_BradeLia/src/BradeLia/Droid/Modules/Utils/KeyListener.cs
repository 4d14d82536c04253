/*
 * Maps hardware key presses, mainly Back, to a configurable fragment action: go back, finish the
 * activity, navigate home with a fade, or do nothing. ConfigListener resets the action to BACK,
 * makes the view focusable and focused so key events reach it, and registers the fragment as the
 * view's key listener.
 */
using Android.Views;
using BradeLia.Droid.Modules.Core;
using static Android.Views.View;

namespace BradeLia.Droid.Modules.Utils
{
    public class KeyListener
    {
        private BaseFragment baseFragment;
        /// <summary>
        /// Starts as BACK and is reset to BACK by ConfigListener, so SetBackButtonAction must be
        /// called after ConfigListener to take effect.
        /// </summary>
        Actions backButtonAction = Actions.BACK;

        public KeyListener(BaseFragment baseFragment)
        {
            this.baseFragment = baseFragment;
        }

        public bool OnKey(Keycode keyCode, KeyEvent keyEvent)
        {
            KeyEventActions action = keyEvent.Action;

            // Every key-up is reported as handled, so only the down event of Back triggers the
            // action.
            if (action.Equals(KeyEventActions.Up))
            {
                return true;
            }


            switch (keyCode)
            {
                case Keycode.Back:
                    return ActionOnBackPressed();
                default:
                    return false;
            }
        }
        public void SetBackButtonAction(Actions action)
        {
            backButtonAction = action;
        }

        private bool ActionOnBackPressed()
        {
            // Both go-to cases use the same home action id, and NONE swallows Back. True is
            // returned for every action, so Back never falls through to default handling.
            switch (backButtonAction)
            {
                case Actions.BACK:
                    baseFragment.Activity.OnBackPressed();
                    break;
                case Actions.EXIT:
                    baseFragment.Activity.Finish();
                    break;
                case Actions.GOTORESUME:
                    GoTo(Resource.Id.action_homeFragment);
                    break;
                case Actions.GOTOPUBLICHOME:
                    GoTo(Resource.Id.action_homeFragment);
                    break;
                case Actions.NONE:
                    break;
            }
            return true;
        }

        private void GoTo(int resource)
        {
            // Navigates with the fade-only TO_LOAD_PAGE animations through the fragment's
            // navigation builder.
            baseFragment.Navigate(resource)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        public void ConfigListener(View view)
        {
            SetBackButtonAction(Actions.BACK);
            view.FocusableInTouchMode = true;
            view.RequestFocus();
            view.SetOnKeyListener(baseFragment);
        }
    }
}
