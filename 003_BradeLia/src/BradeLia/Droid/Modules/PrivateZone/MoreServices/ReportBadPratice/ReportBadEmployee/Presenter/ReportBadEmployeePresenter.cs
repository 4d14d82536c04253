/*
 * Drives the employee-report form: it decides when the submit button may be enabled, supplies town
 * names for the drop-downs and sends the finished report by email. Town names are read from the
 * local Realm cache and fetched from the municipalities service only when the cache is empty, and
 * the fetched names are then stored. Submitting pulls each field from the view, builds an HTML
 * table through EmailTemplate and sends it with the optional evidence image, then reports through
 * ShowError or ShowSucess. Both service calls stop early when
 * SSLExceptionManagerCore.RetrieveResponse returns true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using Common.functions;
using Data.models.Request.User.Update;
using Data.models.Response.Client;
using Data.services.Result;
using Bussines.Facade;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeHelper;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.Presenter
{
    public class ReportBadEmployeePresenter : Modules.Core.BasePresenter
    {
        private IReportBadEmployeeView _view;
        public ReportBadEmployeePresenter(IReportBadEmployeeView view)
        {
            _view = view;
        }
        /// <summary>
        /// The first IsPhoneValid call runs for its side effect: because &amp;&amp; stops at the
        /// first empty field, the phone error label would otherwise not refresh while other
        /// required fields are blank. Address, car plate, employee name and every personal field
        /// except the phone are optional.
        /// </summary>
        public bool FormRequiredIsComplete
        {
            get
            {
                IsPhoneValid();
                return !string.IsNullOrEmpty(_view.GetReason())
                       && !string.IsNullOrEmpty(_view.GetDate())
                       && !string.IsNullOrEmpty(_view.GetDescription())
                       && !string.IsNullOrEmpty(_view.GetDistrict())
                       && !string.IsNullOrEmpty(_view.GetTown())
                       && !string.IsNullOrEmpty(_view.GetReference())
                       && IsPhoneValid();
            }
        }

        /// <summary>
        /// Returns an empty array when the cache is empty and the service call fails; GetTownSucess
        /// is raised only when some names exist.
        /// </summary>
        internal async Task<string[]> GetTowns()
        {
            var realmResult = new string[] { };

            realmResult = DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();
            
            if (realmResult.Count() == 0)
            {
                var serviceResult = await GetMunicipalitiesList();
                realmResult = SaveDBListMunicipalities(serviceResult);
            }
            
            if (realmResult.Count() > 0)
            {
                _view.GetTownSucess();
            }
            
            return realmResult;
        }

        private async Task<List<MunicipalitiesList>> GetMunicipalitiesList()
        {
            var responseWrapper = await ClienteBusinessFacade.Instance.GetMunicipalities();
            // When the SSL check returns true, an empty list is returned and ShowError is not
            // called.
            if(SSLExceptionManagerCore.RetrieveResponse(responseWrapper, this).Result)
                return new List<MunicipalitiesList>();

            if (!responseWrapper.Success)
            {
                _view.ShowError();
                return new List<MunicipalitiesList>();
            }

            var body = (responseWrapper.ResponseBody as MunicipalitiesResponse).Body;

            return body.ListaMunicipios;
        }

        /// <summary>
        /// Each municipality is added in its own Realm write transaction; the result is read back
        /// from Realm, so it holds every cached row and not only those just passed in.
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
                    });

                });
            }

            return DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();

        }
        public bool IsPhoneValid()
        {
            // A phone of up to ten characters after Unmask is checked as a landline and a longer
            // one as a cell phone. For example, an 11-character value goes to CellPhoneIsValid,
            // and its result drives ShowCellPhoneError. An empty phone counts as valid.
            var phone = _view?.GetPersonalPhone().Unmask();

            bool result;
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
            return ValidationsUtiils.CellPhoneIsValid(phone);
        }

        private bool GetValidationPhone(string phone)
        {
            return ValidationsUtiils.PhoneIsValid(phone);
        }

        public void OnSubmitReportBadEmployee()
        {
            // Starts the async send without awaiting it, so callers get a plain void method.
            OnSubmitReportBadEmployeeAsync().ConfigureAwait(true);
        }

        public async Task OnSubmitReportBadEmployeeAsync()
        {
            // The subject combines the form title with EmailTemplate.Date, which is the current
            // time formatted as dd/MM/yyyy HH:mm.
            string subject = $"[RIO] {Platform.AppContext.GetString(Resource.String.menu_txt_report_bad_practice_title)}" +
                             $" - {EmailTemplate.Date}";
            var text = await EmailTemplate.SetTable(CreateSendObject());

            var to = EmailTemplate.To;
            // attachments stays null, not an empty list, when no image was chosen.
            List<Parametro> attachments = null;
            if (_view.GetEvidenceImage() != null)
            {
                attachments = new List<Parametro>();
                attachments.Add(_view.GetEvidenceImage());
            }

            var serviceResult = await UserBusinessFacade.Instance.SendMail(subject, text, to, attachments);
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResult, this).Result)
                return;

            if (!serviceResult.Success)
            {
                _view.ShowError();
                return;
            }

            _view.ShowSucess();
        }

        public override void OnDestroy()
        {
            // After this, the calls that use ?. on _view do nothing.
            _view = null;
        }

        /// <summary>
        /// Keys are localized labels and values are the raw field text; if two labels had the same
        /// text, the initializer would throw ArgumentException. The email rows follow this
        /// dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, string> CreateSendObject()
        {
            return new Dictionary<string, string>()
            {
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_PersonalNumber), _view.GetersonalNumber()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_PersonalName), _view.GetPersonalName()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_PersonalAddress), _view.GetPesonalAddress()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_PersonalTown), _view.GetPersonalTown()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_PerosonDistrict), _view.GetersonalDistric()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_PersonalTelephone), _view.GetPersonalPhone()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_Reason), _view.GetReason()},
                {Platform.AppContext.GetString(Resource.String.Label_RreportBadEmployee_Date), _view.GetDate()},
                {Platform.AppContext.GetString(Resource.String.Label_RreportBadEmployee_Description), _view.GetDescription()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_Address), _view.GetAddress()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_Town), _view.GetTown()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_District), _view.GetDistrict()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_Reference), _view.GetReference()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_License_Plate), _view.GetCarLicensePlate()},
                {Platform.AppContext.GetString(Resource.String.Label_ReportBadEmployee_NameEmployee), _view.GetNameEmployee()},
            };
        }

        public override void ShowSslExceptionAlert()
        {
            // Does nothing once OnDestroy has cleared the view.
            _view?.NavigateToSslAlert();
        }
    }
}
