/*
 * Backs the lamp-on report form. It validates the required fields and the optional phone, loads
 * town names from the local Realm store or the municipalities service, and mails the filled form
 * as a labelled table. Validation writes error flags back to the view as it runs, so evaluating
 * FormRequiredIsComplete also updates what the user sees. Loading and sending results return to
 * the view through GetTownSucess, ShowError and ShowSucess. OnDestroy drops the view reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Common.functions;
using Data.models.Request.User.Update;
using Bussines.Facade;
using Data.services.Result;
using Data.models.Response.Client;
using Bussines.Base;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeHelper;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.Presenter
{
    public class ReportLampOnPresenter : BasePresenter
    {
        private IReportLampOnView _view;

        public ReportLampOnPresenter(IReportLampOnView view)
        {
            this._view = view;
        }

        public bool FormRequiredIsComplete
        {
            get
            {
                // Run first so the phone error is refreshed even when an empty earlier field makes
                // the && chain stop early.
                IsPhoneValid();

                // Town, address and pole number are required; the phone may be empty, and the
                // observation is not checked at all.
                return !string.IsNullOrEmpty(_view.GetTown())
                       && !string.IsNullOrEmpty(_view.GetAddress())
                       && !string.IsNullOrEmpty(_view.GetPoleNumber())
                       && (string.IsNullOrEmpty(_view.GetPhone()) || IsPhoneValid());
            }
        }

        /// <summary>
        /// The length of the unmasked value picks the rule: 10 characters or fewer are checked as a
        /// landline, more as a cell phone, and each branch updates its own error message. An empty
        /// value has length 0, takes the landline branch and is valid, which clears that error.
        /// Example: 10 characters use PhoneIsValid, 11 use CellPhoneIsValid.
        /// </summary>
        public bool IsPhoneValid()
        {
            var phone = _view?.GetPhone().Unmask();
            var result = false;

            if (phone.Length <= 10)
            {
                result = GetValidationPhone(phone) || string.IsNullOrEmpty(phone);
                _view?.ShowPhoneError(!result);
            }
            else
            {
                result = GetValidationCellPhone(phone) || string.IsNullOrEmpty(phone);
                _view?.ShowCellPhoneError(!result);
            }

            return result;

        }

        private bool GetValidationCellPhone(string phone)
        {
            return phone.CellPhoneIsValid();
        }

        private bool GetValidationPhone(string phone)
        {
            return phone.PhoneIsValid();
        }

        /// <summary>
        /// Example: with towns cached, the service is never called. With none cached, the service
        /// list is stored and re-read, and GetTownSucess runs only if that yields at least one
        /// name.
        /// </summary>
        internal async Task<string[]> GetTowns()
        {
            string[] items = new string[0];
            items = DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();

            if (items.Count() == 0)
            {
                items = this.SaveDBListMunicipalities(await this.GetMunicipalitiesList());
            }

            if (items.Count() > 0)
            {
                _view?.GetTownSucess();
            }

            return items;
        }

        private async Task<List<MunicipalitiesList>> GetMunicipalitiesList()
        {
            ServiceResponse serviceResponse = await BusinessBase<ClienteBusinessFacade>.Instance.GetMunicipalities();

            // On an SSL result or a failed call an empty list is returned, so nothing is stored
            // and GetTowns returns an empty array.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                return new List<MunicipalitiesList>();


            if (!serviceResponse.Success)
            {
                _view?.ShowError();
                return new List<MunicipalitiesList>();
            }

            MunicipalitiesBody listaMunicipios =
                (serviceResponse.ResponseBody as MunicipalitiesResponse).Body;
            return listaMunicipios.ListaMunicipios;
        }

        /// <summary>
        /// Each item gets its own write transaction; only the code and description are copied into
        /// a new object.
        /// </summary>
        private string[] SaveDBListMunicipalities(IList<MunicipalitiesList> listaMunicipios)
        {
            foreach (var item in listaMunicipios)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Add(new MunicipalitiesList()
                    {
                        Codigo = item.Codigo,
                        Descripcion = item.Descripcion
                    }, false);
                });
            }
            return DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();
        }

        internal void OnSubmitReportLampOn()
        {
            // Returns at once without awaiting the send; the view learns the result through
            // ShowError or ShowSucess.
            OnSubmitReportLampOnAsync().ConfigureAwait(true);
        }

        private async Task OnSubmitReportLampOnAsync()
        {
            var subject = $"[RIO] {Platform.AppContext.GetString(Resource.String.reportLampOn)} - {EmailTemplate.Date}";
            var reportEmailMessage =  await EmailTemplate.SetTable(CreateSendObject());
            var mailTO = EmailTemplate.To;

            // No attachment list is passed for this report.
            ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.SendMail(subject, reportEmailMessage, mailTO, null);
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                return;

            if (!serviceResponse.Success)
            {
                _view.ShowError();
                return;
            }
            _view.ShowSucess();
        }

        /// <summary>
        /// Keys are localised labels in the order town, address, pole number, phone, observation; a
        /// repeated label would make Add throw.
        /// </summary>
        private Dictionary<string, string> CreateSendObject()
        {
            var dictionary = new Dictionary<string, string>();
            dictionary.Add(Platform.AppContext.GetString(Resource.String.town), this._view.GetTown());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.address), this._view.GetAddress());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.poleNumberForm), this._view.GetPoleNumber());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.phone), this._view.GetPhone());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.observation), this._view.GetObservation());
            return dictionary;
        }

        public override void OnDestroy()
        {
            _view = null;
        }
        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
