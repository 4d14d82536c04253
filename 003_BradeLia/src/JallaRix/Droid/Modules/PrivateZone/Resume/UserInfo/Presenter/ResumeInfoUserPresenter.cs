/*
 * Builds the user line for the summary from the first UserSession in Realm. When there is no
 * session, the view clears its text. Otherwise the name is title-cased, set in bold, followed by a
 * suffix string supplied by the view, and handed back to the view.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Common.functions;
using Data.models.Session;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo.IView;
using Java.Lang;
using System;
using System.Globalization;
using System.Linq;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo.Presenter
{
    public class ResumeInfoUserPresenter : BasePresenter
    {
        private IResumeUserInfo view;

        public ResumeInfoUserPresenter(IResumeUserInfo view)
        {
            this.view = view;
        }

        public void SetUserContent()
        {
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            if (userSession == null)
            {

                view?.ShowUserError();
                return;
            }

            // The name is lower-cased before title-casing, so "ABC DEF" becomes "Abc Def". A
            // missing userData or name gives an empty string, which then goes through
            // ValidateCharacterNameBR.
            string name = ValidationUtility.ValidateCharacterNameBR(userSession.userData != null && userSession.userData.Nombre != null ? CultureInfo.CurrentCulture.TextInfo.ToTitleCase(userSession.userData.Nombre.ToLower()) : "");
            SpannableStringBuilder builderText = new SpannableStringBuilder();
            SpannableString spannableName = new SpannableString(name);
            var boldSpan = new StyleSpan(TypefaceStyle.Bold);

            // The bold span covers only the name, so the appended checking text keeps the normal
            // style.
            spannableName.SetSpan(boldSpan, 0, name.Length, SpanTypes.ExclusiveExclusive);



            builderText.Append(spannableName);
            builderText.Append(view?.GetUserCheckingInfo());
            view?.SetUserInfo(builderText);
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }
    }
}
