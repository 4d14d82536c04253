/*
 * Plain data holder with five string properties and no logic. The coordinates are strings too, so
 * callers must parse them before doing any arithmetic.
 */
namespace BradeLia.Droid.Modules.Commons
{
    public class Lojas
    {
        public string municipio { get; set; }
        public string endereco { get; set; }
        public string funcionamento { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
    }
}
