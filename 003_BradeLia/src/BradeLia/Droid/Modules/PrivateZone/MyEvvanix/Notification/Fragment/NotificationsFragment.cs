/*
 * Notification list screen, serving as INotificationsView for NotificationsPresenter and as
 * NotificationClick for the row holders. FindViews looks up the views and builds the adapter.
 * OnViewCreated then creates the presenter, wires the filter box and toolbar delete button,
 * attaches the adapter and requests the first load through viewStateComponent. The presenter
 * answers by calling ViewListConfiguration, ResultsFound, ResultsNotFound or NoItemsForLoading. A
 * toolbar-toggled delete mode recolours the status bar and toolbar, shows delete icons on the rows
 * and stops row taps from opening notifications. Tapping a row asks the presenter to mark it read
 * and navigates to the detail screen with the item as JSON.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Notification;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Adapter;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.IView;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Presenter;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using System.Collections.Generic;
using System.Text.Json;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Fragment
{
    public class NotificationsFragment : BaseFragment, INotificationsView, NotificationClick
    {
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;

        private LinearLayout notificationContainer;
        private RecyclerView notificationRecyclerView;
        private RelativeLayout notFoundContainerRelativeLayout;
        private TextView titleMessageTextView;
        private TextView contentMessageTextView;
        private TextInputLayout notificationFilterContainer;
        private EditText notificationFilterEditText;
        private ImageView imageResultImageView;
        private NotificationAdapter notificationAdapter;

        private NotificationsPresenter presenter;
        /// <summary>
        /// True while in delete mode. DeleteNotifications flips it, RemoveMode clears it, and
        /// OnClickNotificationItem reads it to ignore row taps.
        /// </summary>
        private bool isActionMode;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_notifications;
        }

        public override void FindViews(View view)
        {
            customToolbar = view?.FindViewById<CustomToolbar>(Resource.Id.customToolbar);

            viewStateComponent = view?.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            notificationContainer = view.FindViewById<LinearLayout>(Resource.Id.notificationContainer);
            notificationRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.notificationRecyclerView);
            titleMessageTextView = view.FindViewById<TextView>(Resource.Id.titleMessageTextView);
            contentMessageTextView = view.FindViewById<TextView>(Resource.Id.contentMessageTextView);
            notificationFilterContainer = view.FindViewById<TextInputLayout>(Resource.Id.notificationFilterContainer);
            notificationFilterEditText = view.FindViewById<EditText>(Resource.Id.notificationFilterEditText);

            notFoundContainerRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.notFoundContainerRelativeLayout);
            imageResultImageView = view.FindViewById<ImageView>(Resource.Id.imageResultImageView);

            // Built here with this fragment as click target, so it exists before
            // ConfigureRecyclerView attaches it in OnViewCreated.
            notificationAdapter = new NotificationAdapter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            ShowBottomNav(false);

            // Must exist before the first load below and before any filter text change reaches the
            // handler.
            presenter = new NotificationsPresenter(this);

            customToolbar.SetTitle(GetString(Resource.String.notifications_title));

            SetFieldEvents();
            ConfigureRecyclerView();

            viewStateComponent.ExecuteMethod(() => presenter.GetNotificationsList());
        }

        private void SetFieldEvents()
        {
            // Fires on every change, including the clear done in OnClickNotificationItem; an empty
            // or blank text makes the presenter reload the full list.
            notificationFilterEditText.TextChanged += (c, e) => { presenter.FilterTextChanged(notificationFilterEditText.Text); };
            customToolbar.DeleteAction(() => DeleteNotifications());
        }

        public void DeleteNotifications()
        {
            // Each press toggles the mode: one press enters delete mode and the next leaves it.
            // The status bar turns purple in delete mode and blue_first otherwise.
            isActionMode = !isActionMode;
            Activity.Window?.SetStatusBarColor(new Color(ContextCompat.GetColor(Context, isActionMode ? Resource.Color.purple : Resource.Color.blue_first)));
            customToolbar.SetBackgroundDeleteMode(isActionMode);
            notificationAdapter.SetActionMode(isActionMode);
        }

        private void ConfigureRecyclerView()
        {
            notificationAdapter.SetNotificationClick(this);
            var notificationsSearchLayoutManager = new LinearLayoutManager(Context);
            notificationRecyclerView.SetLayoutManager(notificationsSearchLayoutManager);
            notificationRecyclerView.AddItemDecoration(new DividerItemDecoration(Context, notificationsSearchLayoutManager.Orientation));
            notificationRecyclerView.HasFixedSize = true;
            notificationRecyclerView.SetAdapter(notificationAdapter);
        }

        #region INotificationView

        /// <summary>
        /// Called with either the full loaded list or a filtered subset. The cache size equals the
        /// item count: for example, 12 notifications keep up to 12 off-screen rows built before
        /// they go to the shared pool.
        /// </summary>
        public void ViewListConfiguration(List<ListNotifications> notifications)
        {
            customToolbar.ShowDeleteAction();
            notificationRecyclerView.SetItemViewCacheSize(notifications.Count);
            notificationAdapter.SetList(notifications);
            // A freshly shown list starts with the rows' delete icons hidden.
            notificationAdapter.SetActionMode(false);
            HideLoading();
        }

        public void ResultsFound()
        {
            notFoundContainerRelativeLayout.Visibility = ViewStates.Gone;
            notificationContainer.Visibility = ViewStates.Visible;
            HideLoading();
        }

        /// <summary>
        /// Used when the server body has no list or a filter matches nothing; unlike
        /// NoItemsForLoading, it leaves the filter box as it was.
        /// </summary>
        public void ResultsNotFound()
        {
            notFoundContainerRelativeLayout.Visibility = ViewStates.Visible;
            notificationContainer.Visibility = ViewStates.Gone;
            titleMessageTextView.Text = GetString(Resource.String.notifications_found_title);
            contentMessageTextView.Text = GetString(Resource.String.notifications_found_content);
            HideLoading();
        }

        /// <summary>
        /// Used when the loaded list is empty or the load fails; it also hides the filter box and
        /// shows the no_result image.
        /// </summary>
        public void NoItemsForLoading()
        {
            notFoundContainerRelativeLayout.Visibility = ViewStates.Visible;
            notificationContainer.Visibility = ViewStates.Gone;
            notificationFilterContainer.Visibility = ViewStates.Gone;
            imageResultImageView.SetImageResource(Resource.Drawable.no_result);
            titleMessageTextView.Text = GetString(Resource.String.notifications_empty_title);
            HideLoading();
        }

        public void ShowLoading()
        {
            viewStateComponent.ShowLoadingState();
        }

        public void HideLoading()
        {
            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// Resets only the fragment flag and the colours; the rows' delete icons go away when the
        /// next reload reaches ViewListConfiguration.
        /// </summary>
        public void RemoveMode()
        {
            isActionMode = false;
            Activity.Window?.SetStatusBarColor(new Color(ContextCompat.GetColor(Context, Resource.Color.blue_first)));
            customToolbar.SetBackgroundDeleteMode(false);
        }

        public void OnClickNotificationItem(ListNotifications notification)
        {
            // In delete mode a row tap does nothing; deletion goes through the delete icon or a
            // long press.
            if (isActionMode) return;

            // The returned Task is not awaited, so the code below runs while the read-state update
            // is still pending.
            presenter.ChangeToReadNotificationState(notification);
            if (SSLExceptionManagerCore.IsRunningProcess()) return;

            // Clearing the filter fires TextChanged, which makes the presenter reload the full
            // list.
            notificationFilterEditText.Text = string.Empty;

            string notificationJsonString = JsonSerializer.Serialize(notification);
            Bundle args = new Bundle();
            // This key must match NotificationDetailFragment's NOTIFICATION_JSON_OBJECT constant,
            // which reads the item back.
            args.PutString("NOTIFICATION_JSON_OBJECT", notificationJsonString);

            Navigate(Resource.Id.action_nav_notifications_to_nav_notifications_detail)
                .SetExtra(args)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .Execute();
        }

        public void OnClickDeleteNotificationItem(ListNotifications notification)
        {
            var title = Resources.GetString(Resource.String.notification_modal_delete_title);
            var message = Resources.GetString(Resource.String.notification_modal_delete_subtitle);
            var rightAction = Resources.GetString(Resource.String.generic_response_later_modal);

            // The first callback deletes the item and the second only reloads the list; any reload
            // that returns items resets the rows' delete icons through ViewListConfiguration.
            var dialog = new GenericModalDialog(title, message, () =>
            {
                presenter.DeleteNotification(notification);
            }, rightAction, () => { presenter.GetNotificationsList(); });
            if (SSLExceptionManagerCore.IsRunningProcess()) return;
            dialog.Show(Activity.SupportFragmentManager, "");
            RemoveMode();
        }

        public void NavigateToSslAlert()
        {
            // Reached from NotificationsPresenter.ShowSslExceptionAlert.
            NavigateToSslException();
        }
        #endregion
    }
}
