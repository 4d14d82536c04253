/*
 * Passes address lookups, one by X and Y coordinates and one by free text, on to
 * AddressServiceDelegate. Both methods first call ValidateCountryParams from the base class. When
 * it returns true, they return a failed ServiceResponse with ERROR_MINIMAL_PARAMS and make no
 * delegate call. Otherwise the body goes to the delegate unchanged, and its response is returned
 * as is.
 */
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Properties;
using Data.models.Request.Address.Retrieve;
using Data.models.Request.User.Create;
using Data.services.Delegate;
using Data.services.Result;

namespace Bussines.Facade
{
    public class AddressBusinessFacade : BusinessBase<AddressBusinessFacade>
    {

        #region FindDireccionByXY

        /// <summary>
        /// Find direccion por X Y
        /// </summary>
        /// <param name="bodyFindDireccionByXY"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> FinddirectionByXYRequest(FindDireccionByXYBody bodyFindDireccionByXY)
        {
            // A true result stops the request: the new response is marked failed and returned
            // before any service call is made.
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }

            response = await AddressServiceDelegate.Instance.FindDireccionByXY(bodyFindDireccionByXY);

            return response;
        }

        /// <summary>
        /// FindFreeString Build
        /// </summary>
        /// <param name="bodyFindFreeString"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> FindFreeStringRequest(FindFreeStringBody bodyFindFreeString)
        {
            bool validation = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (validation)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            response = await AddressServiceDelegate.Instance.FindFreeString(bodyFindFreeString);

            return response;
        }


        #endregion
    }
}
