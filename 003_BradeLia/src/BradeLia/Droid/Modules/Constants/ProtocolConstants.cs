/*
 * Fixed status texts and short codes for protocol actions, plus an int marker for no connection.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class ProtocolConstants
    {
        public const int NO_CONNECTION = -1;

        public const string CONCLUDED = "Finalizado";

        public const string PENDING = "Pendiente";

        //PDF
        public const string SEE_PDF_PRIVATE = "1";
        /// <summary>
        /// SEE_PDF_PUBLIC, COPY_CODE, PIX_COPY_CODE and PIX_QR_CODE all hold "2", so a comparison
        /// against these values cannot tell them apart.
        /// </summary>
        public const string SEE_PDF_PUBLIC = "2";

        //Barcode
        public const string COPY_CODE = "2";

        //Pix
        public const string PIX_COPY_CODE = "2";
        public const string PIX_QR_CODE = "2";

        //Pay bill
        public const string HISTORICAL_PAYMENT = "3";
        public const string PAYMENT = "4";

        //Channels
        public const string CHANNEL = "CAN002";
    }
}
