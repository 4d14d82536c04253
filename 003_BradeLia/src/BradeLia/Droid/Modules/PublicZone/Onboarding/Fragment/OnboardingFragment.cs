/*
 * Hosts the onboarding screen: a ViewPager of carousel pages, a dot indicator bound to it, and a
 * start button. OnViewCreated first wires the adapter and listeners, then creates the presenter
 * and starts its timer, which moves the pager through SetPage. Every page change, whether
 * automatic or by swipe, comes back through OnPageSelected, so the presenter's page counter stays
 * in step. A touch on a page or a tap on start stops the timer, and start also leads to
 * NavigateToPublicHome.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using BradeLia.Droid.Modules.Commons.CirclePageIndicator;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.Onboarding.Carousel;
using BradeLia.Droid.Modules.PublicZone.Onboarding.IView;
using BradeLia.Droid.Modules.PublicZone.Onboarding.Presenter;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;

namespace BradeLia.Droid.Modules.PublicZone.Onboarding.Fragment
{
    public class OnboardingFragment : BaseFragment, IOnboardingView, ViewPager.IOnPageChangeListener, IOnClickCarouselItem
    {
        private ViewPager carouselViewPager;
        private CirclePageIndicator circlePageIndicator;
        private OnboardingPresenter presenter;

        private Button startButton;
        
        public override int ProvideLayoutId() => Resource.Layout.fragment_onboarding_carousel;

        public override void FindViews(View view)
        {
            carouselViewPager = view.FindViewById<ViewPager>(Resource.Id.carouselViewPager);
            circlePageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.carouselCirclePageIndicator);
            startButton = view.FindViewById<Button>(Resource.Id.startButton);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The handlers read the presenter field when they fire, not when they are attached, so
            // wiring them before the presenter exists works.
            SetCarouselAdapter();
            SetFieldsEvents();

            SetBackButtonAction(Actions.EXIT);
            presenter = new OnboardingPresenter(this, Activity);
            presenter.SetCarouselStart();
        }

        private void SetCarouselAdapter()
        {
            // ChildFragmentManager is used because the pages are fragments nested inside this one.
            CarouselAdapter carouselAdapter = new CarouselAdapter(ChildFragmentManager);
            carouselAdapter.onClickCarouselItem = this;
            carouselViewPager.Adapter = carouselAdapter;
            carouselViewPager.AddOnPageChangeListener(this);
            // The indicator follows the pager's pages. Layout and redraw are requested so the dots
            // reflect the adapter just set.
            circlePageIndicator.SetViewPager(carouselViewPager);
            circlePageIndicator.RequestLayout();
            circlePageIndicator.Invalidate();
        }

        private void SetFieldsEvents()
        {
            startButton.Click += (c, e) =>
            {
                // Automatic paging stops before the presenter saves the flag and navigates.
                presenter.StopCarousel();
                presenter.OnClickedStartButton();
            };
        }

        /// <summary>
        /// The presenter and its timer are made again in OnViewCreated, so the timer stops here.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            presenter?.OnDestroy();
        }

        public void NavigateToPublicHome()
        {
            Navigate(Resource.Id.publicHomeFragment)
            .SetAnimation(AnimType.TO_LOAD_PAGE).Execute();
        }

        public void OnPageSelected(int position)
        {
            // SetCurrentItem in SetPage also triggers this, so timer-driven moves update the
            // presenter's current page too.
            presenter.SetPageSelected(position);
        }

        public void SetPage(int pagePosition)
        {  
            // Passing true animates the scroll to the new page.
            carouselViewPager.SetCurrentItem(pagePosition, true);
        }

        public void OnPageScrollStateChanged(int state)
        {
          
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
           
        }

        /// <summary>
        /// A touch on any page only stops automatic paging. It does not navigate.
        /// </summary>
        public void ClickCarouselItem()
        {
            presenter.StopCarousel();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
