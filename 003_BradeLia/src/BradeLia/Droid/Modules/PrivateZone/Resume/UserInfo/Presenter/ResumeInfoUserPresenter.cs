/*
 * Builds the user line of the summary from the first stored UserSession: the name in bold title
 * case, followed by the plain checking-info text supplied by the view. The result is handed back
 * through SetUserInfo. With no session stored, the view is told to clear the line instead.
 */
using Android.Text;
using Android.Text.Style;
using functions = Common.functions;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo.IView;
using System.Globalization;
using System.Linq;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo.Presenter
{
    public class ResumeInfoUserPresenter : BasePresenter
    {
        IResumeUserInfo view;

        public ResumeInfoUserPresenter(IResumeUserInfo view)
        {
            this.view = view;
        }

        public void SetUserContent()
        {
            UserSession session = functions.DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session == null)
            {
                view?.ShowUserError();
                return;
            }
            // A null userData or Nombre gives an empty name; otherwise the name is lowered and
            // then title-cased before ValidateCharacterNameBR, so "ANA LIMA" becomes "Ana Lima".
            string presentationName = session.userData != null && session.userData.Nombre != null ? CultureInfo.CurrentCulture.TextInfo.ToTitleCase(session.userData.Nombre.ToLower()) : "";
            string username = functions.ValidationUtility.ValidateCharacterNameBR(presentationName);
            SpannableStringBuilder builder = new SpannableStringBuilder();

            SpannableString boldText = new SpannableString(username);
            StyleSpan boldTypeFace = new StyleSpan(Android.Graphics.TypefaceStyle.Bold);
            // The bold span covers exactly the name; the text appended afterwards stays regular.
            boldText.SetSpan(boldTypeFace, 0, username.Length,SpanTypes.ExclusiveExclusive);
            builder.Append(boldText);
            builder.Append(view?.GetUserCheckingInfo());

            view?.SetUserInfo(builder);
        }

        /// <summary>
        /// Dropping the view makes later calls through view?. do nothing.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
