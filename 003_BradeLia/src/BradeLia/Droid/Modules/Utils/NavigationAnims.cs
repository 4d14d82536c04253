/*
 * Holds four preset navigation animation sets and turns a chosen set into NavOptions for the
 * AndroidX Navigation controller, optionally popping the back stack to a destination.
 */
using System.Collections.Generic;
using AndroidX.Navigation;

namespace BradeLia.Droid.Modules.Utils {
    public class NavigationAnims {
        public enum AnimType {
            DEFAULT,
            FROM_LOAD_PAGE,
            TO_LOAD_PAGE,
            TO_LOAD_PREVIOUS,
        }

        /// <summary>
        /// Each array lists four animations in the order enter, exit, pop-enter, pop-exit, matching
        /// how BuildNavOptions reads them. Every AnimType member has an entry, so the lookup never
        /// misses.
        /// </summary>
        Dictionary<AnimType, Animation[]> animations;


        public NavigationAnims() {
            SetNavigationAnims();
        }

        /// <summary>
        /// Members carry the animation resource ids themselves, so casting to int gives the id the
        /// builder expects.
        /// </summary>
        enum Animation {
            FADE_IN = Resource.Animation.mdtp_fade_in,
            FADE_OUT = Resource.Animation.mdtp_fade_out,
            SLIDE_IN_RIGHT = Resource.Animation.slide_in_right,
            SLIDE_OUT_RIGHT = Resource.Animation.slide_out_right,
            SLIDE_IN_LEFT = Resource.Animation.slide_in_left,
            SLIDE_OUT_LEFT = Resource.Animation.slide_out_left
        }



        /// <summary>
        /// A destination of 0 means no pop-up. Any other id pops the back stack to that
        /// destination, removing it too when isInclusive is true.
        /// </summary>
        public NavOptions BuildNavOptions(AnimType animType, int destination, bool isInclusive) {
            Animation[] anims = animations[animType];
            var navOptions = new NavOptions.Builder()
                .SetEnterAnim((int) anims[0])
                .SetExitAnim((int) anims[1])
                .SetPopEnterAnim((int) anims[2])
                .SetPopExitAnim((int) anims[3]);

            if (destination != 0) {
                navOptions.SetPopUpTo(destination, isInclusive);
            }

            return navOptions.Build();
        }

        /// <summary>
        /// DEFAULT slides forward from the right and pops the other way. FROM_LOAD_PAGE slides in
        /// but fades on pop. TO_LOAD_PAGE fades in every direction. TO_LOAD_PREVIOUS mirrors
        /// DEFAULT, so forward navigation looks like going back.
        /// </summary>
        private void SetNavigationAnims() {
            animations = new Dictionary<AnimType, Animation[]>();
            animations.Add(AnimType.DEFAULT, new Animation[] {
                Animation.SLIDE_IN_RIGHT,
                Animation.SLIDE_OUT_LEFT,
                Animation.SLIDE_IN_LEFT,
                Animation.SLIDE_OUT_RIGHT,
            });
            animations.Add(AnimType.FROM_LOAD_PAGE, new Animation[] {
                Animation.SLIDE_IN_RIGHT,
                Animation.SLIDE_OUT_LEFT,
                Animation.FADE_IN,
                Animation.FADE_OUT
            });
            animations.Add(AnimType.TO_LOAD_PAGE, new Animation[] {
                Animation.FADE_IN,
                Animation.FADE_OUT,
                Animation.FADE_IN,
                Animation.FADE_OUT
            });
            animations.Add(AnimType.TO_LOAD_PREVIOUS, new Animation[] {
                Animation.SLIDE_IN_LEFT,
                Animation.SLIDE_OUT_RIGHT,
                Animation.SLIDE_IN_RIGHT,
                Animation.SLIDE_OUT_LEFT
            });
        }
    }
}
