using Data.models.Request.Supply.Update;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormSecondStep.Presenter
{

    public class TitularityChangeFormSecondStepPresenter : BasePresenter
    {
        internal enum eIsLegalRepresentative
        {
            YES,
            NO
        }

        private ITitularityChangeFormSecondStepView _view;

        /// <summary>
        /// Each document's description before the prefix. Static, because the screen makes a new
        /// presenter each time its view is created again (going back from the third step), while
        /// the screen keeps the same document objects.
        /// </summary>
        private static readonly ConditionalWeakTable<ChangeSupplyOwnerListaDocumento, string> _originalDescriptions = new ConditionalWeakTable<ChangeSupplyOwnerListaDocumento, string>();

        eIsLegalRepresentative IsLegalRepresentative { get; set; }
        TitularityChangeVM ViewModel { get; set; }

        public TitularityChangeFormSecondStepPresenter(ITitularityChangeFormSecondStepView view) : base()
        {
            _view = view;
        }

        internal void TypeUserSelected(eIsLegalRepresentative isLegalRepresentative)
        {
            IsLegalRepresentative = isLegalRepresentative;
        }

        /// <summary>
        /// When the user is not a legal representative, the form always passes and no field is
        /// checked. Otherwise the CPF must be valid and every field must be filled.
        /// </summary>
        internal bool FormIsCompletedAndIsValid => IsLegalRepresentative == eIsLegalRepresentative.NO || (FormIsValid && FormIsCompleted);

        /// <summary>
        /// Treats the form as incomplete while GetIsLegal() returns -1, which this check reads as
        /// no choice made yet. It also requires at least one identity document image and at least
        /// one power-of-attorney image.
        /// </summary>
        private bool FormIsCompleted => !_view.GetIsLegal().ToString().Contains("-1")
                    && !string.IsNullOrEmpty(_view.GetLegalName())
                    && !string.IsNullOrEmpty(_view.GetLegalCPF())
                    && !string.IsNullOrEmpty(_view.GetTypeDocument())
                    && !string.IsNullOrEmpty(_view.GetNumberDocument())
                    && ValidaDocumentFiles()
                    && LetterOfAttorneyImageBase64IsValid();

        bool FormIsValid => ValidateCPF();

        private bool ValidateCPF()
        {
            var cpf = _view?.GetLegalCPF().Unmask();
            // An empty CPF passes here so that a blank field doesn't show the format error. The
            // completeness check rejects it separately.
            var isValid = cpf.CpfIsValid() || string.IsNullOrEmpty(cpf);
            _view?.ShowCPFError(!isValid);
            return isValid;
        }

        private bool ValidaDocumentFiles() => _view.GetDocumentImagesBase64()?.Count > 0;

        private bool LetterOfAttorneyImageBase64IsValid() =>  _view.GetLetterOfAttorneyImagesBase64()?.Count > 0;

        public override void OnDestroy()
        {
            _view = null;
        }

        internal void SetViewModel()
        {
            ViewModel = _view.GetViewModel();
            // GetIsLegal() == 0 means a representative acts for the owner. In any other case the
            // requester fields are sent as empty strings, not left null.
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.RelacionConPropietario = _view.GetIsLegal() == 0 ? "Sim" : "Não";
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Nombre = _view.GetIsLegal() == 0 ? _view.GetLegalName() : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Apellido = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.TipoDocumento = _view.GetIsLegal() == 0 ? _view.GetTypeDocument() : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.NumeroDocumento = _view.GetIsLegal() == 0 ? _view.GetNumberDocument() : string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.TipoTelefono = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Telefono = string.Empty;
            ViewModel.ChangeSupplyOwnerBody.DatosSolicitante.Email = string.Empty;
            // The returned list replaces whatever ListaDocumento held before.
            // DistinctListaDocumento clears that property, but the assignment here runs after it
            // and sets the result.
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = LoadListDocument(ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento);
            // Notas is appended to; the CPF line this step added before is taken out first, so
            // running this step again does not add it a second time.
            SetCPFInNotas();
            _view.NavigateToTitularityChangeFormThirdStep();
        }

        private List<ChangeSupplyOwnerListaDocumento> LoadListDocument(List<ChangeSupplyOwnerListaDocumento> listaDocumento)
        {
            if (_view.GetDocumentImagesBase64()?.Count > 0)
            {
                foreach (var item in _view.GetDocumentImagesBase64())
                {
                    // Prefixes the description with the document type, spaces turned into
                    // underscores. For example, type "RG Novo" and description "foto1" give
                    // "RG_Novo_foto1". The prefix is applied to the original description, so
                    // calling this again does not stack it.
                    item.Descripcion = _view.GetTypeDocument().Replace(' ', '_') + "_" + _originalDescriptions.GetValue(item, i => i.Descripcion);
                    listaDocumento.Add(item);
                }
            }

            if (_view.GetLetterOfAttorneyImagesBase64()?.Count > 0)
            {
                foreach (var item in _view.GetLetterOfAttorneyImagesBase64())
                {
                    item.Descripcion = "Procuração_" + _originalDescriptions.GetValue(item, i => i.Descripcion);
                    listaDocumento.Add(item);
                }
            }

            return DistinctListaDocumento(listaDocumento);
        }

        private List<ChangeSupplyOwnerListaDocumento> DistinctListaDocumento(List<ChangeSupplyOwnerListaDocumento> listaDocumento)
        {
            var responseList = new List<ChangeSupplyOwnerListaDocumento>();
            // Distinct() uses the item type's own equality, so duplicates are dropped only if that
            // type defines equality by value.
            responseList = listaDocumento.Distinct().ToList();
            ViewModel.ChangeSupplyOwnerBody.DatosPropietarioNuevo.ListaDocumento = new List<ChangeSupplyOwnerListaDocumento>();
            return responseList;
        }

        private void SetCPFInNotas()
        {
            // The first step writes Notas anew and this step appends after it, so its earlier
            // line, if any, runs from its label to the end.
            var notas = ViewModel.ChangeSupplyOwnerBody.Notas ?? string.Empty;
            var index = notas.IndexOf("CPF Representante Legal: ", StringComparison.Ordinal);
            ViewModel.ChangeSupplyOwnerBody.Notas = index < 0 ? notas : notas.Substring(0, index);
            ViewModel.ChangeSupplyOwnerBody.Notas += _view.GetIsLegal() == 0? "CPF Representante Legal: " + _view.GetLegalCPF() + " | " : string.Empty;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
