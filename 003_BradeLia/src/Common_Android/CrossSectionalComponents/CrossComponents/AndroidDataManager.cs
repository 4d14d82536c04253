using Android.App;

namespace Common_Android.CrossSectionalComponents.CrossComponents
{
    /// <summary>
    /// State shared by the Android screens.
    /// </summary>
    public static class AndroidDataManager
    {
        /// <summary>
        /// The loading dialog now shown, if any (see LoadingPresenter).
        /// </summary>
        public static Dialog LoadingCustomDialog { get; set; }
    }
}
