/*
 * Fetches a client's profile through the search-supply business facade and turns its contact
 * fields into a list of SearchSupplyModel options for the view. CallServicesGetClientProfile is
 * the entry point. After the SSL check, a response with contacts goes to ShowUserData. An empty
 * contact list or status code 1 sends the view to the no-identification end screen, and any other
 * outcome shows the service error. Each failure path first records a stepKO analytics screen.
 */
using System.Collections.Generic;
using Bussines.Base;
using BradeLia.Droid.Modules.Core;
using Data.services.Result;
using Data.parameters.Request;
using Bussines.Facade;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.IView;
using Data.models.Response.SearchClient.GetClientProfile;
using BradeLia.Droid.Modules.Common.SearchSupply;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.AdobeAnalytics;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step2_SearchDataUser.Presenter
{
    public class Step2_SearchDataUserPresenter : BasePresenter
    {
        /// <summary>
        /// OnDestroy clears this. The null-conditional view calls below then do nothing for a
        /// response that completes after destruction.
        /// </summary>
        private IStep2_SearchDataUserView view;

        /// <summary>
        /// A new list replaces this on each successful profile response, so it holds only the
        /// latest call's contacts. The order is primary email, secondary email, primary phone,
        /// secondary phone, and empty fields are skipped.
        /// </summary>
        public List<SearchSupplyModel> userData = new List<SearchSupplyModel>();

        public Step2_SearchDataUserPresenter(IStep2_SearchDataUserView view)
        {
            this.view = view;
        }

        public async void CallServicesGetClientProfile(string idClient, string name)
        {
            ServiceResponse respose = await BusinessBase<SearchSupplyBusinessFacade>.Instance.GetClientProfile(idClient, name);

            // Blocks on the SSL manager's task. A true result ends the method before any success
            // handling, error handling or tracking.
            if (SSLExceptionManagerCore.RetrieveResponse(respose, this).Result)
                return;

            if (respose.Success)
            {
                // Success alone is not enough. The status code must also equal the SUCCESS
                // constant before the body is cast to GetClientProfileResponse.
                if (respose.StatusCode == ConstantsResponseStatusCode.SUCCESS)
                {
                    var data = (GetClientProfileResponse)respose.ResponseBody;

                    this.userData = new List<SearchSupplyModel>();

                    // Each contact is added only when non-empty, with its key constant, its type
                    // (email or cellphone) and its _cript field. For example, a profile with only
                    // Email and TelefonoSecundario yields two items in that order.
                    if (!string.IsNullOrEmpty(data.Body.Email))
                    {
                        this.userData.Add(new SearchSupplyModel(data.Body.Email, ConstantsKeysData.Email, ConstantsMessage.typeEmail, data.Body.Email_cript));
                    }

                    if (!string.IsNullOrEmpty(data.Body.EmailSecundario))
                    {
                        this.userData.Add(new SearchSupplyModel(data.Body.EmailSecundario, ConstantsKeysData.EmailSecundario, ConstantsMessage.typeEmail, data.Body.EmailSecundario_cript));
                    }

                    if (!string.IsNullOrEmpty(data.Body.TelefonoPrincipal))
                    {
                        this.userData.Add(new SearchSupplyModel(data.Body.TelefonoPrincipal, ConstantsKeysData.TelefonoPrincipal, ConstantsMessage.typeCellphone, data.Body.TelefonoPrincipal_cript));
                    }

                    if (!string.IsNullOrEmpty(data.Body.TelefonoSecundario))
                    {
                        this.userData.Add(new SearchSupplyModel(data.Body.TelefonoSecundario, ConstantsKeysData.TelefonoSecundario, ConstantsMessage.typeCellphone, data.Body.TelefonoSecundario_cript));
                    }

                    // A successful response without any contact is treated as a failed
                    // identification, the same as status code 1 below.
                    if (this.userData.Count == 0)
                    {
                        AdobeTrackRegisterStepKO(respose);
                        NoDataContact();
                    }
                    else
                    {
                        view?.ShowUserData(userData);
                    }
                }
                else if (respose.StatusCode == 1)
                {
                    AdobeTrackRegisterStepKO(respose);
                    NoDataContact();
                }
                else
                {
                    // Any other status code counts as a service failure, not as missing data.
                    AdobeTrackRegisterStepKO(respose);
                    CallErrorService();
                }
                
            }
            else
            {
                AdobeTrackRegisterStepKO(respose);
                CallErrorService();
            }
        }

        private void CallErrorService()
        {
            this.view?.ErrorService();
        }

        private void NoDataContact()
        {
            view?.NavigateToSearchSupplyEnd(ConstantsSettings.SearchSupplyEndStates.NOT_IDENTIFICATION);
        }

        public void OnActionButton()
        {
            view.NavigateToSecurityCode();
        }

        public override void OnDestroy()
        {
            this.view = null;
        }

        /// <summary>
        /// Builds the fixed prelogin registration stepKO analytics payload and adds errorCode and
        /// errorMessage from the response. Each key is added once, since Dictionary.Add throws on a
        /// repeated key.
        /// </summary>
        private void AdobeTrackRegisterStepKO(ServiceResponse response)
        {
            Dictionary<string, string> trackDictionary = new Dictionary<string, string>();
            trackDictionary.Add("digitalProperty", "app");
            trackDictionary.Add("server", "app-prelogin area");
            trackDictionary.Add("language", "pt");
            trackDictionary.Add("level1", "prelogin-home");
            trackDictionary.Add("level2", "registration");

            trackDictionary.Add("level3", "stepKO");
            trackDictionary.Add("copyPageName", "app:br:prelogin-home:registration:stepKO");
            trackDictionary.Add("userStatus", "not logged");
            trackDictionary.Add("processType", "transactional");
            trackDictionary.Add("processName", "registration");
            trackDictionary.Add("userType", "");
            trackDictionary.Add("processSubType", "");
            trackDictionary.Add("processVersion", "");
            trackDictionary.Add("processStepName", "stepKO");
            trackDictionary.Add("processStepNumber", "KO");
            trackDictionary.Add("processEngagement", "");

            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                trackDictionary.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                trackDictionary.Add("errorCode", 400.ToString());
            }

            // errorMessage prefers the response Message, then the body's ToString text, then a
            // fixed fallback, so the key is always present in the payload.
            if (!string.IsNullOrEmpty(response.Message))
            {
                trackDictionary.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                trackDictionary.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                trackDictionary.Add("errorMessage", "Sin Información");
            }
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", trackDictionary);
        }

        /// <summary>
        /// Forwards the SSL alert to the view's navigation and does nothing once OnDestroy has
        /// cleared the view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
