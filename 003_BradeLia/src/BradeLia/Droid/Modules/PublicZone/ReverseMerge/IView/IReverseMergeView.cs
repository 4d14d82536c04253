/*
 * Sends the user either to home or to the merge flow.
 */
namespace BradeLia.Droid.Modules.PublicZone.ReverseMerge.IView
{
    public interface IReverseMergeView
    {
        void NavigateToHome();
        void NavigateToMerge();
    }
}
