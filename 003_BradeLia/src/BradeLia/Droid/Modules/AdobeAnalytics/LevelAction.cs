/*
 * Analytics level actions, implicitly numbered 0 to 3 in declaration order.
 */
namespace BradeLia.Droid.Modules.AdobeAnalytics
{
    public enum LevelAction
    {
        Up, del, action, list
    }
}
