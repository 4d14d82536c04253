/*
 * New-account reply whose only field is an evvanixId string.
 */
namespace Data.models.Response.User.Create
{
    public class NewAccountResponseDTT
    {
        public string evvanixId { get; set; }
    }
}
