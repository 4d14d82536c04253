/*
 * Validates the third-step form and submits it. The view calls FormIsCompletedAndIsValid after
 * each input change. That check reads the fields back through the view interface and shows or
 * clears the date and registration errors as a side effect. On submit, SetViewModel copies the
 * field values into the shared view model's request body and the business facade sends it. The
 * reply goes to ShowSucess or ShowError, unless the SSL handler takes over or OnDestroy released
 * the view meanwhile.
 */
using System;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Response.Supply.Update;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormThirdStep.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange
    .TitularityChangeFormThirdStep.Presenter
{
    public class TitularityChangeFormThirdStepPresenter : BasePresenter
    {
        private ITitularityChangeFormThirdStepView _view;
        private TitularityChangeVM                 ViewModel { get; set; }

        public TitularityChangeFormThirdStepPresenter(ITitularityChangeFormThirdStepView view)
        {
            _view = view;
        }

        public override void OnDestroy()
        {
            // Releasing the view lets an unfinished submission see null and stop before touching a
            // destroyed fragment.
            _view = null;
        }

        /// <summary>
        /// FormIsValid runs first, so the error labels refresh on every change even while the form
        /// is still incomplete.
        /// </summary>
        internal bool FormIsCompletedAndIsValid => FormIsValid() && FormIsCompleted;

        /// <summary>
        /// An unanswered radio group gives -1, so its text "-1" marks the form incomplete. GetTerms
        /// also syncs the terms box to the view model.
        /// </summary>
        private bool FormIsCompleted => !_view.GetIsSocial().ToString().Contains("-1") &&
                                        !string.IsNullOrEmpty(_view.GetEntryDate()) &&
                                        !string.IsNullOrEmpty(_view.GetOverdueDate()) &&
                                        !string.IsNullOrEmpty(_view.GetActivity()) &&
                                        _view.GetTerms();

        private bool FormIsValid()
        {
            // These calls are made for their effect of showing or clearing the error labels,
            // because the return expression can stop before reaching them.
            ValidateDate();
            ValidateRegistrationNumber();

            // With the checkbox unchecked a non-empty number is also required; in both cases the date
            // and number checks decide. GetIsRegistrationExists returns the checked state of the
            // "not exists" checkbox.
            return (_view.GetIsRegistrationExists() || !string.IsNullOrEmpty(_view.GetRegistrationNumber())) &&
                   ValidateDate() && ValidateRegistrationNumber();
        }

        public void RegistrationNotExists(bool registrationNotExists)
        {
            // The number is cleared whichever way the box turns, so a value typed earlier never
            // survives a toggle.
            _view.CleanRegistration();

            if (registrationNotExists) _view.DisableRegistration();
            else _view.EnableRegistration();
        }

        private bool ValidateDate()
        {
            var entryDateString = _view.GetEntryDate();
            // An empty date passes here; FormIsCompleted is what requires one.
            var dateIsValid     = ValidationsUtiils.DateIsValid(entryDateString) || string.IsNullOrEmpty(entryDateString);

            _view?.ShowDateError(!dateIsValid);

            return dateIsValid;
        }

        private bool ValidateRegistrationNumber()
        {
            // With the "no number" box checked there is nothing to check, and any error label is
            // left as it was.
            if (_view.GetIsRegistrationExists()) return true;

            var      registrationNumber = _view.GetRegistrationNumber();
            const string registrationNumberZero = "000000";
            // Only the exact text "000000" is rejected. For example, "000000" shows the error,
            // while "0000000" or "123" pass; emptiness is handled in FormIsValid.
            var registrationNumberIsValid   = !registrationNumber.Equals(registrationNumberZero) ||
                                              string.IsNullOrEmpty(registrationNumber);

            _view?.ShowRegistrationNumberError(!registrationNumberIsValid);

            return registrationNumberIsValid;
        }

        internal async System.Threading.Tasks.Task OnSubmitTitularyChange()
        {
            // The body is filled from the current field values first, so the request carries what
            // is on screen now.
            SetViewModel();

            var response =
                await BusinessBase<SupplyBusinessFacade>.Instance.ChangeSupplyOwner(
                    ViewModel.ChangeSupplyOwnerBody);

            // When the SSL manager handles the response, it takes over the flow and nothing else
            // happens here.
            if (await SSLExceptionManagerCore.RetrieveResponse(response, this)) return;

            // The fragment may have been destroyed while the request was pending.
            if (_view == null) return;

            _view.HideSupplyComponent();

            if (!response.Success)
            {
                _view.ShowError();
                return;
            }

            var body = (response.ResponseBody as ChangeSupplyOwnerResponse).Body;

            // Only result code "0" counts as success; any other code goes to the same error screen
            // as a failed call.
            if (body.CodigoResultado == "0")
            {
                _view.ShowSucess(body.DescripcionResultado);
            }
            else
            {
                _view.ShowError();
            }
        }

        internal void SetViewModel()
        {
            ViewModel = _view.GetViewModel();

            // The radio answer is sent as its child index in text form. For example, the second
            // option becomes "1".
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios.TipoRegistroBajosIngresos =
                _view.GetIsSocial().ToString();
            // Requires ChangeSupplyOwnerBody and its DatosComplementarios to be set already; null
            // field values become empty strings here.
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios.LecturaMetro = _view.GetRegistrationNumber() ?? string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios.FechaPropiedadIngresada = _view.GetEntryDate() ?? string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios.FechaVencimientoSuministro =
                _view.GetOverdueDate();
            ViewModel.ChangeSupplyOwnerBody.DatosComplementarios.TipoActividad = _view.GetActivity();
        }

        public override void ShowSslExceptionAlert()
        {
            // Forwards only while a view is attached.
            _view?.NavigateToSslAlert();
        }
    }
}
