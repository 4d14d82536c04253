/*
 * Pairs a Header with a SetAddressBody to form the address update request.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetAddressRequest
    {
        public Header Header { get; set; }
        public SetAddressBody Body { get; set; }
    }


}
