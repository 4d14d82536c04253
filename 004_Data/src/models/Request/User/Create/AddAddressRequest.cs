/*
 * Pairs a Header with an AddAddressBody to form the full add-address request.
 */
namespace Data.models.Request.User.Create
{
    public class AddAddressRequest
    {
        public Header Header { get; set; }
        public AddAddressBody Body { get; set; }
    }


}
