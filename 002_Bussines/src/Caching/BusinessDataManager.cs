/*
 * Static store for the country, origin system and language set through BusinessBase.
 */
namespace Bussines.Caching
{
    public class BusinessDataManager
    {
        internal static string country { get; set; }
        internal static string originSystem { get; set; }
        internal static string language { get; set; }
    }
}
