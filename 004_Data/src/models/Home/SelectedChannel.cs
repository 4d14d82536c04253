/*
 * An empty plain class, not a Realm model, so it holds no data.
 */
namespace Data.models.Home
{
    public class SelectedChannel
    {
    }
}
