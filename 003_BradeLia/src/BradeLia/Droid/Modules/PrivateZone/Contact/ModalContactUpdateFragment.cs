using System;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// Offers to review the contact data after they were confirmed: yes opens My Data, no goes on to the next question.
    /// </summary>
    public class ModalContactUpdateFragment : ModalContactQuestionFragment
    {
        public ModalContactUpdateFragment(Action yesAction, Action noAction) : base(Resource.String.modal_contact_update_message, yesAction, noAction) { }
    }
}
