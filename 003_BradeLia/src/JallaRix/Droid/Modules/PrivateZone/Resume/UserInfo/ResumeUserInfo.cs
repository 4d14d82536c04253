/*
 * Shows the user's name line on the summary. The constructor finds the name TextView under the
 * given root and creates its presenter. InitResumeInfoUser asks the presenter to fill the line,
 * and the presenter calls back to set styled text, clear it, or fetch the localized suffix.
 */
using Android.Content.Res;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Common.functions;
using Data.models.Session;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo.IView;
using JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo.Presenter;
using Java.Lang;
using System;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo
{
    public class ResumeUserInfo : BaseView, IResumeUserInfo
    {

        private Resources resources;

        private TextView supplyUserNameTextView;

        private ResumeInfoUserPresenter presenter;

        public ResumeUserInfo(View layoutView, Resources resources)
        {
            this.resources = resources;
            FindViews(layoutView);
            // Created after FindViews, so the TextView exists before any presenter callback can
            // write to it.
            presenter = new ResumeInfoUserPresenter(this);
        }

        private void FindViews(View view)
        {
            supplyUserNameTextView = view.FindViewById<TextView>(Resource.Id.resumeUserInfo_clientName_textView);
            
        }

        public void InitResumeInfoUser()
        {
            presenter.SetUserContent();
        }

        public void ShowUserError()
        {
            supplyUserNameTextView.Text = string.Empty;
        }

        public void SetUserInfo(SpannableStringBuilder builderText)
        {
            // TextFormatted keeps the spans, so the bold name set by the presenter is displayed.
            supplyUserNameTextView.TextFormatted = builderText;
        }

        public string GetUserCheckingInfo()
        {
            return resources.GetString(Resource.String.resume_page_user_checking);
        }

        public override void OnDestroy()
        {
        }

    }
}
