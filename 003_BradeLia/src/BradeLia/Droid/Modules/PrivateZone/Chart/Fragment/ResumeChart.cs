namespace BradeLia.Droid.Modules.PrivateZone.Chart.Fragment
{
    /// <summary>
    /// Consumption chart of the private home. The home keeps a field for it but draws no chart yet.
    /// </summary>
    public class ResumeChart
    {
    }
}
