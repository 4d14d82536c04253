/*
 * Pairs a Header with a UserContractInfoBody for the contract-info request.
 */
using Data.models;

namespace Data.models.Request.User.Retrieve
{
    public class UserContractInfoRequest
    {
        public Header Header { get; set; }
        public UserContractInfoBody Body { get; set; }


    }
}
