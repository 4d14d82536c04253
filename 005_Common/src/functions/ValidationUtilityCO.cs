/*
 * Clears cached data held in Realm for one supply, together with the matching collections on a
 * SupplyPrincipal. Each method finds the ListaSuministro whose CodigoSuministro equals
 * numberClient, and the first stored SupplyPrincipal. If either is missing, it changes nothing.
 * Otherwise it applies all its changes in one write transaction committed at the end. The methods
 * differ only in which data they clear: consumption with debts, consumption alone, invoice
 * history, or general data.
 */
using System;
using System.Linq;
using Data.models.Home;
using Data.models.Response.Supply.Retrive;

namespace Common.functions
{
    public class ValidationUtilityCO
    {
        /// <summary>
        /// Unlinks the debt response and empties the consumption history on both objects. Setting a
        /// reference to null removes only the link, not the referenced object from the Realm.
        /// </summary>
        public static void DeleteDebsAndListConsumption(String numberClient)
        {
            // The match is exact and case-sensitive. If several entries share the code, only the
            // first found is changed.
            ListaSuministro listaSuministroDelete = DataManager.RealmInstance.All<ListaSuministro>().FirstOrDefault(x => x.CodigoSuministro == numberClient);
            // This is the first SupplyPrincipal stored, not one selected by numberClient.
            SupplyPrincipal DataPrincipalDelete = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (listaSuministroDelete != null && DataPrincipalDelete != null)
            {
                // If anything throws before Commit, disposing the uncommitted transaction rolls
                // back every change made in this block.
                using (var trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroDelete.HistoricalConsumptionsFaro.Clear();
                    listaSuministroDelete.debtsResponse = null;
                    // ListHistoricalConsumptionsFaro is a single reference and is set to null,
                    // while ListConsumptionFaro is a list and is emptied.
                    DataPrincipalDelete.ListHistoricalConsumptionsFaro = null;
                    DataPrincipalDelete.ListConsumptionFaro.Clear();
                    DataPrincipalDelete.debtsResponse = null;
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Same steps as DeleteDebsAndListConsumption without the two debtsResponse fields, so debt
        /// data stays linked.
        /// </summary>
        public static void DeleteListaConsumo(String numberClient)
        {
            ListaSuministro listaSuministroDelete = DataManager.RealmInstance.All<ListaSuministro>().FirstOrDefault(x => x.CodigoSuministro == numberClient);
            SupplyPrincipal DataPrincipalDelete = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (listaSuministroDelete != null && DataPrincipalDelete != null)
            {
                using (var trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroDelete.HistoricalConsumptionsFaro.Clear();
                    DataPrincipalDelete.ListHistoricalConsumptionsFaro = null;
                    DataPrincipalDelete.ListConsumptionFaro.Clear();
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Empties the Faro invoice history lists on both objects and leaves consumption and debts
        /// untouched.
        /// </summary>
        public static void DeleteHistoricalInvoice(String numberClient)
        {
            ListaSuministro listaSuministroDelete = DataManager.RealmInstance.All<ListaSuministro>().FirstOrDefault(x => x.CodigoSuministro == numberClient);
            SupplyPrincipal DataPrincipalDelete = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (listaSuministroDelete != null && DataPrincipalDelete != null)
            {
                using (var trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroDelete.ListHistoricalInvoicesFaro.Clear();
                    DataPrincipalDelete.ListHistoricalInvoicesFaro.Clear();
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Empties SupplyGeneralDataFaro on both objects in one commit.
        /// </summary>
        public static void DeleteGeneralData(String numberClient)
        {
            ListaSuministro listaSuministroDelete = DataManager.RealmInstance.All<ListaSuministro>().FirstOrDefault(x => x.CodigoSuministro == numberClient);
            SupplyPrincipal DataPrincipalDelete = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            
            if (listaSuministroDelete != null && DataPrincipalDelete != null)
            {
                using (var trans = DataManager.RealmInstance.BeginWrite())
                {
                    listaSuministroDelete.SupplyGeneralDataFaro.Clear();
                    DataPrincipalDelete.SupplyGeneralDataFaro.Clear();
                    trans.Commit();
                }
            }
        }
    }
}
