
/*
 * Request model for the debts of one customer number, wrapped with a Header.
 */
namespace Data.models.Request.Debt.Retrieve
{
    public class GetDebtsECBody
    {
        public string NumeroCliente {get;set;}
    }

    public class GetDebtsECRequest
    {
        public Header Header { get; set; }
        public GetDebtsECBody Body { get; set; }
    }
}
