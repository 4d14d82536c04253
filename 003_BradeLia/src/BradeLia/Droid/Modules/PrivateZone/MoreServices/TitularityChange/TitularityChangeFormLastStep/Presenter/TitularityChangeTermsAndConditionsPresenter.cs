/*
 * Relays presenter events to the terms view: submit asks the view to show success, an SSL alert
 * asks it to navigate, and OnDestroy drops the view reference.
 */
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormLastStep.IView;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeFormLastStep.Presenter {
	public class TitularityChangeTermsAndConditionsPresenter :BasePresenter {
		private ITitularityChangeTermsAndConditionsView _view;

		public TitularityChangeTermsAndConditionsPresenter(ITitularityChangeTermsAndConditionsView view) {
			this._view = view;
		}

		public override void OnDestroy() {
			_view = null;
		}

		internal void OnSubmitTitularyChange() {
			_view.ShowSucess();
		}

		public override void ShowSslExceptionAlert() {
			// The null-conditional makes an alert arriving after OnDestroy do nothing.
			_view?.NavigateToSslAlert();
		}
	}
}
