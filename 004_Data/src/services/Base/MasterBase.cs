using Plugin.Connectivity;
using Data.services.Result;
using System;
using System.Net.Http;
using Data.services.Properties;

namespace Data.services.Base
{
    public abstract class MasterBase
    {
        /**
         * Metodo que identifica si el dispositivo del usuario tiene red o no, este metodo deberia de usarse
         * en CADA LLAMADO A QUALQUIER SERVICIO de cada uno de los Delegate
         */
        public bool GetNetworkStatus()
        {
            // This reflects the device connection state only; a request can still fail later and
            // come back through the exception path.
            return CrossConnectivity.Current.IsConnected;
        }

        /**
         * Método que procesa la excepción a nivel de AppMobile
         * indiferente del tipo de excepción, para lo cual creamos un serviceResponse estándar
         */
        [System.Obsolete("Metodo obsoleto, usar metodo que pasa referencia")]
        internal static ServiceResponse PrepareReponseException(ServiceResponse serviceResponse, Exception e)
        {
            serviceResponse.Message = e.Message;
            // Only the inner exception is kept as the body; it is null when there is none.
            serviceResponse.ResponseBody = e.InnerException;
            if (e.GetType() == typeof(HttpRequestException))
                serviceResponse.StatusCode = -888456;
            else
                serviceResponse.StatusCode = -999;
            serviceResponse.Success = false;
            return serviceResponse;
        }

        /// <summary>
        /// Same mapping as the overload above, writing into the caller's variable instead of
        /// returning it.
        /// </summary>
        internal static void PrepareReponseException(ref ServiceResponse serviceResponse, Exception e)
        {
            serviceResponse.Message = e.Message;
            serviceResponse.ResponseBody = e.InnerException;
            if (e.GetType() == typeof(HttpRequestException))
                serviceResponse.StatusCode = -888456;
            else
                serviceResponse.StatusCode = -999;
            serviceResponse.Success = false;
        }

        /**
         * Método que procesa la respuesta de error de red, esto con el fin de estandarizar el serviceResponse
         */
        [System.Obsolete("Metodo obsoleto, usar metodo que pasa referencia")]
        internal static ServiceResponse PrepareNoInternetResponse(ServiceResponse serviceResponse)
        {
            serviceResponse.Message = "Dispositivo sin conexión a internet";
            serviceResponse.ResponseBody = string.Empty;
            // -1 means no connectivity; FirebaseMessagingDelegate also uses -1 for an empty query
            // result.
            serviceResponse.StatusCode = -1;
            serviceResponse.Success = false;
            return serviceResponse;
        }

        internal static void PrepareNoInternetResponse(ref ServiceResponse serviceResponse)
        {
            serviceResponse.Message = "Dispositivo sin conexión a internet";
            serviceResponse.ResponseBody = string.Empty;
            serviceResponse.StatusCode = -1;
            serviceResponse.Success = false;
        }
    }
}
