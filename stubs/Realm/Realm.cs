// Stand-in for the Realm .NET database (package "Realm", not served here).
// Objects are kept in memory for the life of the process; writes go through transactions
// (Write, WriteAsync, BeginWrite + Commit) and an uncommitted transaction leaves the stored set unchanged.
// Objects are never "managed": they keep their values in their own fields.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Realms
{
    public interface IRealmObjectBase
    {
        bool IsManaged { get; }
    }

    public class ManagedAccessor
    {
    }

    public abstract class RealmObject : IRealmObjectBase, INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does what Realm's weaver does for an unmanaged object: a get-only to-many property
        /// (IList&lt;T&gt; { get; }) starts as an empty list.
        /// </summary>
        protected RealmObject()
        {
            foreach (var field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (field.Name.EndsWith(">k__BackingField") && field.FieldType.IsGenericType
                    && field.FieldType.GetGenericTypeDefinition() == typeof(IList<>) && field.GetValue(this) == null)
                    field.SetValue(this, Activator.CreateInstance(typeof(List<>).MakeGenericType(field.FieldType.GetGenericArguments())));
            }
        }

        public bool IsManaged => false;

        public bool IsValid => true;

        protected object GetValue(string propertyName) => values.TryGetValue(propertyName, out var value) ? value : null;

        protected void SetValue(string propertyName, object value) => values[propertyName] = value;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public struct RealmValue
    {
        public static RealmValue Null => default;
    }

    public class RealmConfiguration
    {
        public ulong SchemaVersion { get; set; }
        public bool ShouldDeleteIfMigrationNeeded { get; set; }
    }

    public class Transaction : IDisposable
    {
        private readonly Realm realm;
        internal readonly List<Action> changes = new List<Action>();
        private bool done;

        internal Transaction(Realm realm) => this.realm = realm;

        public void Commit()
        {
            foreach (var change in changes)
                change();
            Finish();
        }

        public void Rollback() => Finish();

        public void Dispose()
        {
            if (!done)
                Rollback();
        }

        private void Finish()
        {
            done = true;
            realm.EndWrite(this);
        }
    }

    public class Realm : IDisposable
    {
        private static readonly Realm shared = new Realm();
        private readonly Dictionary<Type, List<RealmObject>> store = new Dictionary<Type, List<RealmObject>>();
        private Transaction current;

        public static Realm GetInstance() => shared;

        /// <summary>
        /// The configuration is ignored, so every configuration returns the one shared in-memory
        /// instance, unlike Realm, which opens a separate database for each configuration path.
        /// </summary>
        public static Realm GetInstance(RealmConfiguration configuration) => shared;

        public static void DeleteRealm(RealmConfiguration configuration)
        {
            lock (shared.store)
                shared.store.Clear();
        }

        public bool IsInTransaction => current != null;

        public Transaction BeginWrite()
        {
            if (current != null)
                throw new InvalidOperationException("The Realm is already in a write transaction");
            current = new Transaction(this);
            return current;
        }

        internal void EndWrite(Transaction transaction)
        {
            if (current == transaction)
                current = null;
        }

        public void Write(Action action)
        {
            using (var transaction = BeginWrite())
            {
                action();
                transaction.Commit();
            }
        }

        public Task WriteAsync(Action action)
        {
            Write(action);
            return Task.CompletedTask;
        }

        public T Add<T>(T obj, bool update = false) where T : RealmObject
        {
            // The change is queued and applied only at Commit, so All inside the same transaction
            // does not see it yet, unlike Realm, which applies it at once; update is also ignored.
            Change(() =>
            {
                var list = ListOf(obj.GetType());
                if (!list.Contains(obj))
                    list.Add(obj);
            });
            return obj;
        }

        public void Remove(RealmObject obj) => Change(() => ListOf(obj.GetType()).Remove(obj));

        public void RemoveAll<T>() where T : RealmObject => Change(() => ListOf(typeof(T)).Clear());

        public void RemoveAll() => Change(() => store.Clear());

        public IQueryable<T> All<T>() where T : RealmObject
        {
            // Returns a snapshot copied at call time, unlike Realm's live results, which reflect
            // later writes.
            lock (store)
                return ListOf(typeof(T)).Cast<T>().ToList().AsQueryable();
        }

        /// <summary>
        /// Does nothing in this stub, unlike Realm, where Dispose closes the instance.
        /// </summary>
        public void Dispose()
        {
        }

        private void Change(Action change)
        {
            if (current == null)
                throw new InvalidOperationException("Cannot modify managed objects outside of a write transaction.");
            current.changes.Add(() => { lock (store) change(); });
        }

        private List<RealmObject> ListOf(Type type)
        {
            if (!store.TryGetValue(type, out var list))
                store[type] = list = new List<RealmObject>();
            return list;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public PreserveAttribute() { }
        public PreserveAttribute(bool allMembers, bool conditional) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WovenAttribute : Attribute
    {
        public WovenAttribute(Type helperType) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class WovenPropertyAttribute : Attribute
    {
    }
}

namespace Realms.Weaving
{
    public interface IRealmObjectHelper
    {
        IRealmObjectBase CreateInstance();
        ManagedAccessor CreateAccessor();
        void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults);
        bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value);
    }
}

namespace Realms.Schema
{
    public static class RealmSchema
    {
        public static void AddDefaultTypes(IEnumerable<Type> types)
        {
        }
    }
}
