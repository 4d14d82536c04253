/*
 * Character '0', a length of 8, and four status codes kept verbatim as strings for comparison.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class MeterReadingConstants
    {
        public const char Without0 = '0';
        public const int MaxLength = 8;
        public const string SUCCESS = "SUC001";
        public const string OUTOFTIME = "VAL006";
        public const string LESS = "VAL204";
        public const string MORE = "VAL205";
    }
}
