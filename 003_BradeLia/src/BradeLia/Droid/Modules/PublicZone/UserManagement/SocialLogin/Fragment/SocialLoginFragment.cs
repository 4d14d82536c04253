using System;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation.Fragment;
using Bussines.Facade;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.SocialLogin.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.SocialLogin.Presenter;
using Newtonsoft.Json;
using static Android.Webkit.WebView;
using Bussines.Base;
using BradeLia.Droid.Modules.SSLExceptionManager;
using AndroidNet = Android.Net;
using Android.Webkit;
using Data.models.Response.User.Create;
using Bussines.Base;
using AndroidX.Navigation;
using Android.OS;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.SocialLogin.Fragment
{
    using Common = global::Common;
    public class SocialLoginFragment : BaseFragment, ISocialLoginView
    {
        public const string TAG = "SocialLoginFragment";

        public const string USER_AGENT = "Mozilla/5.0 (Linux; Android 10) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/83.0.4103.106 Mobile Safari/537.36";

        public SocialLoginPresenter socialLoginPresenter;
        public const string PLATFORM = "ANDROID";

        private Android.Webkit.WebView webView;
        private AndroidX.Navigation.NavController navController;
        private string initialURL;
        
        public SocialLoginFragment()
        {
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.SocialLogin;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            socialLoginPresenter = new SocialLoginPresenter(this, Activity);
        }
         public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            navController = AndroidX.Navigation.Navigation.FindNavController(view);
        }

        public void LoadinitialURL()
        {
            if (webView != null)
            {
                 webView.LoadUrl(initialURL);
            }
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }

        public override void FindViews(View view)
        {
            webView = view.FindViewById<Android.Webkit.WebView>(Resource.Id.webview);

            string idp = this.Arguments.GetString("IDP");
            var url = UserBusinessFacade.GetURLSocialLogin(idp, "RIO");
            initialURL = url;
            initWebview(webView, url);
        }

          private void initWebview(Android.Webkit.WebView webView, String url) {
            webView.Settings.UserAgentString = USER_AGENT;
           
            var cookieManager = CookieManager.Instance;
            
            cookieManager.SetAcceptThirdPartyCookies(webView, false);
            cookieManager.RemoveAllCookies(null);
            cookieManager.Flush();
            cookieManager.RemoveSessionCookie();
             if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                webView.Settings.SafeBrowsingEnabled = false;
            }
#if DEBUG
            Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
#endif
           webView.Settings.CacheMode= CacheModes.NoCache;
            webView.Settings.SetAppCacheEnabled(false);
             webView.ClearHistory();
            webView.ClearCache(true);
              webView.ClearFormData();
           webView.Settings.SaveFormData=false;
            webView.Settings.SavePassword=false;
            webView.SetWebViewClient(new ExtendWebViewClient(this.Activity, this.socialLoginPresenter) { authHost = url != null ? new Uri(url).Host : null });
            webView.LoadUrl(url);
            webView.Settings.JavaScriptEnabled = true;

            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.SetSupportZoom(true);
            webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            webView.ScrollbarFadingEnabled = false;
        }
        public async void NavigateToHome()
        {
              ServiceResponse response = await SetGeneralDataWhenAppStartBusinessFacade.Instance.AssignGetProfileResponse();
              if (!response.Success)
            {
                    navController.Navigate(Resource.Id.action_moduleSocialLoginFragment_back_welcome);
            }
            else 
            {
                    navController.Navigate(Resource.Id.action_moduleSocialLoginFragment_to_privateAreaControl);
            }
        }
        public void NavigateToCompletionConsent()
        {
            navController.Navigate(Resource.Id.action_moduleSocialLoginFragment_to_completionConsent);
        }
        public void NavigateToCompletion()
        {
            navController.Navigate(Resource.Id.action_moduleSocialLoginFragment_to_completionAccount);
        }

        public void NavigateToMerge()
        {
            navController.Navigate(Resource.Id.action_moduleSocialLoginFragment_to_modulesMergedAccountsFragment);
        }
    }


    class ExtendWebViewClient : WebViewClient
    {
        private const string HOST = "https://app-callback.example:3333";
        private Android.App.Activity activity;
        private SocialLoginPresenter socialLoginPresenter;
        internal string authHost;
            public ExtendWebViewClient(Android.App.Activity activity, SocialLoginPresenter socialLoginPresenter)
        {
            this.activity = activity;
            this.socialLoginPresenter = socialLoginPresenter;
        }
        

        public async override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            string APP_TAG = "evvanix";
           
            Log.Warn(APP_TAG, url.Split('?')[0]);
            if (url.StartsWith(HOST))
            {
                var uri = AndroidNet.Uri.Parse(url);
                var queryParams = uri.QueryParameterNames;
                var access_code = "";
                foreach (var param in queryParams)
                {
                    if (param.Equals("code"))
                    {
                       access_code = uri.GetQueryParameter(param);
                    }
                }
                if (!string.IsNullOrEmpty(access_code))
                {
                    view.Destroy();
                    await socialLoginPresenter.PerformSocialLogin(this.activity, access_code, HOST);
                    
                    if (SSLExceptionManagerCore.IsRunningProcess())
                    {
                        return;
                    }
                }
            }

            else if(url.Contains("Ingresar.html")|| url.Contains("AccessMyEvvanix.html"))
            {
                view.Destroy();

                global::Common.functions.ValidationUtility.DeleteUserSession();
                global::Common.functions.ValidationUtility.CloseSession();
                 socialLoginPresenter.NavigateToHome();
            }
            else if (url.Contains("login.html"))
            {
                 socialLoginPresenter.LoadinitialURL();
          }
        }

        public override void OnReceivedHttpAuthRequest(Android.Webkit.WebView view, Android.Webkit.HttpAuthHandler handler, string host,
        string realm)
        {
            // Authenticate the WebView with username and password, only for the host of the login
            // page it was opened on.
            if (authHost != null && string.Equals(host, authHost, StringComparison.OrdinalIgnoreCase))
            {
                handler.Proceed("<HTTP_AUTH_USERNAME>", "<HTTP_AUTH_PASSWORD>");
            }
            else
            {
                handler.Cancel();
            }
        }

    }
}
