/*
 * Holds the fixed web address opened for password recovery.
 */
namespace BradeLia.Droid.Modules.Commons.Constants
{
    public class RecoveryLoginConstants
    {
        public const string RecoverPasswordLink = "https://www.utility.example/pt/servico/RecuperarSenha.html";
    }
}
