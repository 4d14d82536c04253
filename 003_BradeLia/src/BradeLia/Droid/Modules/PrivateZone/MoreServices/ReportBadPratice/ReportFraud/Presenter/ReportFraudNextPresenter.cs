/*
 * Drives the second step of a fraud report form. It validates the view's fields to decide whether
 * submission is allowed. On submit it turns the view's values into a labelled table, mails it with
 * an optional image attachment and tells the view whether sending succeeded. The validation
 * methods both return a result and push error flags back to the view, so reading
 * FormRequiredIsComplete changes what the user sees. Every method shares the view reference;
 * OnDestroy clears it, after which the null-conditional calls do nothing.
 */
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
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Common.functions;
using Data.services.Result;
using Bussines.Facade;
using System.Collections.Generic;
using Data.models.Request.User.Update;
using Data.models.Response.Client;
using Bussines.Base;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeHelper;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.Presenter
{
    public class ReportFraudNextPresenter : BasePresenter
    {
        private IReportFraudNextView _view;

        public bool FormRequiredIsComplete
        {
            get
            {
                // Called up front so both the email and phone error indicators are refreshed on
                // every read; inside the && chain they would be skipped once an earlier condition
                // fails.
                IsEmailValid();
                IsPhoneValid();
                // Email stays optional here: an empty value passes, and a filled one must also
                // pass the validator.
                return RequiredRadious() && IsEmailValid() && IsPhoneValid() && !string.IsNullOrEmpty(_view.GetMoreInfo()) 
                    && (string.IsNullOrEmpty(_view.GetEmail()) || GetValidationEmai(_view.GetEmail()));
            }
        }

        /// <summary>
        /// The residence answer decides which follow-up is mandatory. A value containing "Sim"
        /// requires the summer-house answer, and one containing "Não" requires the activity
        /// description. Anything else, including an empty answer, leaves the form incomplete.
        /// </summary>
        private bool RequiredRadious()
        {
            bool radiousResult = false;
            if (_view.GetIsResidence().Contains("Sim"))
            {
                radiousResult = !string.IsNullOrEmpty(_view.GetIsSummerHouse());
            }
            else if (_view.GetIsResidence().Contains("Não"))
            {
                radiousResult = !string.IsNullOrEmpty(_view.GetActivityDescription());
            }
            return radiousResult;
        }

        public ReportFraudNextPresenter(IReportFraudNextView view)
        {
            this._view = view;
        }

        private bool GetValidationEmai(string email)
        {
            return ValidationUtility.EmailIsValid(email);
        }

        private bool GetValidationCellPhone(string phone)
        {
            return phone.CellPhoneIsValid();
        }

        public bool IsEmailValid()
        {
            // Empty counts as valid because the field is optional; only a filled, malformed
            // address raises the error.
            var result = GetValidationEmai(_view?.GetEmail()) || string.IsNullOrEmpty(_view?.GetEmail());
            _view?.ShowEmailError(!result);
            return result;
        }

        public bool IsPhoneValid()
        {
            // The text is passed through Unmask before validation, and an empty result counts as
            // valid.
            var phone = _view?.GetCellPhone().Unmask();
            var result = GetValidationCellPhone(phone) || string.IsNullOrEmpty(phone);

            _view?.ShowPhoneError(!result);
            return result;
        }

        public void OnSubmitReportFraud() 
        {
            // Starts the send and returns at once without awaiting it; the user learns the outcome
            // only through the view callbacks in the async method.
            OnSubmitReportFraudAsync().ConfigureAwait(true);
        }

        private async Task OnSubmitReportFraudAsync()
        {
            var subject = $"[RIO] {Platform.AppContext.GetString(Resource.String.report_fraud_electricity)} - {EmailTemplate.Date}";
            var reportEmailMessage = await EmailTemplate.SetTable(CreateSendObject());
            var mailTO = EmailTemplate.To;

            // An attachment list is built only when the view supplies an image; otherwise null is
            // passed to SendMail.
            List<Parametro> parametro = this._view.GetImage() != null ? new List<Parametro>() { this._view.GetImage() } : null;

            ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.SendMail(subject, reportEmailMessage, mailTO, parametro);
            // When the SSL check reports true the method stops here, calling neither the error nor
            // the success callback.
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
        /// Keys are the localised field labels, so each label must be distinct, because
        /// Dictionary.Add throws on a repeated key. Values come straight from the view, with the
        /// number converted to text.
        /// </summary>
        private Dictionary<string, string> CreateSendObject()
        {
            var dictionary = new Dictionary<string, string>();
            dictionary.Add(Platform.AppContext.GetString(Resource.String.address), this._view.GetAddress());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.number), this._view.GetNumber().ToString());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.district), this._view.GetDistrict());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.complement), this._view.GetComplement());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.town), this._view.GetTown());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.moreInfo), this._view.GetMoreInfo());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.isResidence), this._view.GetIsResidence());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.isSummerHouse), this._view.GetIsSummerHouse());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.activityDescription), this._view.GetActivityDescription());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.name), this._view.GetName());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.emailAdress), this._view.GetEmail());
            dictionary.Add(Platform.AppContext.GetString(Resource.String.phone), this._view.GetCellPhone());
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
