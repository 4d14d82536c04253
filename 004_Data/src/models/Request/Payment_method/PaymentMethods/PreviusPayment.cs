/*
 * Holds the details of a previous payment as plain string properties, with no logic or validation,
 * so every value, including dates and times, is carried as text.
 */
namespace Data.models.Request.Payment_method.PaymentMethods
{
    public class PreviusPayment

    {
        public string dp { get; set; }

        public string name { get; set; }

        public string email { get; set; }

        public string documenType { get; set; }

        public string documenNumber { get; set; }

        public string registeredDay { get; set; }

        public string relationshipType { get; set; }

        public string titularDocumentType { get; set; }

        public string titularDocumentNumber { get; set; }

        /// <summary>
        /// The date and the hour are two separate strings and no format is imposed, so the code
        /// that fills them and the code that reads them must agree on one.
        /// </summary>
        public string paymentDate { get; set; }

        public string paymentHour { get; set; }

        public string phone { get; set; }

        public string confirmEmail { get; set; }

        public string idUser { get; set; }
    }
}
