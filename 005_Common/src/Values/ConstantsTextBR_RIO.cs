using System.Collections.Generic;

namespace Common.Values
{
    /// <summary>
    /// Same member names as the Ceará class, so code can pick either region's texts by name; this
    /// one also adds profile_fingerprint. Here resgister_activation_title carries a "{0}"
    /// placeholder, while the Ceará text has none, so formatting it with an email address only
    /// shows the address for this region.
    /// </summary>
    public class ConstantsTextBR_RIO
    {
        /// <summary>
        /// Phone prefixes offered by the registration form ("Country (+code)").
        /// </summary>
        public static List<string> prefix_array { get; set; } = new List<string> { "Brasil (+55)" };

        //Cadastre o celular e e-mail que você usará para acessar o site e o App da Evvanix.
        //Com esse cadastro, acesse todas as unidades em sua titularidade 
        public static string resgister_title_text_b { get; set; } = "Cadastre o celular e e-mail que você usará para acessar o site e o App da Evvanix.\n \nCom esse cadastro, você poderá acessar todas as unidades em sua titularidade.​";

        //Ative o seu cadastro por e-mail.
        public static string register_finish_text_0 { get; set; } = "Ative o seu cadastro por e-mail.";

        //Enviamos um e-mail para ativação do registro. Verifique na caixa de entrada ou spam do seu e-mail e clique em “ATIVAR PERFIL". Depois disso, você já pode acessar a sua conta!
        public static string register_finish_text { get; set; } = "Enviamos um e-mail para ativação do seu cadastro. Verifique a caixa de entrada e o spam do seu e-mail e clique em <b>\"ATIVAR PERFIL\"</b>. Depois disso, você já pode acessar a sua conta!";

        //Nome
        public static string profile_name { get; set; } = "Nome *";

        //Reenviar código
        public static string search_supply_security_code_btn_resend2 { get; set; } = "Reenviar código";

        //Caso não receba o código de segurança, você poderá solicitar um novo após o fim da contagem
        public static string search_supply_security_code_resend_text2 { get; set; } = "Caso não receba o código de segurança, você poderá solicitar um novo após o fim da contagem.";

        //Digite o código de segurança que enviamos para o e-mail {0}
        public static string search_supply_security_code_description_email { get; set; } = "Digite o código de segurança que enviamos para o e-mail {0}";

        //Digite o código de verificação enviado para o e-mail {0}
        public static string resgister_activation_title { get; set; } = "Digite o código de verificação enviado para o e-mail {0}";

        //Digite o código de verificação enviado para o telefone {0}.
        public static string resgister_activation_title_phone { get; set; } = "Digite o código de verificação enviado para o telefone {0}.";

        //Já existe uma conta criada com esse CPF
        public static string options_already_register_title { get; set; } = "Já existe uma conta criada com esse CPF";

        //Esse e-mail já está associado a uma conta.
        public static string options_already_register_title_email { get; set; } = "Esse e-mail já está associado a uma conta.";

        //Esse número de celular já está associado a uma conta.
        public static string options_already_register_title_phone { get; set; } = "Esse número de celular já está associado a uma conta.";

        //Para continuar, selecione uma das opções:
        public static string options_already_register_subtitle { get; set; } = "Para continuar, selecione uma das opções:";

        //Login
        //Faça o login utilizando os dados de acesso associados ao CPF.
        public static string options_already_register_option1 { get; set; } = "Login\nFaça o login utilizando os dados de acesso associados ao CPF.";

        //Recuperar usuário
        //Não lembra mais os dados de acesso? Veja aqui o e-mail e celular cadastrados.
        public static string options_already_register_option2 { get; set; } = "Recuperar usuário\nNão lembra mais os dados de acesso? Veja aqui o e-mail e celular cadastrados.";

        //Tente novamente
        //Verifique os dados inseridos e tente novamente.
        public static string options_already_register_option3 { get; set; } = "Tente novamente\nVerifique os dados inseridos e tente novamente.";

        //Esqueci minha senha
        //Solicite o reset da sua senha.
        public static string options_already_register_option4 { get; set; } = "Esqueci minha senha\nSolicite o reset da sua senha.";

        //Login
        //Usar esse e-mail para fazer login​
        public static string options_already_register_option5 { get; set; } = "Login\nUsar esse e-mail para fazer login​.";

        //Login
        //Usar esse celular para fazer login
        public static string options_already_register_option6 { get; set; } = "Login\nUsar esse celular para fazer login​.";

        //Confirmar
        public static string options_already_register_confirm { get; set; } = "Confirmar";


        //report_no_light_phone_error_inital
        //O número do celular deve começar com 9.
        public static string report_no_light_phone_error_inital { get; set; } = "O número do celular deve começar com 9.";

        //report_no_light_phone_without_ddd_error_length
        // O número do celular deve ter 9 dígitos sem o DDD.
        public static string report_no_light_phone_without_ddd_error_length { get; set; } = " O número do celular deve ter 9 dígitos sem o DDD.";

        //report_no_light_phone_error_length
        //O número do celular deve ter o DDD mais 9 dígitos.
        public static string report_no_light_phone_error_length { get; set; } = "O número do celular deve ter o DDD mais 9 dígitos.";


        //Números sequenciais não são permitidos ou O número do celular não deve conter números sequenciais
        public static string register_account_sequencial_invalid { get; set; } = "O número do celular não deve conter números sequenciais";


        //Habilitar acesso com digital
        public static string profile_fingerprint { get; set; } = "Habilitar acesso com digital";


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
        /// Amounts are strings with a dot decimal separator; parse them with an invariant culture,
        /// not pt-BR, where the comma is the separator.
        /// </summary>
        public static string reconnection_rate_urban { get; set; } = "11.44";
        /// <summary>
        /// Rural 34.36 against urban 11.44; these have the same values as the Ceará class, so a
        /// change meant for one region has to be made in each file.
        /// </summary>
        public static string reconnection_rate_rural { get; set; } = "34.36";

        /// <summary>
        /// Normal rates for monophasic, biphasic and triphasic rise from 10.56 to 14.54 to 43.66.
        /// </summary>
        public static string reconnection_rate_normal_monophasic { get; set; } = "10.56";
        /// <summary>
        /// Paired by name with the urgent biphasic rate below.
        /// </summary>
        public static string reconnection_rate_normal_biphasic { get; set; } = "14.54";
        /// <summary>
        /// Triphasic normal is 43.66, about four times the monophasic 10.56.
        /// </summary>
        public static string reconnection_rate_normal_triphasic { get; set; } = "43.66";

        /// <summary>
        /// Urgent monophasic, 43.35, is about four times normal monophasic, 10.56.
        /// </summary>
        public static string reconnection_rate_urgent_monophasic { get; set; } = "43.35";
        /// <summary>
        /// Urgent biphasic, 65.04, is about 4.5 times normal biphasic, 14.54.
        /// </summary>
        public static string reconnection_rate_urgent_biphasic { get; set; } = "65.04";
        /// <summary>
        /// The highest amount and the only one with three whole digits, so layouts must fit
        /// "108.43".
        /// </summary>
        public static string reconnection_rate_urgent_triphasic { get; set; } = "108.43";

    }
}
