/*
 * Holds nine fixed decimal amounts stored as strings, grouped by name prefix. They use a dot as
 * the decimal separator, so any parsing must use a culture that reads the dot that way.
 */
namespace Common.functions
{
    public struct ReconnectionRate
    {
        public const string NORMAL = "8.31";
        public const string URBAN = "11.44";
        public const string RURAL = "34.36";
        public const string NORMAL_MONOPHASIC = "10.11";
        public const string NORMAL_BIPHASIC = "13.93";
        public const string NORMAL_TRIPHASIC = "41.82";
        public const string URGENT_MONOPHASIC = "43.35";
        public const string URGENT_BIPHASIC = "65.04";
        public const string URGENT_TRIPHASIC = "108.43";
    }
}
