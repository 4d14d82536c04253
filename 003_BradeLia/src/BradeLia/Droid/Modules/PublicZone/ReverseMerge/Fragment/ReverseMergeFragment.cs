using Android.Views;
using Android.Widget;
using Common.functions;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ReverseMerge.IView;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PublicZone.ReverseMerge.Fragment
{
    /// <summary>
    /// An old-portal login whose e-mail also owns a new account (DataManager.UniqueIDAccount): the
    /// old account is not migrated; the user signs in with the new one, whose login offers the old
    /// one for merging.
    /// </summary>
    public class ReverseMergeFragment : BaseFragment, IReverseMergeView
    {
        private TextView lblNameActivity, reverseText;
        private Button btnReverseMerge, btnReverseMergeHome;

        public override int ProvideLayoutId() => Resource.Layout.reversemerge_fragment;

        public override void FindViews(View view)
        {
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            reverseText = view.FindViewById<TextView>(Resource.Id.reverseText);
            btnReverseMerge = view.FindViewById<Button>(Resource.Id.btnReverseMerge);
            btnReverseMergeHome = view.FindViewById<Button>(Resource.Id.btnReverseMergeHome);

            lblNameActivity.Text = Resources.GetString(Resource.String.title_activity_home);
            reverseText.Text = GetString(Resource.String.reverse_text, DataManager.UniqueIDAccount?.username);

            btnReverseMerge.Click += (c, e) => NavigateToMerge();
            btnReverseMergeHome.Click += (c, e) => NavigateToHome();
        }

        public void NavigateToHome()
        {
            Navigate(Resource.Id.publicHomeFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        /// <summary>
        /// The merge starts from the new account's login (its session lists the old account).
        /// </summary>
        public void NavigateToMerge()
        {
            Navigate(Resource.Id.loginFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }
    }
}
