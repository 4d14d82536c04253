/*
 * Username change request: the new username, its type, a verification id and a code as strings,
 * plus Create.Metadata.
 */
using System;

namespace Data.models.Request.User.Update
{
    public class ChangeUsernameRequest
    {
        public String newUsername { get; set; }
        public String usernameType { get; set; }
        public String verificationId { get; set; }
        public String code { get; set; }
        public Create.Metadata metadata { get; set; }
    }
}
