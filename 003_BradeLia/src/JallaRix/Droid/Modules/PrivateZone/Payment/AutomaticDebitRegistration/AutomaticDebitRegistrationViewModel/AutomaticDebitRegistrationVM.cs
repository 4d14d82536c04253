/*
 * Android lifecycle view model holding the registration form state. Both choice fields start at
 * -1, the value the second-step presenter treats as unselected, and that presenter fills the
 * request body.
 */
using AndroidX.Lifecycle;
using Data.models.Request.Case.Create;
namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel
{
    public class AutomaticDebitRegistrationVM : ViewModel
    {
        public int IsAccountHolder { get; set; } = -1;
        public int RegisterAccountByEmail { get; set; } = -1;

        public string TypeDocument { get; set; } = "CPF";
        public NewRequestAutomaticDebitRegistrationBody NewRequestAutomaticDebitRegistrationBody { get; set; }

        public int CodeBank { get; set; }
        public string Email { get; set; }

    }
}
