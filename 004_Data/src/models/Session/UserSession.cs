/*
 * Realm-stored session: user and login names with their passwords, document type, token_id,
 * fingerprint and phone-login flags, an AutomaticLogoff time and the GetProfileBody profile, all
 * set without checks.
 */
using Realms;
using System;
using Data.models.Response.User.Retrieve;

namespace Data.models.Session
{
    public class UserSession : RealmObject
    {
        public DateTimeOffset AutomaticLogoff { get; set; }
        public bool FingerPrint { get; set; }
        public bool IsPhoneLogin { get; set; }
        public string Password { get; set; }
        public string PasswordLogin { get; set; }
        public string TypeDocument { get; set; }
        public string Username { get; set; }
        public string UsernameLogin { get; set; }
        public string token_id { get; set; }
        public GetProfileBody userData { get; set; }
    }
}
