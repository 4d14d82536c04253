/*
 * Supplies the onboarding ViewPager with three pages. Each page is a new CarouselItemFragment
 * built from the entries at its index in the four static resource arrays, plus the click listener
 * set on the adapter.
 */
using AndroidX.Fragment.App;

namespace BradeLia.Droid.Modules.PublicZone.Onboarding.Carousel
{
    public class CarouselAdapter : FragmentPagerAdapter
    {
        
        /// <summary>
        /// The four arrays run in parallel: index n of images, backgrounds, titles and messages
        /// together describe page n, so each must hold at least Count entries.
        /// </summary>
        public static int[] images = new int[] 
        {   Resource.Drawable.onboarding_image_1,
            Resource.Drawable.onboarding_image_2,
            Resource.Drawable.onboarding_image_3,
        };

        public static int[] backgrounds = new int[]
        {
            Resource.Drawable.gradient_blue_background,
            Resource.Drawable.gradient_orange_background,
            Resource.Drawable.gradient_dark_pink_background
        };
        
       
        public static int[] titles = new int[]
        {
            Resource.String.carousel_title_1,
            Resource.String.carousel_title_2,
            Resource.String.carousel_title_3,
        };

        public static int[] messages = new int[]
        {
            Resource.String.carousel_message_1,
            Resource.String.carousel_message_2,
            Resource.String.carousel_message_3
        };
        
        public IOnClickCarouselItem onClickCarouselItem { get; set; }

        /// <summary>
        /// Fixed at 3 to match the arrays and the presenter's wrap back to page 0 after the third
        /// page.
        /// </summary>
        public override int Count => 3;

        public CarouselAdapter(FragmentManager fm) : base(fm) { }

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            return new CarouselItemFragment(titles[position], messages[position], images[position], backgrounds[position], onClickCarouselItem);
        }
    }
}
