/*
 * Shows the user line on the summary screen. It finds the name TextView in the shared layout and
 * leaves the content to ResumeInfoUserPresenter, which calls back SetUserInfo, ShowUserError or
 * GetUserCheckingInfo. InitResumeInfoUser is the single entry point and can be called again to
 * refresh the text.
 */
using Android.Content.Res;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo.IView;
using Java.Lang;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo
{
    public class ResumeUserInfo : BaseView, IResumeUserInfo
    {
        Resources resources;
        private TextView supplyUserNameTextView;
        private ResumeInfoUserPresenter presenter;

        /// <summary>
        /// Resources are kept for the checking-info string, and the view is found before the
        /// presenter is created.
        /// </summary>
        public ResumeUserInfo(View layoutView, Resources resources)
        {
            this.resources = resources;
            FindViews(layoutView);
            presenter = new ResumeInfoUserPresenter(this); 
        }

        private void FindViews(View view)
        {
            supplyUserNameTextView = view.FindViewById<TextView>(Resource.Id.supplyUserNameTextView);
        }

        public void InitResumeInfoUser()
        {
            presenter.SetUserContent();
        }

        /// <summary>
        /// An empty text is what the line shows when no session is stored.
        /// </summary>
        public void ShowUserError()
        {
            supplyUserNameTextView.Text = string.Empty;
        }

        public void SetUserInfo(SpannableStringBuilder builderText)
        {
            supplyUserNameTextView.TextFormatted = builderText;
        }

        /// <summary>
        /// Supplies the regular-weight text that the presenter appends after the bold name.
        /// </summary>
        public string GetUserCheckingInfo()
        {
            return resources.GetString(Resource.String.user_checking_info);
        }

        public override void OnDestroy()
        {
        }

        public void NavigateToSslAlert()
        {
        }
    }
}
