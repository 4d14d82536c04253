/*
 * Turns a JSON string holding a list of Sucursal records into a ServiceResponse through one shared
 * instance. It parses the supplied string with Newtonsoft.Json and makes no network call. Parsing
 * runs only when Plugin.Connectivity reports a connection.
 */
using System;
using Data.models.Response.Maps;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    public class SucursalesServiceDelegate
    {
        /// <summary>
        /// Backing field, created on the first read of Instance.
        /// </summary>
        private static SucursalesServiceDelegate instance = null;

        public static SucursalesServiceDelegate Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SucursalesServiceDelegate();
                }
                return instance;
            }
        }
        public async Task<ServiceResponse> GetSucursales(string json)
        {
            ServiceResponse response = new ServiceResponse();

            // A parse is attempted only while CrossConnectivity reports the device as connected.
            if (CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    // Malformed JSON makes this throw, which yields Success false and a null
                    // ResponseBody.
                    var result = JsonConvert.DeserializeObject<List<Sucursal>>(json);

                    response.Success = true;
                    response.ResponseBody = result;
                    response.Message = "sucursales desde JSON assets";
                }
                catch (Exception)
                {
                    response.Success = false;
                    response.ResponseBody = null;
                    response.Message = "Error al leer sucursales desde JSON assets";
                }

            }
            else
            {
                // SIN INTERNET
                response.Success = false;
                // In the offline case ResponseBody holds the integer 1000 rather than a list, so
                // callers must check Success before casting it.
                response.ResponseBody = 1000;
                response.Message = "Dispositivo sin conexión a internet";
            }

            return response;
        }
    }
}
