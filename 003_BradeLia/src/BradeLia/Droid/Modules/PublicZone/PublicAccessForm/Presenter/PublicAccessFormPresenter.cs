/*
 * A presenter for the public access form. It enables the form from the view's inputs. On submit it
 * strips the document number, loads the client's supplies and profile through the business
 * facades, and sends the view to register, payment or the no-light report, or shows an error.
 * After each remote call, the SSL exception manager may end the flow early. Because OnDestroy
 * clears the view, every view call in ValidateSupply after an await uses a null-conditional.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Request.User.Create;
using Data.models.Response.SearchClient.GetClientProfile;
using Data.models.Response.Supply.Retrive;
using Data.models.Response.User.Retrieve;
using Data.services.Delegate;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.PublicAccessForm.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PublicZone.PublicAccessForm.Presenter
{
    public class PublicAccessFormPresenter : BasePresenter
    {
        private IPublicAccessForm view;
        public bool isValidSupply = false;

        public PublicAccessFormPresenter(IPublicAccessForm views)
        {
            view = views;
        }

        /// <summary>
        /// True only for the no-light report origin; any other origin string, including null, gives
        /// false.
        /// </summary>
        private bool GetTypeView(string origin)
        {
            return origin == "PUBLIC_REPORT_NO_LIGHT";
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public void ValidateForm()
        {
            var supplyNumber = view.GetSupplyNumber();

            // The form is enabled only when a supply number was typed and the view reports a valid
            // document type, so an empty supply number always disables it.
            view.SetEnableForm(supplyNumber.Length > 0 && view.GetValidTypeDocument());
        }

        public void ValidateFormRegister()
        {
            // Registration needs no supply number, so only the document type decides whether the
            // form is enabled.
            view.SetEnableForm(view.GetValidTypeDocument());
        }

        public async void ValidateSupply(string documentNumber, string supplyNumber, string typeRequest)
        {
            // Removes dot, dash and slash separators, e.g. "123.456.789-09" becomes "12345678909",
            // before the supply lookup.
            var document = documentNumber.Replace(".", "").Replace("-", "").Replace("/", "");

            var getSupplies = await SupplyBusinessFacade.Instance.Supply(document, true);
            // If the SSL exception manager reports true, the method stops here and shows nothing
            // else.
            if (await SSLExceptionManagerCore.RetrieveResponse(getSupplies, this)) return;

            // These stay empty unless the profile lookup below succeeds, so navigation to register
            // can receive empty strings.
            string nameUsr = "";
            string surname = "";
            string email = "";
            string phone = "";
            if (typeRequest.Equals("REGISTER"))
            {
                // Runs only for "REGISTER", not "REGISTER_COMPANY". It passes the unstripped
                // document through FormatCPF with country "BR".
                var retrieveCheckUsername =
                    await ProfileServiceDelegate.Instance.GetCheckUsername(ValidationAndroid.FormatCPF(documentNumber), "BR", "");
                
                if (retrieveCheckUsername.Success)
                {
                    // Serializes the body and deserializes it again to turn the untyped
                    // ResponseBody into GetCheckUsernameResponse.
                    var response = JsonConvert.SerializeObject(retrieveCheckUsername.ResponseBody);
                    var checkUsernameResponse =
                        JsonConvert.DeserializeObject<GetCheckUsernameResponse>(response);

                    // Any match means an account already exists for this document. The flow ends
                    // here, before the supply result is looked at.
                    if (checkUsernameResponse.Matches.Length != 0)
                    {
                        view?.ShowSupplyAccountAlreadyRegister(retrieveCheckUsername);
                        return;
                    }
                }
            }

            if (getSupplies.Success)
            {
               
                var requestResponse = (SuppliesResponse)getSupplies.ResponseBody;
                // The profile is fetched with the unstripped documentNumber and a single space as
                // the second argument.
                var getProfile = await UserBusinessFacade.Instance.GetProfile(documentNumber, " ");
                if (await SSLExceptionManagerCore.RetrieveResponse(getProfile, this)) return;

                if (getProfile.Success)
                {
                    var getProfileResponse = (GetProfileResponse)getProfile.ResponseBody;
                    // The first word of Nombre becomes the name and the remaining words form the
                    // surname, each with a leading space. For example, "Ana Maria Silva" gives
                    // "Ana" and " Maria Silva". Any non-null second name and maternal and paternal
                    // surnames are then appended, each after a space.
                    var splitName = getProfileResponse.Body.Nombre.Split(" ");

                    nameUsr = splitName[0];

                    var cont = 0;
                    foreach (var item in splitName)
                    {
                        if (cont > 0)
                        {
                            surname += $"{" "}{item}";
                        }

                        cont++;
                    }
                    surname +=
                        (getProfileResponse.Body.SegundoNombre == null ? "" : (" " + getProfileResponse.Body.SegundoNombre)) +
                        (getProfileResponse.Body.ApellidoMaterno == null ? "" : (" " + getProfileResponse.Body.ApellidoMaterno)) +
                        (getProfileResponse.Body.ApellidoPaterno == null ? "" : (" " + getProfileResponse.Body.ApellidoPaterno));

                    email = getProfileResponse.Body.Email;
                    phone = getProfileResponse.Body.TelefonoPrincipal;
                }

                // At least one supply is required. The register types then navigate whatever
                // supply number was entered.
                if (requestResponse.Body.ListaSuministro != null && requestResponse.Body.ListaSuministro.Count >= 1)
                {
                    if (typeRequest == "REGISTER" ||
                        typeRequest == "REGISTER_COMPANY")
                    {
                        this.view?.NavigateToRegister(nameUsr, surname, email, phone);
                        return;
                    }

                    var suppliesResponse = (SuppliesResponse)getSupplies.ResponseBody;
                    
                    if (suppliesResponse.Body.ListaSuministro != null)
                    {
                        // Where never returns null, so the Count check alone decides whether the
                        // typed supply code belongs to this client.
                        var supply = suppliesResponse.Body.ListaSuministro.Where(x => x.CodigoSuministro == supplyNumber);
                        
                        if (supply != null && supply.Count() > 0)
                        {
                            // A typeRequest matching none of these cases still reaches the return
                            // below, so no error is shown for it.
                            switch (typeRequest)
                            {
                                case "PUBLIC_PAYMENT":
                                    this.view?.NavigateToPayment();
                                    break;
                                case "PUBLIC_REPORT_NO_LIGHT":
                                    this.view?.NavigateToReportNoLight(supply.FirstOrDefault());
                                    break;
                                case "COMPLETION":
                                case "COMPLETIONCONSENTS":
                                    this.view?.NavigateToRegister(nameUsr, surname, email, phone);
                                    break;
                            }
                            return;
                        }
                    }
                }
            }

            // Reached when the supply call failed, the list is null or empty, or no supply matched
            // the typed code.
            view?.ShowSupplyError(getSupplies);
        }

        /// <summary>
        /// Returns true when the client profile has at least one non-empty value among the two
        /// emails and two phones. A failed call shows the supply error and returns false. An empty
        /// supply number is sent as a single space.
        /// </summary>
        public async Task<bool> CallServicesGetClientProfile(string idClient, string supplyNumber)
        {
            var document = idClient.Replace(".", "").Replace("-", "").Replace("/", "");
            bool validation = false;
            var clientProfileResponse = await SearchSupplyBusinessFacade
                .Instance.GetClientProfile(document, string.IsNullOrEmpty(supplyNumber) ? " " : supplyNumber);
            if (clientProfileResponse.Success)
            {
                var response = (Data.models.Response.SearchClient.GetClientProfile.GetClientProfileResponse)clientProfileResponse.ResponseBody;

                if (response.Body.Email != null && response.Body.Email != "")
                {
                    validation = true;
                }

                if (response.Body.EmailSecundario != null && response.Body.EmailSecundario != "")
                {
                    validation = true;
                }

                if (response.Body.TelefonoPrincipal != null && response.Body.TelefonoPrincipal != "")
                {
                    validation = true;
                }

                if (response.Body.TelefonoSecundario != null && response.Body.TelefonoSecundario != "")
                {
                    validation = true;
                }

                return validation;
            }

            view.ShowSupplyError(clientProfileResponse);
            return validation;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
