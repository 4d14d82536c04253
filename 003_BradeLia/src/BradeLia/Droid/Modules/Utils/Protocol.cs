/*
 * Sends two case requests to CaseBusinessFacade for a supply, one carrying a protocol type and one
 * a fixed Pix protocol case. When no supply number is given, each method falls back to the first
 * SupplyPrincipal stored in Realm. Responses pass through SSLExceptionManagerCore.RetrieveResponse
 * together with the fragment set by AllocateBaseFragment, which returns the instance so it can be
 * chained before a call. Neither method returns the processed result.
 */
using System;
using System.Linq;
using Autofac;
using Bussines;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Case.Create;
using Data.models.Request.Case.Update;
using Data.services.Base;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.Utils
{
    public class Protocol
    {
        private BaseFragment _fragment;
        /// <summary>
        /// Because this is async void, the caller cannot await completion or catch exceptions
        /// thrown after the first await.
        /// </summary>
        public async void CallServiceSetProtocol(bool isPublic, string protocol, string supplyNumber = "")
        {
            if (string.IsNullOrEmpty(supplyNumber))
            {
                // At least one SupplyPrincipal must be stored, because with none FirstOrDefault
                // returns null and reading CodigoSuministro throws.
                SupplyPrincipal supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
                supplyNumber = supply.CodigoSuministro;
            }

            // The isPublic argument is sent unchanged as esAreaLogada.
            SetProtocoloBodyBR_RIO body = new SetProtocoloBodyBR_RIO()
            {
                NumeroSuministro = supplyNumber,
                TipoProtocolo = protocol,
                esAreaLogada = isPublic
            };

            var response = await BusinessBase<CaseBusinessFacade>.Instance.setRequest(body);
            // .Result blocks this continuation until RetrieveResponse finishes, and the value is
            // discarded, so only its side effects matter.
            var result = SSLExceptionManagerCore.RetrieveResponse(response, null, null, _fragment, false).Result;
        }

        public async void CallServiceNewRequestProtocol(string supplyNumber = "")
        {
            if (string.IsNullOrEmpty(supplyNumber))
            {
                SupplyPrincipal supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
                supplyNumber = supply.CodigoSuministro;
            }

            // Apart from the supply number every field is fixed, so each call files the same kind
            // of case.
            NewCasePixBody body = new NewCasePixBody()
            {
                NumeroSuministro = supplyNumber,
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                Motivo = "MOT009",
                SubMotivo = "ATBR470",
                LegibilidadMedidor = false,
                Canal = "9",
                Observaciones = "Geração protocolo Pix",
                EsPropietario = false,
                EsFirmante = false,
                Tipo = "TIP003"
            };

            var response = await BusinessBase<CaseBusinessFacade>.Instance.NewCasePix(body);
            var result = SSLExceptionManagerCore.RetrieveResponse(response, null, null, _fragment, false).Result;
        }
       

        /// <summary>
        /// Call this before either service method, otherwise _fragment is null when it reaches
        /// RetrieveResponse.
        /// </summary>
        public Protocol AllocateBaseFragment(BaseFragment fragment)
        {
            _fragment = fragment;
            return this;
        }
    }
}
