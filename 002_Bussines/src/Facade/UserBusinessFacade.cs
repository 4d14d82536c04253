using Bussines.Base;
using Bussines.Properties;
using Data.models.Request.User.Retrieve;
using Data.services.Delegate;
using Data.services.Result;
using System.Threading.Tasks;

namespace Bussines.Facade
{
    /// <summary>
    /// Lógica de negocio de la identidad del usuario: perfil, cuentas, login y registro.
    /// </summary>
    public class UserBusinessFacade : BusinessBase<UserBusinessFacade>
    {
        #region GetProfile
        /// <summary>
        /// Perfil del usuario en la consola.
        /// </summary>
        /// <param name="user">Nombre de usuario (documento o e-mail)</param>
        /// <param name="pass">Contraseña</param>
        public async Task<ServiceResponse> GetProfile(string user, string pass)
        {
            ServiceResponse response = new ServiceResponse();
            if (ValidateCountryParams())
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
                return response;
            }
            GetProfileRequest request = new GetProfileRequest
            {
                Header = PrepareHeader(BusinessConstants.USER_GET_PROFILE),
                Body = new GetProfileBodyAUX
                {
                    TipoCliente = BusinessConstants.CLIENT_TYPE,
                    Username = user,
                    Password = pass,
                    evvanixID = BusinessConstants.EvvanixID(),
                    Idioma = BusinessConstants.LANGUAGE,
                    Origen = BusinessConstants.ORIGIN
                }
            };
            return await UserServiceDelegate.Instance.GetProfile(request);
        }
        #endregion
    }
}
