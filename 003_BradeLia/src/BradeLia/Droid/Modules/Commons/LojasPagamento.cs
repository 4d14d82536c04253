/*
 * Plain data holder with eight string properties and no behaviour. It repeats municipio and
 * endereco from Lojas but is an unrelated type, so neither converts to the other.
 */
namespace BradeLia.Droid.Modules.Commons
{
    public class LojasPagamento
    {
        public string cnpj { get; set; }
        public string uf { get; set; }
        public string municipio { get; set; }
        public string endereco { get; set; }
        public string bairro { get; set; }
        public string nome { get; set; }
        public string tipo { get; set; }
        public string banco { get; set; }
    }
}
