/*
 * Static bank data for the automatic debit screens. BankList feeds the image picker, and
 * BankCodeList maps banks to the code strings the presenter writes into the request.
 */
using System.Collections.Generic;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    public class BankUtils
    {
        /// <summary>
        /// A single shared instance, so any IsSelected change made on its items is seen by every
        /// later reader.
        /// </summary>
        public static List<Bank> BankList { get; } = new List<Bank>
        {
            new Bank
            {
                Banks = eBank.Santander,
                IsSelected = false,
                IdImageOn = Resource.Drawable.img_santander_on,
                IdImageOff = Resource.Drawable.img_santander_off
            },
            new Bank
            {
                Banks = eBank.Bradesco,
                IsSelected = false,
                IdImageOn = Resource.Drawable.img_bradesco_on,
                IdImageOff = Resource.Drawable.img_bradesco_off
            },
            new Bank
            {
                Banks = eBank.BancoDoBrasil,
                IsSelected = false,
                IdImageOn = Resource.Drawable.img_bb_on,
                IdImageOff = Resource.Drawable.img_bb_off
            }
        };


        /// <summary>
        /// Covers more banks than BankList. A bank missing here, such as eBank.DEFAULT, makes the
        /// indexer throw KeyNotFoundException, which is why the presenter checks IsBankValid first.
        /// </summary>
        public static Dictionary<eBank, string> BankCodeList { get; } = new Dictionary<eBank, string>()
        {
            { eBank.BancoDoBrasil, "001" },
            { eBank.Santander, "353" },
            { eBank.Bradesco, "237" },
            { eBank.CaixaEconomicaFederal, "104" },
            { eBank.Inter, "077" },
            { eBank.Original, "212" },
            { eBank.Mercantil, "389" },
            { eBank.Sicoob, "756" }
        };
    }

}
