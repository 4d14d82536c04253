/*
 * Immutable social tariff data of the contract: eight strings set once through the constructor.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Social benefit (social tariff) data of the contract.
    /// </summary>
    public class SocialBenefitDTO
    {
        public string BaixaRenda { get; }
        public string ClassServicoEssencial { get; }
        public string DadosBeneficiario { get; }
        public string NIS { get; }
        public string RANI { get; }
        public string RendaFamiliar { get; }
        public string Origem { get; }
        /// <summary>
        /// Every value stays a string, including the household count and the family income, and the
        /// details screen shows each one as text, or the records text when it is empty.
        /// </summary>
        public string QtdPessoaDomicilio { get; }

        public SocialBenefitDTO(string baixaRenda, string classServicoEssencial, string dadosBeneficiario, string nIS, string rANI, string rendaFamiliar, string origem, string qtdPessoaDomicilio)
        {
            BaixaRenda = baixaRenda;
            ClassServicoEssencial = classServicoEssencial;
            DadosBeneficiario = dadosBeneficiario;
            NIS = nIS;
            RANI = rANI;
            RendaFamiliar = rendaFamiliar;
            Origem = origem;
            QtdPessoaDomicilio = qtdPessoaDomicilio;
        }
    }
}
