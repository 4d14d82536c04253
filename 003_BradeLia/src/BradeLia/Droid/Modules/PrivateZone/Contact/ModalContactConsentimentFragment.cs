using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// Asks for the consent terms still unanswered: yes opens them, no closes the modal.
    /// </summary>
    public class ModalContactConsentimentFragment : BaseDialog
    {
        private readonly Action yesAction;
        private readonly Action noAction;

        public ModalContactConsentimentFragment(Action yesAction, Action noAction)
        {
            this.yesAction = yesAction;
            this.noAction = noAction;
        }

        public override int ProvideLayoutId() => Resource.Layout.modal_contact;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(ProvideLayoutId(), container, false);
            view.FindViewById<TextView>(Resource.Id.modalContactMessageTextView).Text = GetString(Resource.String.modal_contact_consent_message);
            view.FindViewById<Button>(Resource.Id.modalContactYesButton).Click += (s, e) => yesAction();
            view.FindViewById<Button>(Resource.Id.modalContactNoButton).Click += (s, e) => noAction();
            return view;
        }
    }
}
