namespace BradeLia.Droid.Modules.Commons.InAppReview.Fragment
{
    /// <summary>
    /// The only member is a parameterless call to start the review flow.
    /// </summary>
    public interface IInAppReview
    {
        void LaunchReview();
    }
}
