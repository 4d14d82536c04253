/*
 * The value of each Icons member is a drawable resource id, so casting it to int gives the image
 * to load.
 */
using JallaRix.Droid;

namespace JallaRix.Droid.Modules.Commons
{
    public class Drawables
    {
        public enum Icons
        {
            SUCCESS = Resource.Drawable.icon_new_todo_green,
            FAIL = Resource.Drawable.icon_ball_red,
            INFO = Resource.Drawable.icon_info
        }
    }
}
