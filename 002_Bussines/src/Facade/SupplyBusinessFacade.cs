/*
 * Builds and sends supply requests through the SupplyServiceDelegate returned by ServiceBase: the
 * supply list for a username, the detail and the general data of one supply number, and a change
 * of supply owner. Every public method first calls ValidateCountryParams(); when that returns
 * true, it returns a failed ServiceResponse with BusinessConstants.ERROR_MINIMAL_PARAMS and sends
 * nothing. Otherwise it pairs a Header from a PrepareHeader overload, chosen by operation name and
 * extra arguments, with a body and awaits the delegate. The detail and general-data bodies add
 * BusinessConstants.CODE_COMPANY and EvvanixID(), while ChangeSupplyOwner takes its whole body
 * from the caller.
 */
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Properties;
using Common.functions;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Supply.Retrieve;
using Data.models.Request.Supply.Update;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class SupplyBusinessFacade : BusinessBase<SupplyBusinessFacade>
    {

        #region Constructors

        /// <summary>
        /// On iOS the keys from SecurityHelper.ReadAllKeys() are set on the delegate; on every
        /// other platform null is passed.
        /// </summary>
        public SupplyBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
                ServiceBase<SupplyServiceDelegate>.Instance
                    .SetSSLValues(SecurityHelper.ReadAllKeys());
            else
                ServiceBase<SupplyServiceDelegate>.Instance
                    .SetSSLValues(null);
        }
        #endregion

        #region Methods
        /// <summary>
        /// isPublic switches the body to TipoArea "PUBL" with an empty evvanixID. The default
        /// gives an empty TipoArea with the configured evvanixID.
        /// </summary>
        public async Task<ServiceResponse> Supply(string Username, bool isPublic = false)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            // A true result means the request is rejected locally, and the caller gets Success
            // false with the constant message.
            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                SuppliesRequest supplyRequest = new SuppliesRequest();
                Header header = PrepareHeader("getSupplies");
                
                SuppliesBody supplyRequestBody = PrepareBodySupply(Username, isPublic);

                supplyRequest.Body = supplyRequestBody;
                supplyRequest.Header = header;
                // The fixed "UNDEFINED" argument is passed here, as it is to GetDetailSuppy and
                // GetGeneralData, but not to ChangeSupplyOwner.
                serviceResponse = await ServiceBase<SupplyServiceDelegate>.Instance.GetSupply(supplyRequest, "UNDEFINED");
            }
            return serviceResponse;
        }

        /// <summary>
        /// Because evvanixID is set by a conditional expression, BusinessConstants.EvvanixID() is
        /// only called when isPublic is false. Username is passed through unchanged in both cases.
        /// </summary>
        private static SuppliesBody PrepareBodySupply(string Username, bool isPublic)
        {
            string tipoArea = isPublic ? "PUBL" : "";
            return new SuppliesBody
            {
                evvanixID = isPublic ? "" : BusinessConstants.EvvanixID(),
                TipoArea = tipoArea,
                Username = Username
            };
        }

        public async Task<ServiceResponse> SupplyDetail(string NumeroSuministro)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                SupplyDetailRequest supplyRequest = new SupplyDetailRequest();
                // This header uses the overload with an extra 1, the same one changeSupplyOwner
                // uses, while getSupplies uses the name alone.
                Header header = PrepareHeader("getSupplyDetail", 1);
                SupplyDetailBody supplyRequestBody = PrepareBodySupplyDetail(NumeroSuministro);
                supplyRequest.Body = supplyRequestBody;
                supplyRequest.Header = header;
                serviceResponse = await ServiceBase<SupplyServiceDelegate>.Instance.GetDetailSuppy(supplyRequest, "UNDEFINED");
            }
            return serviceResponse;
        }

        private static SupplyDetailBody PrepareBodySupplyDetail(string NumeroSuministro)
        {
            return new SupplyDetailBody
            {
                NumeroSuministro = NumeroSuministro,
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                evvanixID = BusinessConstants.EvvanixID()
            };
        }

        public async Task<ServiceResponse> SupplyGeneralData(string NumeroSuministro)
        {
            // The supply number is rewritten by ValidationUtility.SupplyCOLCast before anything
            // else, so the body carries the rewritten value rather than the caller's. The rewrite
            // runs even when the parameter check below then fails.
            NumeroSuministro = ValidationUtility.SupplyCOLCast(NumeroSuministro);

            ServiceResponse serviceResponse = new ServiceResponse();

            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                SupplyGeneralDataRequest supplyRequest = new SupplyGeneralDataRequest();
                // This is the only header in the file built with the "APP" argument, here together
                // with 2.
                Header header = PrepareHeader("getSupplyGeneralData", "APP", 2);
                SupplyGeneralDataBody supplyRequestBody = PrepareBodySupplyGeneralData(NumeroSuministro);
                supplyRequest.Body = supplyRequestBody;
                supplyRequest.Header = header;
                serviceResponse = await ServiceBase<SupplyServiceDelegate>.Instance.GetGeneralData(supplyRequest, "UNDEFINED");
            }
            return serviceResponse;
        }

        private static SupplyGeneralDataBody PrepareBodySupplyGeneralData(string NumeroSuministro)
        {
            // Same company code and evvanixID as the detail body, plus Rango, which is always
            // "DEBIT".
            return new SupplyGeneralDataBody
            {
                NumeroSuministro = NumeroSuministro,
                CodigoEmpresa = BusinessConstants.CODE_COMPANY,
                evvanixID = BusinessConstants.EvvanixID(),
                Rango = "DEBIT"
            };
        }

        /// <summary>
        /// Unlike the other methods, the caller's body object is sent as is. No fields such as
        /// evvanixID or the company code are added here, so the caller must fill them.
        /// </summary>
        public async Task<ServiceResponse> ChangeSupplyOwner(ChangeSupplyOwnerBody changeSupplyOwnerBody)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            if (ValidateCountryParams())
            {
                serviceResponse.Success = false;
                serviceResponse.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                ChangeSupplyOwnerRequest changeSupplyOwnerRequest = new ChangeSupplyOwnerRequest();
                // No body is prepared, so a null or partly filled changeSupplyOwnerBody is sent
                // exactly as given.
                Header header = PrepareHeader("changeSupplyOwner", 1);
                changeSupplyOwnerRequest.Body = changeSupplyOwnerBody;
                changeSupplyOwnerRequest.Header = header;

                // Unlike the three read methods, no "UNDEFINED" argument is passed to the delegate
                // here.
                serviceResponse = await ServiceBase<SupplyServiceDelegate>.Instance.ChangeSupplyOwner(changeSupplyOwnerRequest);
            }

            return serviceResponse;
        }


        #endregion
    }
}
