/*
 * Declares an internal class whose only members are two string constants.
 */
using PropertyChanged;

internal class Data_ProcessedByFody
{
    internal const string FodyVersion = "6.8.0.0";
    internal const string Realm = "11.5.0.0";
}
