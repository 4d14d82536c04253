/*
 * Shows the contact data confirmation: the customer's phone, with its area code in brackets, and
 * e-mail go into one message, and three buttons run the actions passed to the constructor. It
 * shares the modal_contact layout with the yes/no question modals, but it is the only one that
 * makes the remember button visible.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// Asks the customer whether the contact data on file are right: yes, no (update them) or
    /// remember later. Each button runs the action the home gave it.
    /// </summary>
    public class ModalContactFragment : BaseDialog
    {
        private readonly string phoneNumber;
        private readonly string prefix;
        private readonly string email;
        private readonly Action yesAction;
        private readonly Action noAction;
        private readonly Action rememberAction;

        public ModalContactFragment(string phoneNumber, string prefix, string email, Action yesAction, Action noAction, Action rememberAction)
        {
            this.phoneNumber = phoneNumber;
            this.prefix = prefix;
            this.email = email;
            this.yesAction = yesAction;
            this.noAction = noAction;
            this.rememberAction = rememberAction;
        }

        public override int ProvideLayoutId() => Resource.Layout.modal_contact;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(ProvideLayoutId(), container, false);
            // With prefix "11" and phone "98765-4321" the phone reads "(11) 98765-4321". The
            // string resource takes the phone as its first argument and the e-mail as its second.
            view.FindViewById<TextView>(Resource.Id.modalContactMessageTextView).Text = GetString(Resource.String.modal_contact_message, $"({prefix}) {phoneNumber}", email);
            // Each action is called with no null check, so all three must be given.
            view.FindViewById<Button>(Resource.Id.modalContactYesButton).Click += (s, e) => yesAction();
            view.FindViewById<Button>(Resource.Id.modalContactNoButton).Click += (s, e) => noAction();
            var rememberButton = view.FindViewById<Button>(Resource.Id.modalContactRememberButton);
            rememberButton.Visibility = ViewStates.Visible;
            rememberButton.Click += (s, e) => rememberAction();
            return view;
        }
    }
}
