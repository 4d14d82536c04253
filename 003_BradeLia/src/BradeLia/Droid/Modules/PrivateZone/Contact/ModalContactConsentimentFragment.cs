using System;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// Asks for the consent terms still unanswered: yes opens them, no closes the modal.
    /// </summary>
    public class ModalContactConsentimentFragment : ModalContactQuestionFragment
    {
        public ModalContactConsentimentFragment(Action yesAction, Action noAction) : base(Resource.String.modal_contact_consent_message, yesAction, noAction) { }
    }
}
