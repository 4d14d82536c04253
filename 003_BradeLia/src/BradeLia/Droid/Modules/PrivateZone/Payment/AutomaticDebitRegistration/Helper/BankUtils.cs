/*
 * Static lookup tables for bank selection. One is a list of four selectable banks with on and off
 * drawables. The others map a bank enum to a three-digit code string, and that code to a display
 * name. Getting from an enum to a name takes two lookups through the code. Default maps to an
 * empty code, which has no name entry.
 */
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    public class BankUtils
    {
        /// <summary>
        /// The getter returns the same static list and the same Bank objects every time, so a
        /// change to IsSelected on any item is seen by every later reader.
        /// </summary>
        public static List<Bank> BankList { get; } = new List<Bank>() {
                #region Itau
                new Bank()
                {
                    // When this list is bound to ListImageBankAdapter, this order is the display
                    // order, because the adapter uses the list position as the item index.
                    Banks = eBank.Itau,
                    IsSelected = false,
                    IdImageOn = Resource.Drawable.ic_bank_itau_selected,
                    IdImageOff = Resource.Drawable.ic_bank_itau_selected_not
                },
                #endregion
                #region Santadner
                new Bank()
                {
                    Banks = eBank.Santander,
                    IsSelected = false,
                    IdImageOn = Resource.Drawable.ic_bank_santander_selected,
                    IdImageOff= Resource.Drawable.ic_bank_santander_selected_not
                },
                #endregion
                #region Bradesco
                new Bank()
                {
                    Banks = eBank.Bradesco,
                    IsSelected = false,
                    IdImageOn = Resource.Drawable.ic_bank_bradesco_selected,
                    IdImageOff= Resource.Drawable.ic_bank_bradesco_selected_not
                },
                #endregion
                #region BancoDoBrasil
                new Bank()
                {
                    Banks = eBank.BancoDoBrasil,
                    IsSelected = false,
                    IdImageOn = Resource.Drawable.ic_bank_bb_selected,
                    IdImageOff= Resource.Drawable.ic_bank_bb_selected_not
                },
#endregion
                };


        /// <summary>
        /// Default gives an empty string instead of a missing key. The map has nine real banks
        /// against four in BankList, so a bank can have a code but no image.
        /// </summary>
        public static Dictionary<eBank, string> BankCodeList { get; } = new Dictionary<eBank, string>
        {
            { eBank.Default, string.Empty},
            { eBank.BancoDoBrasil, "001" },
            { eBank.Santander, "033" },
            { eBank.Bradesco, "237" },
            { eBank.Itau, "341" },
            { eBank.CaixaEconomicaFederal, "104" },
            { eBank.Inter, "077" },
            { eBank.Original, "212" },
            { eBank.Mercantil, "389" },
            { eBank.Sicoob, "756" } };

        /// <summary>
        /// Keys are the same zero-padded strings BankCodeList produces, so they must be matched as
        /// strings: "1" does not find "001". The empty code for Default has no entry here, so
        /// indexing with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> BankNameList { get; } = new Dictionary<string, string>
        {
            { "001", "Banco do Brasil" },
            { "033", "Santander" },
            { "237", "Bradesco" },
            { "341", "Itaú" },
            { "104", "Caixa Econômica Federal" },
            { "077", "Inter" },
            { "212", "Original" },
            { "389", "Mercantil" },
            { "756", "Sicoob" },
        };

    }
}
