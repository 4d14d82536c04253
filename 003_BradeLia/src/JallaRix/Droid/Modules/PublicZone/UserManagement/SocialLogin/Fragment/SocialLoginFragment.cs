using System;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Navigation;
using Bussines.Base;
using Common.functions.Security;
using Data.models;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Main;
using JallaRix.Droid.Modules.PublicZone.UserManagement.SocialLogin.IView;
using JallaRix.Droid.Modules.PublicZone.UserManagement.SocialLogin.Presenter;
using JallaRix.Droid.Modules.PublicZone.UserManagement.SocialLogin.Request;
using Org.Json;
using static Google.Android.Material.Navigation.NavigationBarView;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.SocialLogin.Fragment
{
    public class SocialLoginFragment : BaseFragment , ISocialLoginView
    {
        public const string TAG = "SocialLoginFragment";

        public const string USER_AGENT = "Mozilla/5.0 (Linux; Android 10) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/83.0.4103.106 Mobile Safari/537.36";

        public SocialLoginPresenter socialLoginPresenter;

        public const string PLATFORM = "ANDROID";

        WebView webView;

        NavController navController;

        string initialURL;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_social_login;
        }

        public SocialLoginFragment() { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            socialLoginPresenter = new SocialLoginPresenter(this, Activity);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = Navigation.FindNavController(view);
        }

        public void LoadinitialURL()
        {
            if (webView != null && Common.functions.Security.SecurityHelper.validateRequestAND(initialURL).Result)
            {
                webView.LoadUrl(initialURL);
            }
        }

        public override void FindViews(View view)
        {
            webView = view.FindViewById<WebView>(Resource.Id.wvSocialLogin);

            string idp = Arguments.GetString("IDP");
            initialURL = Arguments.GetString("initialURL");

            initWebview(webView,initialURL);
        }


        private void initWebview(Android.Webkit.WebView webView,string url)
        {
            webView.Settings.UserAgentString = USER_AGENT;

            CookieManager cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptThirdPartyCookies(webView, false);
            cookieManager.RemoveAllCookies(null);

            cookieManager.Flush();
            cookieManager.RemoveSessionCookie();

            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                webView.Settings.SafeBrowsingEnabled = true;
            }

#if DEBUG
            WebView.SetWebContentsDebuggingEnabled(true);
#endif

            webView.Settings.CacheMode = CacheModes.NoCache;
            webView.Settings.SetAppCacheEnabled(false);
            webView.ClearHistory();
            webView.ClearCache(true);
            webView.ClearFormData();
            webView.Settings.SaveFormData = false;
            webView.Settings.SavePassword = false;

            webView.SetWebViewClient(new ExtendWebViewClient(Activity, socialLoginPresenter) { authHost = url != null ? Android.Net.Uri.Parse(url).Host : null });
            webView.LoadUrl(url);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.SetSupportZoom(true);
            webView.Settings.DomStorageEnabled = true;
            webView.ScrollBarStyle = Android.Views.ScrollbarStyles.OutsideInset;
            webView.ScrollbarFadingEnabled = false;
        }

        public async void NavigateToHome()
        {
            var response = await BusinessBase<SetGeneralDataWhenAppStartBusinessFacade>.Instance.AssignGetProfileResponse();

            if (SSLExceptionManager.SSLExceptionManagerCore.RetrieveResponse(response, null, null, this).Result)
            {
                return;
            }

            int action;
            if (response.Success)
            {
                action = Resource.Id.action_SocialLoginFragment_to_logged;
            }

            else
            {
                action = Resource.Id.action_SocialLoginFragment_to_HomeFragment;
            }

            navController.Navigate(action);
        }

        public void NavigateToCompletionConsent()
        {
            navController.Navigate(Resource.Id.action_SocialLoginFragment_to_completionConsentFragment);
        }

        public void NavigateToCompletion()
        {
            navController.Navigate(Resource.Id.action_SocialLoginFragment_to_migrationCompletionFragment);
        }
        public void NavigateToMerge()
        {
            navController.Navigate(Resource.Id.action_SocialLoginFragment_to_mergeIntroductionFragment);
        }
    }

    class ExtendWebViewClient : WebViewClient
    {

        Android.App.Activity activity;
        SocialLoginPresenter socialLoginPresenter;
        internal string authHost;
        public ExtendWebViewClient(Android.App.Activity activity,SocialLoginPresenter socialLoginPresenter)
        {
            this.activity = activity;
            this.socialLoginPresenter = socialLoginPresenter;
        }

        private const string redirect_uri = "http://redirect.example:3333";

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return HandleRedirect(view, request?.Url?.ToString());
        }

        [Obsolete]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return HandleRedirect(view, url);
        }

        private bool HandleRedirect(WebView view, string url)
        {
            if (url == null || !url.StartsWith(redirect_uri))
            {
                return false;
            }

            Android.Net.Uri uri = Android.Net.Uri.Parse(url);
            System.Collections.Generic.ICollection<string> parameterNames = uri.QueryParameterNames;
            string code = "";
            foreach (string parameterName in parameterNames)
            {
                if (parameterName.Equals("code"))
                {
                    code = uri.GetQueryParameter(parameterName);
                }
            }

            if (!string.IsNullOrEmpty(code))
            {
                CompleteSocialLogin(view, code);
            }

            return true;
        }

        private async void CompleteSocialLogin(WebView view, string code)
        {
            view.Post(() => view.Destroy());

            await socialLoginPresenter.PerformSocialLogin(activity, code, redirect_uri);
            SSLExceptionManager.SSLExceptionManagerCore.IsRunningProcess();
        }

        public override void OnPageFinished(WebView view, string url)
        {
            Android.Util.Log.Warn("evvanix", url.Split('?')[0]);
            if (url.Contains("Ingresar.html") || url.Contains("AccessMyEvvanix.html"))
            {
                view.Destroy();

                Common.functions.ValidationUtility.DeleteUserSession();
                Common.functions.ValidationUtility.CloseSession();

                socialLoginPresenter.NavigateToHome();
            }
            else if (url.Contains("login.html"))
            {
                socialLoginPresenter.LoadinitialURL();
            }
        }

        

        public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            if (authHost != null && string.Equals(host, authHost, StringComparison.OrdinalIgnoreCase))
            {
                handler.Proceed("HTTP_AUTH_USER", "HTTP_AUTH_PASSWORD");
            }
            else
            {
                handler.Cancel();
            }
        }
    }
}
