/*
 * Switches a screen between its content, loading, connection-error and retry-error panes by hiding
 * the pane last shown and showing the requested one; each public method is a thin entry into
 * ShowNewView.
 */
using Android.Views;
using Android.Widget;

namespace BradeLia.Droid.Modules.Commons.Helper
{
    public class ErrorViewHelper
    {
        private View contentView;
        private View errorView;
        private View connectionView;
        private View loadingView;
        private View currentView;

        public ErrorViewHelper(View contentView, View errorView, View connectionView, View loadingView)
        {
            this.contentView = contentView;
            this.errorView = errorView;
            this.connectionView = connectionView;
            this.loadingView = loadingView;
            // Content counts as shown at start, so the first switch hides it; the other panes are
            // not touched here and keep whatever visibility the layout gave them.
            this.currentView = contentView;
        }

        public void ShowContent()
        {
            ShowNewView(contentView);
        }

        public void ShowConnectionError()
        {
            ShowNewView(connectionView);
        }

        public void ShowLoading()
        {
            ShowNewView(loadingView);
        }

        public void ShowRetryError()
        {
            ShowNewView(errorView);
        }

        private void ShowNewView(View newView)
        {
            HideCurrentView();
            newView.Visibility = ViewStates.Visible;
            currentView = newView;
        }

        private void HideCurrentView()
        {
            // Gone also frees the pane's layout space, unlike Invisible.
            if (currentView != null) { currentView.Visibility = ViewStates.Gone; };
        }
    }
}
