using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Consents
{
    /// <summary>
    /// Shows the terms of use or the privacy policy ("CONSENT" extra: TERMS or PRIVACY) and returns
    /// Ok when the user accepts, Canceled otherwise, with the same "CONSENT" extra.
    /// </summary>
    [Activity(Label = "ConsentsActivity")]
    public class ConsentsActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_consents);

            string consent = Intent.GetStringExtra("CONSENT");
            bool isPrivacy = "PRIVACY".Equals(consent?.ToUpper());
            FindViewById<TextView>(Resource.Id.consentTitle).Text = GetString(isPrivacy ? Resource.String.consents_privacy_title : Resource.String.consents_terms_title);
            FindViewById<TextView>(Resource.Id.consentText).Text = GetString(isPrivacy ? Resource.String.consents_privacy_text : Resource.String.consents_terms_text);

            FindViewById<Button>(Resource.Id.consentAcceptButton).Click += (s, e) => Close(Result.Ok, consent);
            FindViewById<Button>(Resource.Id.consentDeclineButton).Click += (s, e) => Close(Result.Canceled, consent);
        }

        void Close(Result result, string consent)
        {
            SetResult(result, new Intent().PutExtra("CONSENT", consent));
            Finish();
        }
    }
}
