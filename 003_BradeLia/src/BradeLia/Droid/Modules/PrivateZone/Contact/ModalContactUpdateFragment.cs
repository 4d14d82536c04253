using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// Offers to review the contact data after they were confirmed: yes opens My Data, no goes on to the next question.
    /// </summary>
    public class ModalContactUpdateFragment : BaseDialog
    {
        private readonly Action yesAction;
        private readonly Action noAction;

        public ModalContactUpdateFragment(Action yesAction, Action noAction)
        {
            this.yesAction = yesAction;
            this.noAction = noAction;
        }

        public override int ProvideLayoutId() => Resource.Layout.modal_contact;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(ProvideLayoutId(), container, false);
            view.FindViewById<TextView>(Resource.Id.modalContactMessageTextView).Text = GetString(Resource.String.modal_contact_update_message);
            view.FindViewById<Button>(Resource.Id.modalContactYesButton).Click += (s, e) => yesAction();
            view.FindViewById<Button>(Resource.Id.modalContactNoButton).Click += (s, e) => noAction();
            return view;
        }
    }
}
