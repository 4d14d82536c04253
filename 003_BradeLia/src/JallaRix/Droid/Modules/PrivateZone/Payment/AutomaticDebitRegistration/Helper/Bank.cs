/*
 * One bank tile: its bank, its selection flag, and drawable ids for the selected and unselected
 * images.
 */
namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    public class Bank
    {
        public eBank Banks { get; set; }
        public bool IsSelected { get; set; }
        public int IdImageOn { get; set; }
        public int IdImageOff { get; set; }
    }
}
