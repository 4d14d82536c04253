/*
 * Pairs the shared Header with a body that holds a single idKey string to form a
 * document-retrieval request; both parts stay null until the caller assigns them.
 */
namespace Data.models.Request.Document.Oh.Retrieve
{
    public class BillingOnlineBodyCOL_Faro
    {
        public string idKey { get; set; }

        public BillingOnlineBodyCOL_Faro()
        {
        }
    }

    public class BillingOnlineRequestCOL_Faro
    {
        public Header Header { get; set; }

        public BillingOnlineBodyCOL_Faro Body { get; set; }

        public BillingOnlineRequestCOL_Faro()
        {
        }
    }
}
