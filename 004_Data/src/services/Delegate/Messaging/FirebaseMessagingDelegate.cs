/*
 * Reads the message texts stored in the messaging database under the country, message type and
 * functionality path, and returns them in a ServiceResponse as a key-to-text dictionary.
 * Connectivity is checked first. Any exception, including one raised by the database read, becomes
 * a failed response instead of being thrown to the caller.
 */
using Data.services.Base;
using Data.services.Result;
using Firebase.Database;
using Firebase.Database.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Data.services.Delegate.Messaging
{
    public sealed class FirebaseMessagingDelegate : MessagingBase<FirebaseMessagingDelegate>
    {
        public async Task<ServiceResponse> ObtainMessages(string country, string typeMessage, string funcionality)
        {
            Dictionary<string, string> messages = new Dictionary<string, string>();
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    // OnceAsync<string> reads every child of that node once and reads each value
                    // as a string.
                    var messagesDB = await FirebaseClient
                    .Child(country)
                    .Child(typeMessage)
                    .Child(funcionality)
                    .OnceAsync<string>();

                    if (messagesDB.Any())
                    {
                        foreach (var message in messagesDB)
                        {
                            messages.Add(message.Key, message.Object);
                        }

                        serviceResponse.Message = "OK";
                        serviceResponse.ResponseBody = messages;
                        serviceResponse.StatusCode = 0;
                        serviceResponse.Success = true;
                    }
                    else
                    {
                        // An empty node gives StatusCode -1, the same code
                        // PrepareNoInternetResponse sets, so only Message ("NOK") and the body
                        // text tell the two cases apart.
                        serviceResponse.Message = "NOK";
                        serviceResponse.ResponseBody = "No existen mensajes parametrizados para la consulta realizada :  - " + country + " - " + typeMessage + " - " + funcionality;
                        serviceResponse.StatusCode = -1;
                        serviceResponse.Success = false;
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // The type test in PrepareReponseException is exact, so only an
                // HttpRequestException itself gets -888456. Any other exception, a subclass
                // included, gets -999.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }
    }
}
