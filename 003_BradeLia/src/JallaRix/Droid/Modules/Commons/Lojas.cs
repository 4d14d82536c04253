/*
 * Five nullable strings with no logic; latitude and longitude are text, so callers must parse
 * them.
 */
namespace JallaRix.Droid.Modules.Commons
{
    public class Lojas
    {
        public string? municipio { get; set; }
        public string? endereco { get; set; }
        public string? funcionamento { get; set; }
        public string? latitude { get; set; }
        public string? longitude { get; set; }
    }
}
