using Android.App;

namespace Common_Android.CrossSectionalComponents.CrossComponents
{
    /// <summary>
    /// The brand's typography, applied over the activity's screens.
    /// </summary>
    public class TypographyEvvanix
    {
        public static TypographyEvvanix Intance { get; } = new TypographyEvvanix();

        public Activity Activity { get; private set; }

        public void SetActivity(Activity activity) => Activity = activity;
    }
}
