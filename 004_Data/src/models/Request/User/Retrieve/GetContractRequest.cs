/*
 * Pairs a Header with a GetContractBody to form the contract request.
 */
using Data.models;
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class GetContractRequest
    {
        public Header Header { get; set; }
        public GetContractBody Body { get; set; }
    }
}
