/*
 * Shared state for the automatic debit registration screens, kept in an AndroidX ViewModel so it
 * lives through configuration changes while its owner lives; both int flags start at -1 rather
 * than 0.
 */
using Android.Runtime;
using AndroidX.Lifecycle;
using Data.models.Request.Case.Create;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel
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
