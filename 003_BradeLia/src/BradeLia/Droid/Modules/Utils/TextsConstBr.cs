/*
 * Holds the user-facing message texts for login and dialog errors.
 */
namespace BradeLia.Droid.Modules.Utils
{
    public class TextsConstBr
    {
        /// <summary>
        /// As a const, this value is copied into calling code at compile time; the static fields
        /// below are ordinary fields and can be reassigned at runtime.
        /// </summary>
        public const string EMAIL_ERROR_LOGIN = "Login inválido. Use o seu e-mail ou número do celular (ex.: +5511900000000)";

        public static string MESSAGE_DIALOG_INVALIDDATA = "Dados não estão corretos, revise e tente novamente.";
        public static string MESSAGE_DIALOG_NO_REGISTER = "Não localizamos seu login. Já realizou o cadastro no aplicativo?";
        public static string MESSAGE_DIALOG_SYSTEMERROR = "No momento o aplicativo não está disponível, tente novamente mais tarde.";
        public static string MESSAGE_DIALOG_WITHOUTCONNECTION = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string MESSAGE_DIALOG_INVALI_SUPPLY = "Lo sentimos, el número de suministro ingresado no existe. Revísalo e inténtalo nuevamente.";
        public static string MESSAGE_DIALOG_CLOSE_SESSION = "Tem certeza que deseja sair?";

    }
}
