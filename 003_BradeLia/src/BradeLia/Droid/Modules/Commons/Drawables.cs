/*
 * Maps three icon names onto Android drawable resource ids, so an Icons value cast to int can be
 * used as a drawable id.
 */
using BradeLia.Droid;
using static BradeLia.Droid.Resource;

namespace BradeLia.Droid.Modules.Commons
{
    public class Drawables
    {
        public enum Icons
        {
            SUCCESS = Resource.Drawable.success,
            FAIL = Resource.Drawable.fail,
            INFO = Resource.Drawable.info

        }
    }
}
