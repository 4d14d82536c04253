using Realms;
using System.Collections.Generic;

namespace Data.models.Security
{
    /// <summary>
    /// Dominios con llaves fijadas (SSL pinning), guardados en Realm.
    /// </summary>
    public class SSLPinningKeys : RealmObject
    {
        public IList<DomainList> Domains { get; }

        public class DomainList : RealmObject
        {
            public string Domain { get; set; }
        }
    }
}
