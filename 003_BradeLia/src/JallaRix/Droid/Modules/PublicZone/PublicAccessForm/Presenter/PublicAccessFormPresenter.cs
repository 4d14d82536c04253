/*
 * Validates a public-zone form and routes the user to the next screen for the request type they
 * started. ValidateSupply is the main path. It removes formatting from the document number and
 * asks the supply facade for that document's supplies. For registrations it checks whether the
 * user name is already taken, then fetches the profile to pre-fill name, email and phone. Finally
 * it picks a navigation target or shows an error. Each SSL check that reports true ends the flow
 * at once. OnDestroy clears the view, and the null-conditional calls then drop results from async
 * work that is still running.
 */
using System;
using System.Linq;
using Bussines.Base;
using Bussines.Facade;
using Common;
using Data.models.Home;
using Data.models.Request.Bills;
using Data.models.Request.SearchClient;
using Data.models.Request.Supply;
using Data.models.Request.User.Create;
using Data.models.Response.Client;
using Data.models.Response.Documents;
using Data.models.Response.Payment.Retrieve;
using Data.models.Response.SearchClient.GetClientProfile;
using Data.models.Response.Supply.Create;
using Data.models.Response.Supply.Retrive;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.PublicAccessForm.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using Newtonsoft.Json;

namespace JallaRix.Droid.Modules.PublicZone.PublicAccessForm.Presenter
{
    public class PublicAccessFormPresenter : BasePresenter
    {
        private IPublicAccessForm view;

        public bool isValidSupply;

        public PublicAccessFormPresenter(IPublicAccessForm views)
        {
            view = views;
        }

        private bool GetTypeView(string origin)
        {
            return origin == "PUBLIC_REPORT_NO_LIGHT";
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// The form is enabled only when a supply number has been typed and the view reports a
        /// valid document type.
        /// </summary>
        public void ValidateForm()
        {
            string supplyNumber = view.GetSupplyNumber();

            view.SetEnableForm(supplyNumber.Length > 0 && view.GetValidTypeDocument());
        }
        
        /// <summary>
        /// Registration does not ask for a supply number, so only the document type decides whether
        /// the form is enabled.
        /// </summary>
        public void ValidateFormRegister()
        {
            view.SetEnableForm(view.GetValidTypeDocument());
        }

        /// <summary>
        /// The supply lookup and its SSL check run before the username check, so a
        /// duplicate-registration alert can appear even when the supply call itself failed.
        /// </summary>
        public async void ValidateSupply(string documentNumber, string supplyNumber, string typeRequest)
        {
            // Formatting characters are stripped before the supply lookup, for example
            // "123.456.789-01" becomes "12345678901". The username and profile calls below receive
            // the original text instead.
            string documentNumberformat = documentNumber.Replace(".", "").Replace("-", "").Replace("/", "");

            var httpResponse = await SupplyBusinessFacade.Instance.Supply(documentNumberformat, true);

            bool isSSLValide = await SSLExceptionManagerCore.RetrieveResponse(httpResponse, this, null);
            // When the SSL manager reports true it has already dealt with the response, so nothing
            // else runs.
            if (isSSLValide)
            {
                return;
            }

            string nameUsr = "";
            string surname = "";
            string email = "";
            string phone = "";
            // Only the plain REGISTER type checks for an existing user. If this check fails, the
            // flow continues as if no match were found.
            if (typeRequest.Equals("REGISTER"))
            {
                var responseStatusUser = await ProfileServiceDelegate.Instance.GetCheckUsername(ValidationAndroid.FormatCPF(documentNumber), "BR", "");
                if (responseStatusUser.Success)
                {
                    var getCheckUsernameResponse = JsonConvert.DeserializeObject<GetCheckUsernameResponse>(JsonConvert.SerializeObject(responseStatusUser.ResponseBody));
                    // Any match means the document already has an account, so the alert is shown
                    // and no navigation happens.
                    if(getCheckUsernameResponse.Matches.Length != 0)
                    {
                        view?.ShowSupplyAccountAlreadyRegister(responseStatusUser);
                        return;
                    }
                }
            }
            if (httpResponse.Success)
            {
                var suppliesResponse = (SuppliesResponse)httpResponse.ResponseBody;
                var profileRequest = await UserBusinessFacade.Instance.GetProfile(documentNumber, " ");

                bool isSSLValideAux = await SSLExceptionManagerCore.RetrieveResponse(profileRequest, this, null);
                if (isSSLValideAux)
                {
                    return;
                }

                // If the profile call fails, the four strings stay empty and registration
                // navigation still goes ahead with blanks.
                if (profileRequest.Success)
                {
                    GetProfileResponse profileResponse = (GetProfileResponse)profileRequest.ResponseBody;

                    // The first word of Nombre becomes the name and the remaining words start the
                    // surname. For example, Nombre "Ana Maria", SegundoNombre null,
                    // ApellidoMaterno "Lima" and ApellidoPaterno "Costa" give name "Ana" and
                    // surname " Maria Lima Costa", which keeps a leading space.
                    string[] nameArray = profileResponse.Body.Nombre.Split(" ");
                    nameUsr = nameArray[0];

                    int count = 0;
                    foreach (var str in nameArray)
                    {
                        if (count > 0)
                        {
                            surname = surname + " " + str;
                        }
                        count++;
                    }

                    surname = surname + (profileResponse.Body.SegundoNombre == null ? "" : " " + profileResponse.Body.SegundoNombre) +
                        (profileResponse.Body.ApellidoMaterno == null ? "" : " " + profileResponse.Body.ApellidoMaterno) +
                        (profileResponse.Body.ApellidoPaterno == null ? "" : " " + profileResponse.Body.ApellidoPaterno);

                    email = profileResponse.Body.Email;
                    phone = profileResponse.Body.TelefonoPrincipal;
                }

                // A null or empty supply list counts as an invalid document for every request
                // type.
                if (suppliesResponse.Body.ListaSuministro != null && suppliesResponse.Body.ListaSuministro.Count >= 1)
                {

                    // Registration types continue as soon as the document owns any supply, without
                    // comparing the typed supply number.
                    if (typeRequest == "REGISTER" || typeRequest == "REGISTER_COMPANY")
                    {
                        view?.NavigateToRegister(nameUsr, surname, email, phone);
                    }
                    else
                    {
                        var suppliesAccountResponse = (SuppliesResponse)httpResponse.ResponseBody;
                        // Other request types need the typed number to equal the CodigoSuministro
                        // of one of the document's supplies.
                        var isValidDocument = suppliesAccountResponse.Body.ListaSuministro?.Where(x => x.CodigoSuministro == supplyNumber);
                        if (isValidDocument != null && isValidDocument.Count() > 0)
                        {
                            {
                                switch (typeRequest)
                                {
                                    case "PUBLIC_PAYMENT":
                                        view?.NavigateToPayment();
                                        break;
                                    case "PUBLIC_REPORT_NO_LIGHT":
                                        // The report flow receives the first matching supply
                                        // record.
                                        view?.NavigateToReportNoLight(isValidDocument.FirstOrDefault());
                                        break;
                                    case "REGISTER":
                                        view?.NavigateToRegister(nameUsr, surname, email, phone);
                                        break;
                                    case "COMPLETION":
                                        view?.NavigateToRegister(nameUsr, surname, email, phone);
                                        break;
                                    case "COMPLETIONCONSENTS":
                                        view?.NavigateToRegister(nameUsr, surname, email, phone);
                                        break;
                                    case "REGISTER_COMPANY":
                                        view?.NavigateToRegister(nameUsr, surname, email, phone);
                                        break;
                                    default: break;
                                };
                            }
                        }
                        else
                        {
                            view?.ShowSupplyError(httpResponse);
                        }
                    }
                }
                else
                {
                    view?.ShowSupplyError(httpResponse);
                }
            }
            else
            {
                view?.ShowSupplyError(httpResponse);
            }
        }

        /// <summary>
        /// Returns true when at least one of the four contact fields (two emails, two phones) is
        /// neither null nor empty. It returns false otherwise, and also when the call fails, after
        /// the view has shown the error. An empty or null supply number is sent as a single space.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> CallServicesGetClientProfile(string idClient, string supplyNumber)
        {
            string identificadorCliente = idClient.Replace(".", "").Replace("-", "").Replace("/", "");
            bool validation = false;

            var response = await SearchSupplyBusinessFacade.Instance.GetClientProfile(identificadorCliente, string.IsNullOrEmpty(supplyNumber) ? " " : supplyNumber);
            if (response.Success)
            {
                var getClientProfileResponse = (GetClientProfileResponse)response.ResponseBody;

                if (getClientProfileResponse.Body.Email != null && !getClientProfileResponse.Body.Email.Equals(""))
                {
                    validation = true;
                }

                if (getClientProfileResponse.Body.EmailSecundario != null && !getClientProfileResponse.Body.EmailSecundario.Equals(""))
                {
                    validation = true;
                }

                if (getClientProfileResponse.Body.TelefonoPrincipal != null && !getClientProfileResponse.Body.TelefonoPrincipal.Equals(""))
                {
                    validation = true;
                }

                if (getClientProfileResponse.Body.TelefonoSecundario != null && !getClientProfileResponse.Body.TelefonoSecundario.Equals(""))
                {
                    validation = true;
                }

                return validation;
            }
            else
            {
                view.ShowSupplyError(response);
                return validation;
            }
        }
    }
}
