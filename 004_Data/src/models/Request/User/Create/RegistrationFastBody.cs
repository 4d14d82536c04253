/*
 * Groups the nested types that build a fast-registration body; only Body is referenced from
 * outside, and it pulls in the others. Body carries the account strings plus a list of Attributes,
 * each a country with its own Claims list, a list of Consents, and one Metadata.
 */
using System.Collections.Generic;

namespace Data.models.Request.User.Create
{
    public class RegistrationFastBody
    {
        public class Claims
        {
            public string name { get; set; }
            public string value { get; set; }
        }

        public class Attributes
        {
            public string country { get; set; }
            public List<Claims> claims { get; set; }
        }

        public class Consents
        {
            public string id { get; set; }
            public string group { get; set; }
            public string language { get; set; }
            public bool given { get; set; }
            public string channel { get; set; }

        }

        /// <summary>
        /// Same shape as Create.Metadata; inside this class the name Metadata resolves to this
        /// nested type, not the namespace-level one.
        /// </summary>
        public class Metadata
        {
            public string language { get; set; }
            public string processChannel { get; set; }
        }

        public class Body
        {
            public string email { get; set; }
            public string password { get; set; }
            public string firstName { get; set; }
            public string lastName { get; set; }
            public string countryCode { get; set; }
            public string phoneNumber { get; set; }

            public List<Attributes> attributes { get; set; }
            public List<Consents> consents { get; set; }

            public Metadata metadata { get; set; }

        }

    }
}
