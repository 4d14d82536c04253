/*
 * Stores one municipality's code and description as a hand-woven Realm object. Before the object
 * is added to a realm, each property uses a private field and raises change notifications. Once
 * the object is managed, the same property goes through the realm's GetValue and SetValue. The
 * nested helper creates instances and pushes field values into the managed properties when the
 * object is copied in.
 */
using Realms;
using Realms.Weaving;
using PropertyChanged;

namespace Data.models.Response.Client
{
#pragma warning disable CS0618
    [Preserve(true, false)]
    [Woven(typeof(RealmHelper))]
    public class MunicipalitiesList : RealmObject
    {
        #region Value

        private string _codigo;
        private string _descripcion;

        /// <summary>
        /// DoNotNotify keeps the PropertyChanged weaver from adding its own notification, because
        /// the setter raises one itself, and only on the unmanaged path.
        /// </summary>
        [DoNotNotify]
        [Preserve, WovenProperty]
        public string Codigo
        {
            // Once managed, the getter ignores the field, so values set before adding are seen
            // only if CopyToRealm transferred them.
            get => IsManaged ? (string)GetValue("Codigo") : _codigo;
            set
            {
                if (!IsManaged)
                {
                    _codigo = value;
                    RaisePropertyChanged("Codigo");
                }
                else
                {
                    SetValue("Codigo", value);
                }
            }
        }
        [DoNotNotify]
        [Preserve, WovenProperty]
        public string Descripcion
        {
            get => IsManaged ? (string)GetValue("Descripcion") : _descripcion;
            set
            {
                if (!IsManaged)
                {
                    _descripcion = value;
                    RaisePropertyChanged("Descripcion");
                }
                else
                {
                    SetValue("Descripcion", value);
                }
            }
        }

        #endregion

        #region Constructor
        [Preserve]
        public MunicipalitiesList() { }

        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public IRealmObjectBase CreateInstance() => new MunicipalitiesList();

            public ManagedAccessor CreateAccessor() => null;

            [Preserve]
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
				var projectedInstance = (MunicipalitiesList)instance;
				// Each field is written back through its property; on a managed instance that
				// write lands in the realm, and skipDefaults leaves null fields unwritten.
				if (!skipDefaults || projectedInstance._codigo != null) { projectedInstance.Codigo = projectedInstance._codigo; }
				if (!skipDefaults || projectedInstance._descripcion != null) { projectedInstance.Descripcion = projectedInstance._descripcion; }
            }

            [Preserve]
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value)
            {
				// The class declares no primary key, so this always reports none.
				value = RealmValue.Null;
				return false;
            }
        }
        #endregion
    }
#pragma warning restore CS0618
}
