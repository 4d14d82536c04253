using System;

namespace BradeLia.Droid.Modules.PrivateZone.Contact
{
    /// <summary>
    /// Offers to check the consent terms: yes opens them in My Data, no closes the modal.
    /// </summary>
    public class ModalContactCheckInfoFragment : ModalContactQuestionFragment
    {
        public ModalContactCheckInfoFragment(Action yesAction, Action noAction) : base(Resource.String.modal_contact_check_info_message, yesAction, noAction) { }
    }
}
