// Stand-in for the object-relational mapper's data layer and providers: keeps each committed object's property values in memory.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace DevExpress.Xpo {
    public interface IDataLayer {
        void Commit(ICollection objectsToSave, ICollection objectsToDelete);
        bool Reload(object theObject);
    }
    public class InMemoryDataLayer : IDataLayer {
        readonly Dictionary<object, Dictionary<PropertyInfo, object>> rows = new Dictionary<object, Dictionary<PropertyInfo, object>>();
        static IEnumerable<PropertyInfo> StoredProperties(object theObject) {
            foreach(PropertyInfo property in theObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if(property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    yield return property;
        }
        /// <summary>
        /// Commit keeps a copy of each saved object's readable and writable public property values
        /// in memory, keyed by the object itself, instead of writing to a database, so a registered
        /// provider such as SQLite has no effect here.
        /// </summary>
        public void Commit(ICollection objectsToSave, ICollection objectsToDelete) {
            lock(rows) {
                foreach(object theObject in objectsToSave) {
                    Dictionary<PropertyInfo, object> row = new Dictionary<PropertyInfo, object>();
                    foreach(PropertyInfo property in StoredProperties(theObject))
                        row[property] = property.GetValue(theObject, null);
                    rows[theObject] = row;
                }
                foreach(object theObject in objectsToDelete)
                    rows.Remove(theObject);
            }
        }
        public bool Reload(object theObject) {
            Dictionary<PropertyInfo, object> row;
            lock(rows) {
                if(!rows.TryGetValue(theObject, out row))
                    return false;
            }
            foreach(KeyValuePair<PropertyInfo, object> value in row)
                value.Key.SetValue(theObject, value.Value, null);
            return true;
        }
    }
}
namespace DevExpress.Xpo.DB {
    public static class DataStoreBase {
        static readonly List<string> providers = new List<string>();
        public static IList<string> Providers { get { return providers.AsReadOnly(); } }
        public static void RegisterDataStoreProvider(string providerKey) {
            lock(providers)
                providers.Add(providerKey);
        }
    }
    public class SQLiteConnectionProvider {
        public const string XpoProviderTypeString = "SQLite";
        public static void Register() {
            DataStoreBase.RegisterDataStoreProvider(XpoProviderTypeString);
        }
    }
}
