/*
 * Renders one onboarding page from four Android resource ids (title, message, foreground image,
 * background image) and reports touches on the page to a listener. The constructor puts the ids in
 * fields and copies them into the Arguments bundle. OnViewCreated reads them back from Arguments
 * when present, resolves the strings through the Activity and binds both images. The listener is
 * kept only in a field. The fragment registers itself as the container's touch listener, so
 * touches on the page reach ClickCarouselItem.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;

namespace BradeLia.Droid.Modules.PublicZone.Onboarding.Carousel
{
    public class CarouselItemFragment : BaseFragment, View.IOnTouchListener
    {
        private int imageResource;
        private int backgroundResource;
        private int message;
        private int title;

        private ConstraintLayout container;

        private ImageView imageImageView;
        private ImageView backgroundImageView;
        private TextView titleTextView;
        private TextView messageTextView;
        private IOnClickCarouselItem onClickCarouselItem;


        /// <summary>
        /// Values go through the constructor and are also kept in Arguments, so they are restored if
        /// Android recreates the fragment with its default constructor.
        /// </summary>
        public CarouselItemFragment()
        {
        }

        /// <summary>
        /// The four Bundle keys written here must match the keys read in OnViewCreated, or a
        /// recreated page shows resource id 0.
        /// </summary>
        public CarouselItemFragment(int title, int message, int image, int background, IOnClickCarouselItem onClickCarouselItem) 
        {
            this.imageResource = image;
            this.message = message;
            this.title = title;
            this.backgroundResource = background;
            this.onClickCarouselItem = onClickCarouselItem;

            var args = new Bundle();
            args.PutInt("title", title);
            args.PutInt("message", message);
            args.PutInt("image", image);
            args.PutInt("background", background);
            Arguments = args;
        }

        public override void FindViews(View view)
        {
            container = (ConstraintLayout) view.FindViewById(Resource.Id.carouselContainer);
            imageImageView = (ImageView) view.FindViewById(Resource.Id.carouselImage);
            backgroundImageView = (ImageView) view.FindViewById(Resource.Id.carouselBackgroundImageView);
            titleTextView = (TextView) view.FindViewById(Resource.Id.carouselTitleTextView);
            messageTextView = (TextView) view.FindViewById(Resource.Id.carouselMessageTextView);
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_onboarding_item;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // When Arguments is null, the field values set by the constructor are used as they
            // are.
            if (Arguments != null)
            {
                title = Arguments.GetInt("title");
                message = Arguments.GetInt("message");
                imageResource = Arguments.GetInt("image");
                backgroundResource = Arguments.GetInt("background");
            }

            titleTextView.Text = Activity.GetString(title);
            messageTextView.Text = Activity.GetString(message);

            imageImageView.SetImageResource(imageResource);
            backgroundImageView.SetImageResource(backgroundResource);

            // The fragment handles the container's touches itself in OnTouch.
            container.SetOnTouchListener(this);
        }

        /// <summary>
        /// Runs for every motion event on the container, so one tap can call ClickCarouselItem more
        /// than once. Returning true marks each event as consumed.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
             
                int id = v.Id;

                if (id == container.Id)
                {
                    onClickCarouselItem?.ClickCarouselItem();
                }

                return true;
            

        }
    }

  

    
}
