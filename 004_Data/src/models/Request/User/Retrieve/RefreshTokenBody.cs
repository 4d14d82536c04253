/*
 * Refresh token plus one grant value exposed under two property names.
 */
namespace Data.models.Request.User.Retrieve{
    public class RefreshTokenBody{
        public string refresh_token { get; set; }
        public string grand_type { get; set; }
        /// <summary>
        /// Reads and writes grand_type, so setting either name changes both; a serializer that
        /// writes all public properties emits the value under both names.
        /// </summary>
        public string grant_type { get { return grand_type; } set { grand_type = value; } }
    }
}
