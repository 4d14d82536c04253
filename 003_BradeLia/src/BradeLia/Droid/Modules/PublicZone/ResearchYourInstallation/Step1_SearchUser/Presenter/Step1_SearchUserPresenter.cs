/*
 * Turns the view's name and document state into the enabled flag for the Next button, and hands
 * the button action back to the view for navigation.
 */
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step1_SearchUser.IView;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step1_SearchUser.Presenter
{
    public class Step1_SearchUserPresenter : BasePresenter
    {
        IStep1_SearchUserView view;

        public Step1_SearchUserPresenter(IStep1_SearchUserView view)
        {
            this.view = view;
        }

        public void ValidateForm()
        {
            // Example: a valid document with the name "  " gives false, because a name made only
            // of whitespace counts as empty.
            bool flag = view.GetValidTypeDocument() == true && !string.IsNullOrWhiteSpace(view.GetUserName());

            view.SetOnOffForm(flag);
        }

        public void OnActionButton()
        {
            view.NavigateToSearchSupplyUserData();
        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// The null-conditional call skips the alert once OnDestroy has cleared the view.
        /// </summary>
        public override void ShowSslExceptionAlert() => view?.NavigateToSslAlert();
    }
}
