/*
 * Shows terms and conditions with agree and disagree buttons. Either tap writes the choice into
 * FlagTermsControl on the activity-scoped TitularityChangeVM and navigates back. SetEvents runs
 * before SetViewModel, which works because the handlers only touch viewModel when clicked, after
 * OnViewCreated has finished. GetExtras derives isPublic from the "ORIGIN" argument.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormLastStep.Fragment {

	public class TitularityChangeTermsAndConditionsFragment : BaseFragment {
		CustomToolbar customToolbar;
		Bundle bundle;
		TextView termsAndConditionsAgree;
		TextView termsAndConditionsDisagree;
		bool isPublic = false;

		public TitularityChangeVM viewModel;



		public override int ProvideLayoutId() {
			return Resource.Layout.terms_and_conditions_fragment;
		}

		public override void FindViews(View view) {
			customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
			termsAndConditionsAgree = view.FindViewById<TextView>(Resource.Id.termsAndConditionsAgree);
			termsAndConditionsDisagree = view.FindViewById<TextView>(Resource.Id.termsAndConditionsDisagree);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			base.OnViewCreated(view, savedInstanceState);
			bundle = new Bundle();
			SetNavController(view);
			ShowBottomNav(false);
			SetEvents();
			SetTitle();
			GetExtras();
			SetViewModel();
		}

		private void SetEvents() {
            termsAndConditionsAgree.Click += (c, e) =>
                SaveViewModel(true);
            termsAndConditionsDisagree.Click += (c, e) =>
                SaveViewModel(false);
        }

		private void SetTitle() {
			customToolbar.SetTitle(Resources.GetString(Resource.String.titularity_change_terms_and_conditions_title));
		}

		private void GetExtras() {
			var origin = Arguments?.GetString("ORIGIN");
			// This is true only for the exact value "PUBLIC_TITULARITY_CHANGE". Missing arguments
			// or a missing key give false.
			isPublic = origin is not null && origin == "PUBLIC_TITULARITY_CHANGE";
		}

		/// <summary>
		/// Scoping the provider to the activity makes this the same instance any other fragment of
		/// that activity gets, so the flag outlives this screen.
		/// </summary>
		private void SetViewModel() => viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(TitularityChangeVM))) as TitularityChangeVM;

		public void SaveViewModel(bool isAgree) {
			// The flag is written before NavigateUp so the screen returned to already sees the
			// choice.
			viewModel.FlagTermsControl = isAgree;
			NavigateUp();
		}

		public void NavigateToSslAlert() {
			NavigateToSslException(-1);
		}
	}
}
