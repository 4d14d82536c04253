 /*
  * Holds the Portuguese registration, login and phone-validation texts and the reconnection rates
  * for this variant as public static properties with setters. There is one copy of each value per
  * process, and any assignment changes what every later reader sees. Texts containing {0} are
  * meant for string.Format with an e-mail or phone number. Here resgister_activation_title has no
  * placeholder, so formatting it with an argument returns it unchanged. Newlines (\n) split a
  * title line from its description line, and register_finish_text carries inline <b> markup.
  */
 using System.Collections.Generic;

namespace Common.Values
{
    /// <summary>
    /// The class has only static members and no instance state. Most member names match
    /// ConstantsTextBR_RIO, so calling code can pick either set by name. profile_fingerprint exists
    /// in the RIO class but not here, and the texts match that class's values.
    /// </summary>
    public class ConstantsTextBR_TORNERO
    {
        /// <summary>
        /// Unlike the RIO class, this property has no initializer, so it stays null until something
        /// assigns it. Code that enumerates it must set it first or check for null.
        /// </summary>
        public static List<string> prefix_array { get; set; }
        //resgister_title_text_b
        public static string resgister_title_text_b { get; set; } = "Cadastre o celular e e-mail que você usará para acessar o site e o App da Evvanix.\n \nCom esse cadastro, você poderá acessar todas as unidades em sua titularidade.​";

        //register_finish_text_0
        public static string register_finish_text_0 { get; set; } = "Ative o seu cadastro por e-mail.";

        //register_finish_text
        public static string register_finish_text { get; set; } = "Enviamos um e-mail para ativação do seu cadastro. Verifique a caixa de entrada e o spam do seu e-mail e clique em <b>\"ATIVAR PERFIL\"</b>. Depois disso, você já pode acessar a sua conta!";

        //profile_name
        public static string profile_name { get; set; } = "Nome *";

        //search_supply_security_code_btn_resend2
        public static string search_supply_security_code_btn_resend2 { get; set; } = "Reenviar código";

        //search_supply_security_code_resend_text2
        public static string search_supply_security_code_resend_text2 { get; set; } = "Caso não receba o código de segurança, você poderá solicitar um novo após o fim da contagem.";

        //search_supply_security_code_description_email
        public static string search_supply_security_code_description_email { get; set; } = "Digite o código de segurança que enviamos para o e-mail {0}";

        //resgister_activation_title
        public static string resgister_activation_title { get; set; } = "Digite o código de verificação enviado para o e-mail";

        //resgister_activation_title_phone
        public static string resgister_activation_title_phone { get; set; } = "Digite o código de verificação enviado para o telefone {0}.";

        //options_already_register_title
        public static string options_already_register_title { get; set; } = "Já existe uma conta criada com esse CPF";

        //options_already_register_title_email
        public static string options_already_register_title_email { get; set; } = "Esse e-mail já está associado a uma conta.";

        //options_already_register_title_phone
        public static string options_already_register_title_phone { get; set; } = "Esse número de celular já está associado a uma conta.";

        //options_already_register_subtitle
        public static string options_already_register_subtitle { get; set; } = "Para continuar, selecione uma das opções:";

        //options_already_register_option1
        public static string options_already_register_option1 { get; set; } = "Login\nFaça o login utilizando os dados de acesso associados ao CPF.";

        //options_already_register_option2
        public static string options_already_register_option2 { get; set; } = "Recuperar usuário\nNão lembra mais os dados de acesso? Veja aqui o e-mail e celular cadastrados.";

        //options_already_register_option3
        public static string options_already_register_option3 { get; set; } = "Tente novamente\nVerifique os dados inseridos e tente novamente.";

        //options_already_register_option4
        public static string options_already_register_option4 { get; set; } = "Esqueci minha senha\nSolicite o reset da sua senha.";

        //options_already_register_option5
        public static string options_already_register_option5 { get; set; } = "Login\nUsar esse e-mail para fazer login​.";

        //options_already_register_option6
        public static string options_already_register_option6 { get; set; } = "Login\nUsar esse celular para fazer login​.";

        //options_already_register_confirm
        public static string options_already_register_confirm { get; set; } = "Confirmar";

        //report_no_light_phone_error_inital
        public static string report_no_light_phone_error_inital { get; set; } = "O número do celular deve começar com 9.";

        //report_no_light_phone_without_ddd_error_length
        public static string report_no_light_phone_without_ddd_error_length { get; set; } = " O número do celular deve ter 9 dígitos sem o DDD.";

        //report_no_light_phone_error_length
        public static string report_no_light_phone_error_length { get; set; } = "O número do celular deve ter o DDD mais 9 dígitos.";

        //register_account_sequencial_invalid
        public static string register_account_sequencial_invalid { get; set; } = "O número do celular não deve conter números sequenciais";

        //reconnection_rate_normal
        //reconnection_rate_urban
        //reconnection_rate_rural
        //reconnection_rate_normal_monophasic
        //reconnection_rate_normal_biphasic
        //reconnection_rate_normal_triphasic
        //reconnection_rate_urgent_monophasic
        //reconnection_rate_urgent_biphasic
        //reconnection_rate_urgent_triphasic

        public static string reconnection_rate_normal { get; set; } = "8.31";
        /// <summary>
        /// The rates are strings with '.' as the decimal separator. They should be parsed with
        /// CultureInfo.InvariantCulture: decimal.Parse("11.44", CultureInfo.InvariantCulture) gives
        /// 11.44. Under pt-BR, '.' is the group separator, so the same call would give 1144.
        /// </summary>
        public static string reconnection_rate_urban { get; set; } = "11.44";
        public static string reconnection_rate_rural { get; set; } = "34.36";

        /// <summary>
        /// The normal rates rise with the phase count: 10.56 for monophasic, 14.54 for biphasic and
        /// 43.66 for triphasic.
        /// </summary>
        public static string reconnection_rate_normal_monophasic { get; set; } = "10.56";
        public static string reconnection_rate_normal_biphasic { get; set; } = "14.54";
        public static string reconnection_rate_normal_triphasic { get; set; } = "43.66";

        /// <summary>
        /// For every phase count, the urgent rate is higher than the matching normal rate. For
        /// example, monophasic is 43.35 against 10.56, and triphasic is 108.43 against 43.66.
        /// </summary>
        public static string reconnection_rate_urgent_monophasic { get; set; } = "43.35";
        public static string reconnection_rate_urgent_biphasic { get; set; } = "65.04";
        public static string reconnection_rate_urgent_triphasic { get; set; } = "108.43";

    }
}
