/*
 * Labels an invoice's source and waits for home and supply data to load. ValidationSystem returns
 * "SYN" only when the invoice has both a PDF link and a barcode, otherwise "SAP". Each wait polls
 * its DataManager flag up to 31 times, 500 ms apart, and returns either way, so callers re-read
 * the flag.
 */
using System.Threading.Tasks;
using Common.functions;
using Data.models.Response.Invoice.Retrieve;
using Microsoft.IdentityModel.Tokens;

namespace BradeLia.Droid.Modules.Utils
{
    public class ValidationSystemUtils
    {
        public static string ValidationSystem(GetHistoricalInvoicesListaFactura point)
        {
            string system = "SAP";

            if (!point.EnlacePDF.IsNullOrEmpty() && !point.CodigoBarras.IsNullOrEmpty())
            {
                system = "SYN";
            }

            return system;
        }

        public static async Task WaitValidationLoadHome()
        {
            for (int i = 0; i <= 30; i++)
            {
                if (DataManager.LoadResume)
                    break;

                await Task.Delay(500);
            }
        }

        public static async Task WaitValidationLoadSuplly()
        {
            for (int i = 0; i <= 30; i++)
            {
                if (DataManager.LoadSupply)
                    break;

                await Task.Delay(500);
            }
        }
    }
}
