/*
 * New password string plus a Create.Metadata object, with no Header.
 */
using System;

namespace Data.models.Request.User.Update
{
    public class ChangePassRequest
    {
        public String newPassword { get; set; }
        public Create.Metadata metadata { get; set; }
    }
}
