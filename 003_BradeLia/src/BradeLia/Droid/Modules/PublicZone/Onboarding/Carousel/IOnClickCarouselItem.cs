/*
 * Callback that reports a click on a carousel item, without arguments.
 */
namespace BradeLia.Droid.Modules.PublicZone.Onboarding.Carousel
{
    public interface IOnClickCarouselItem
    {
        void ClickCarouselItem();
    }
}
