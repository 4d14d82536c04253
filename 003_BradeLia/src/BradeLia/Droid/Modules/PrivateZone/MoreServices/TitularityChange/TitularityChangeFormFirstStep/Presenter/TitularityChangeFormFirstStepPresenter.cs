/*
 * Runs the first step of a supply ownership-change form. It records whether the new holder is a
 * person or a company, checks the view's fields for completeness and format, and copies them into
 * the request view model shared with the later steps. The view supplies each field through a
 * getter, and the presenter calls back into it to show per-field errors, save its model and
 * navigate. SetViewModel fills the new-owner data, the document list and Notas. CheckTypeUser then
 * sends a person to the second step, or clears the applicant data and sends a company to the third
 * step.
 */
using System;
using System.Runtime.CompilerServices;
using BradeLia.Droid.Modules.Core;
using Common.functions;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormFirstStep.Presenter
{
    public class TitularityChangeFormFirstStepPresenter : BasePresenter
    {
        /// <summary>
        /// Set to null by OnDestroy. After that, calls reached through ?. on it do nothing.
        /// </summary>
        private ITitularityChangeFormFirstStepView _view;

        private eIsLegalRepresentative IsLegalRepresentative { get; set; }
        /// <summary>
        /// Stays PhysicalPerson (0) until TypeUserSelected is called. It picks which completeness
        /// and validity rules apply, and SetViewModel casts it to eTabTypePerson.
        /// </summary>
        private eTypeUser TypeUser { get; set; }
        /// <summary>
        /// Null until SetViewModel assigns it from the view. LoadDatosSolicitante writes through
        /// it, so it depends on that assignment.
        /// </summary>
        private TitularityChangeVM ViewModel { get; set; }

        /// <summary>
        /// The documents this step has put in the request, each with its description before the
        /// prefix. Static, because the screen makes a new presenter each time its view is created
        /// again (going back from a later step), while the request list lives on in the view model.
        /// </summary>
        private static readonly ConditionalWeakTable<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento, string> _originalDescriptions = new ConditionalWeakTable<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento, string>();

        public TitularityChangeFormFirstStepPresenter(ITitularityChangeFormFirstStepView view)
        {
            this._view = view;
        }

        /// <summary>
        /// YES = 0 is compared against the int returned by the view's GetIsLegalRepresentative in
        /// LetterOfAttorneyImageBase64IsValid.
        /// </summary>
        internal enum eIsLegalRepresentative
        {
            YES = 0, NO = 1
        }

        /// <summary>
        /// SetViewModel casts these values straight to eTabTypePerson, so their numbers must line
        /// up with that enum.
        /// </summary>
        internal enum eTypeUser
        {
            PhysicalPerson = 0, LegalPerson = 1
        }

        internal bool FormIsCompletedAndIsValid
        {
            // FormIsValid runs first, so format errors reach the view even when fields are
            // missing. Because of the short-circuiting &&, FormIsCompleted is only checked once
            // the formats pass.
            get { return FormIsValid && FormIsCompleted; }
        }

        internal void TypeUserSelected(eTypeUser typeUser)
        {
            TypeUser = typeUser;
        }

        internal eTypeUser GetTypeUserSelected
        {
            get
            {
                return TypeUser;
            }
        }

        internal void IsLegalSelected(eIsLegalRepresentative isLegalRepresentative)
        {
            IsLegalRepresentative = isLegalRepresentative;
        }

        internal void CheckTypeUser()
        {
            // The view saves its model before navigating, whichever branch follows.
            _view.SaveViewModel();

            if (TypeUser == eTypeUser.PhysicalPerson)
            {
                _view.NavigateToTitularityChangeFormSecondStep();
            }
            else
            {
                // Only the company path empties the applicant block before moving to the third
                // step.
                LoadDatosSolicitante();
                _view.NavigateToTitularityChangeFormThirdStep();
            }
        }

        private bool FormIsCompleted
        {
            get
            {
                // Any TypeUser other than PhysicalPerson uses the company rules.
                return (TypeUser == eTypeUser.PhysicalPerson) ? FormPhysicalPersonIsCompleted : FormLegalPersonIsCompleted;
            }
        }

        private bool FormPhysicalPersonIsCompleted
        {
            get
            {
                if (!string.IsNullOrEmpty(_view.GetTypeUser().ToString()))
                {
                    // Each listed field must be non-empty. A GetIsAdult value whose text contains
                    // "-1" fails the check. Only if all of these pass are the uploaded identity
                    // documents checked.
                    if (!_view.GetIsAdult().ToString().Contains("-1") &&
                       !string.IsNullOrEmpty(_view.GetNameNewHolder()) &&
                       !string.IsNullOrEmpty(_view.GetCPF()) &&
                       !string.IsNullOrEmpty(_view.GetTypeDocument()) &&
                       !string.IsNullOrEmpty(_view.GetNumberDocument()) &&
                       !string.IsNullOrEmpty(_view.GetBirthDate()) &&
                       !string.IsNullOrEmpty(_view.GetExpeditionDateDocument()) &&
                       !string.IsNullOrEmpty(_view.GetMotherName()) &&
                       !string.IsNullOrEmpty(_view.GetEmail()) &&
                       !string.IsNullOrEmpty(_view.GetCellPhone()))
                    {
                        return ValidaDocumentFiles();
                    }
                }

                return false;
            }
        }

        private bool FormLegalPersonIsCompleted
        {
            get
            {
                if (!string.IsNullOrEmpty(_view.GetTypeUser().ToString()))
                {
                    // The company form needs both the identity documents and the social contract
                    // files. The letter of attorney is required only when the view reports a legal
                    // representative of YES.
                    if (!_view.GetIsLegalRepresentative().ToString().Contains("-1") &&
                        !string.IsNullOrEmpty(_view.GetNameNewCompany()) &&
                        !string.IsNullOrEmpty(_view.GetLegalName()) &&
                        !string.IsNullOrEmpty(_view.GetCPF()) &&
                        !string.IsNullOrEmpty(_view.GetCNPJ()) &&
                        !string.IsNullOrEmpty(_view.GetTypeDocument()) &&
                        !string.IsNullOrEmpty(_view.GetNumberDocument()) &&
                        !string.IsNullOrEmpty(_view.GetEmail()) &&
                        !string.IsNullOrEmpty(_view.GetCellPhone()) &&
                        ValidaDocumentFiles() &&
                        LetterOfAttorneyImageBase64IsValid())
                    {
                        return ValidaSocialContractFiles();
                    }
                }

                return false;
            }
        }

        private bool FormIsValid
        {
            get
            {
                return (TypeUser == eTypeUser.PhysicalPerson) ? FormPhysicalIsValid() : FormLegalIsValid();
            }
        }

        /// <summary>
        /// Every validator is called once before the return so that each field's error indicator is
        /// refreshed. The &amp;&amp; chain alone would stop at the first failure and leave later
        /// fields showing stale errors. CPF needs no separate call because it is first in the chain
        /// and always runs.
        /// </summary>
        private bool FormPhysicalIsValid()
        {
            ValidateCellPhone();
            ValidateEmail();
            ValidateAge();
            ValidateDate();

            return ValidateCPF() &&
                   ValidateCellPhone() &&
                   ValidateEmail() &&
                   ValidateAge() &&
                   ValidateDate();
        }

        /// <summary>
        /// CNPJ is first in the chain and always runs. The other three are called beforehand so
        /// their errors are refreshed even when CNPJ fails.
        /// </summary>
        private bool FormLegalIsValid()
        {
            ValidateCellPhone();
            ValidateEmail();
            ValidateCPF();

            return ValidateCNPJ() &&
                   ValidateCellPhone() &&
                   ValidateEmail() &&
                   ValidateCPF();
        }

        private bool LetterOfAttorneyImageBase64IsValid()
        {
            var result = true;

            // When the representative answer is not YES, the result stays true. When it is YES, a
            // null list yields a null count, null > 0 is false, and the check fails.
            if (_view.GetIsLegalRepresentative() == (int) eIsLegalRepresentative.YES)
            {
                result = _view.GetLetterOfAttorneyImageBase64()?.Count > 0;
            }

            return result;
        }

        private bool ValidateEmail()
        {
            var email = _view?.GetEmail();
            // An empty email counts as valid here. A missing value is caught by the completeness
            // check, so this check only flags a wrongly formed entry. The other validators follow
            // the same rule.
            var result = GetValidationEmail(email) || string.IsNullOrEmpty(email);
            _view?.ShowEmailError(!result);
            return result;
        }


        private bool ValidateAge()
        {
            var date = _view.GetBirthDate();
            var result = ValidationsUtiils.BirthDateIsValid(date) || string.IsNullOrEmpty(date);
            _view?.ShowAgeError(!result);
            return result;
        }

        private bool ValidateDate()
        {
            var date = _view.GetExpeditionDateDocument();
            var result = ValidationsUtiils.DateIsValid(date) || string.IsNullOrEmpty(date);
            _view?.ShowDateError(!result);
            return result;
        }

        private bool ValidateCellPhone()
        {
            // The phone is unmasked before checking, and the emptiness test also runs on the
            // unmasked text.
            var phone = ValidationsUtiils.Unmask(_view?.GetCellPhone());
            var result = GetValidationCellPhone(phone) || string.IsNullOrEmpty(phone);
            _view?.ShowCellPhoneError(!result);
            return result;
        }

        private bool ValidateCPF()
        {
            var cpf = ValidationsUtiils.Unmask(_view?.GetCPF());
            // A CPF that is empty after unmasking passes here and is left to the completeness
            // check.
            var result = ValidationsUtiils.CpfIsValid(cpf) || string.IsNullOrEmpty(cpf);
            _view?.ShowCPFError(!result);
            return result;
        }

        private bool ValidateCNPJ()
        {
            var cnpj = ValidationsUtiils.Unmask(_view?.GetCNPJ());
            var result = ValidationsUtiils.CnpjIsValid(cnpj) || string.IsNullOrEmpty(cnpj);
            _view?.ShowCNPJError(!result);
            return result;
        }


        private bool ValidaDocumentFiles()
        {
            // A null list gives a null count, which compares false with 0, so missing and empty
            // lists both fail.
            return (_view.GetDocumentImageBase64()?.Count) > 0;
        }
        private bool ValidaSocialContractFiles()
        {
            return (_view.GetSocialContractImageBase64()?.Count) > 0;
        }

        private bool GetValidationEmail(string email)
        {
            return ValidationUtility.EmailIsValid(email);
        }

        private static bool GetValidationCellPhone(string phone)
        {
            return ValidationsUtiils.CellPhoneIsValid(phone);
        }

        /// <summary>
        /// Drops the view reference. Later calls through ?. on it become no-ops.
        /// </summary>
        public override void OnDestroy()
        {
            _view = null;
        }

        internal void SetViewModel()
        {
            ViewModel = _view.GetViewModel();

            // Direct cast of the enum value, relying on the numbering noted on eTypeUser.
            ViewModel.TabTypePerson = (eTabTypePerson)TypeUser;

            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.TipoDocumento = _view.GetTypeDocument();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.NumeroDocumento = _view.GetNumberDocument();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.Email = _view.GetEmail();
            // The phone is stored unmasked, while the CPF written below is stored exactly as the
            // view returns it.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.TelefonoPrincipal = ValidationsUtiils.Unmask(_view.GetCellPhone());
            // These fields are set to empty strings rather than left unset.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ArchivoProxy = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.DorsoDocumentoIdentidad = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.EstadoCivil = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.FrenteDocumentoIdentidad = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.TelefonoSecundario = string.Empty;
            // A null birth date is stored as an empty string.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.FechaNacimiento = _view.GetBirthDate() ?? string.Empty;
            // View type 0 is a person and any other value is a company. The name and mother's name
            // lines below follow the same split.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.TipoPropietario = _view.GetTypeUser() == 0 ? "Pessoa Física" : "Pessoa Jurídica";
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.Nombre = _view.GetTypeUser() == 0 ? _view.GetNameNewHolder() : _view.GetNameNewCompany();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.NombreMadre = _view.GetTypeUser() == 0 ? _view.GetMotherName() : string.Empty;
            // Only type 1 fills the representative fields. Any view type other than 0 or 1 gets
            // the company name with empty representative data.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.NombreRepresentanteLegal = _view.GetTypeUser() == 1 ? _view.GetLegalName() : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.DocumentoRepresentanteLegal = _view.GetTypeUser() == 1 ? _view.GetCPF() : string.Empty;
            // LoadListDocument changes and returns the same list, so ListaDocumento must already
            // be non-null for RemoveAll to run.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = LoadListDocument(ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento);
            // Runs after the owner data so that Notas reflects the same view values.
            SetDocsInNotas();
        }

        private System.Collections.Generic.List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento> LoadListDocument(System.Collections.Generic.List<Data.models.Request.Supply.Update.ChangeSupplyOwnerListaDocumento> listaDocumento)
        {
            // The documents an earlier call of this step added are taken out first, and each
            // prefix is put on the document's original description, so a repeated call neither
            // adds the documents again nor stacks the prefix.
            listaDocumento.RemoveAll(document => _originalDescriptions.TryGetValue(document, out _));

            // Each list getter on the view is called again for the loop, so the loop relies on it
            // returning the same objects that were checked.
            if (_view.GetDocumentImageBase64()?.Count > 0)
            {
                foreach (var document in _view.GetDocumentImageBase64())
                {
                    // This changes the view's own document objects and appends them to the list it
                    // is given. For example, type "RG Novo" and description "frente" become
                    // "RG_Novo_frente".
                    document.Descripcion = _view.GetTypeDocument().Replace(' ', '_') + "_" + _originalDescriptions.GetValue(document, d => d.Descripcion);
                    listaDocumento.Add(document);
                }
            }

            if (_view.GetLetterOfAttorneyImageBase64()?.Count > 0)
            {
                foreach (var document in _view.GetLetterOfAttorneyImageBase64())
                {
                    // For example, a letter with description "pagina1" becomes
                    // "Procuracao_pagina1", and a later call gives the same result.
                    document.Descripcion = "Procuracao_" + _originalDescriptions.GetValue(document, d => d.Descripcion);
                    listaDocumento.Add(document);
                }
            }

            if (_view.GetSocialContractImageBase64()?.Count > 0)
            {
                foreach (var document in _view.GetSocialContractImageBase64())
                {
                    // Social contract files get the "Contrato_Social_" prefix on their original
                    // description.
                    document.Descripcion = "Contrato_Social_" + _originalDescriptions.GetValue(document, d => d.Descripcion);
                    listaDocumento.Add(document);
                }
            }

            // Returns the same instance it was given, now holding the current documents after the
            // entries kept from other sources.
            return listaDocumento;
        }

        private void SetDocsInNotas()
        {
            // The supply step starts Notas empty and this step writes it first, so it is set
            // anew here: a repeated call leaves only the current CPF/CNPJ and issue-date segment,
            // and the second step adds its own segment after it.
            ViewModel.ChangeSupplyOwnerBody.Notas = (_view.GetTypeUser() == 1 ?
                "CPF Novo Proprietário: " + _view.GetCPF() + " | CNPJ Novo Proprietário: " + _view.GetCNPJ() + " | " :
                "CPF Novo Proprietário: " + _view.GetCPF() + " | ") +
                "Data da Emissão " + _view.GetTypeDocument() + ": " + _view.GetExpeditionDateDocument() + " | ";
        }

        /// <summary>
        /// Every applicant field is set to an empty string rather than null. ViewModel must have
        /// been assigned by SetViewModel for these writes to succeed.
        /// </summary>
        private void LoadDatosSolicitante()
        {
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Nombre = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.NumeroDocumento = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Telefono = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.TipoDocumento = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Email = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Apellido = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.RelacionConPropietario = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.TipoTelefono = string.Empty;
        }

        public override void ShowSslExceptionAlert()
        {
            // The SSL alert is routed to the view only while it is still attached.
            _view?.NavigateToSslAlert();
        }
    }
}
