using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.IView;
using BradeLia.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.Presenter;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.Fragment
{
    /// <summary>
    /// Restoration deadline of the supply picked in the supplies list: its open outage protocol,
    /// else the interruption or scheduled shutdown of its region, else its suspension.
    /// </summary>
    public class DeadlineLackLightFragment : BaseFragment, IDeadlineLackLightView
    {
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        private DeadlineLackLightPresenter presenter;

        /// <summary>
        /// Set once the open protocols gave nothing and the deadline service was asked.
        /// </summary>
        private bool deadlineQueried;

        public override int ProvideLayoutId() => Resource.Layout.deadline_lack_light_fragment;

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);
            ShowBottomNav(false);
            presenter = new DeadlineLackLightPresenter(this);
            customtoolbar.SetTitle(Resources.GetString(Resource.String.deadline_lack_light_title));
            viewStateComponent.ExecuteMethod(() => presenter.GetListProtocol().ConfigureAwait(true));
        }

        public void ShowMessage(string message, string protocol)
            => ShowResult(Resources.GetString(Resource.String.deadline_lack_light_message, protocol, message));

        /// <summary>
        /// The first call comes from the open protocols: the deadline service answers next. The
        /// second is the deadline service's own answer.
        /// </summary>
        public void ShowLackLightNoIdentified()
        {
            if (!deadlineQueried)
            {
                deadlineQueried = true;
                viewStateComponent.ExecuteMethod(() => presenter.OnCallService().ConfigureAwait(true));
                return;
            }

            ShowResult(Resources.GetString(Resource.String.deadline_lack_light_message_lack_light_no_identified));
        }

        public void ShowInterruptionMessage(string date, string time)
            => ShowResult(Resources.GetString(Resource.String.deadline_lack_light_interruption_message, date, time));

        public void ShowScheduleShutdownMessage(string date, string time)
        {
            finishProcess.SetTitle(Resources.GetString(Resource.String.deadline_title));
            ShowResult(Resources.GetString(Resource.String.personal_data_lack_of_light_message, date, time));
        }

        public void ShowSuspension()
            => ShowResult(Resources.GetString(Resource.String.deadline_lack_light_message_suspension));

        /// <summary>
        /// Each answer ends the query: its text, and the exit button back to the private home.
        /// </summary>
        private void ShowResult(string text)
        {
            viewStateComponent.ShowSuccessState();
            finishProcess.SetInfolIcon()
                .AddText(text, false)
                .AddExitButton()
                .Show(false);
        }

        public void ShowError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
