/*
 * Base of the contact modal's yes/no questions. Each subclass only passes a string resource id and
 * two actions. This class inflates the shared modal_contact layout, sets the text and wires the
 * two buttons.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// A yes/no question of the contact modal: its text, and the action the home gave each button.
    /// </summary>
    public abstract class ModalContactQuestionFragment : BaseDialog
    {
        private readonly int messageId;
        private readonly Action yesAction;
        private readonly Action noAction;

        protected ModalContactQuestionFragment(int messageId, Action yesAction, Action noAction)
        {
            this.messageId = messageId;
            this.yesAction = yesAction;
            this.noAction = noAction;
        }

        public override int ProvideLayoutId() => Resource.Layout.modal_contact;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout's remember button is left untouched here; only ModalContactFragment makes
            // it visible.
            var view = inflater.Inflate(ProvideLayoutId(), container, false);
            view.FindViewById<TextView>(Resource.Id.modalContactMessageTextView).Text = GetString(messageId);
            // Neither action is null-checked, so subclasses must pass both.
            view.FindViewById<Button>(Resource.Id.modalContactYesButton).Click += (s, e) => yesAction();
            view.FindViewById<Button>(Resource.Id.modalContactNoButton).Click += (s, e) => noAction();
            return view;
        }
    }
}
