// Stand-in for the object-relational mapper's session: tracks objects to save and to delete inside a transaction.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Xpo.Exceptions;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
namespace DevExpress.Xpo {
    public delegate void AsyncCommitCallback(Exception exception);
    public class Session : IDisposable {
        readonly IDataLayer dataLayer;
        readonly IDisposable[] disposeOnDisconnect;
        readonly List<object> objectsToSave = new List<object>();
        readonly List<object> objectsToDelete = new List<object>();
        readonly AsyncExecuteQueue asyncExecuteQueue = new AsyncExecuteQueue();
        bool inTransaction;
        public Session() : this(new InMemoryDataLayer()) { }
        /// <summary>
        /// The dictionary argument is ignored in this stub, and the session always gets a fresh
        /// in-memory data layer.
        /// </summary>
        public Session(XPDictionary dictionary) : this(new InMemoryDataLayer()) { }
        public Session(IDataLayer layer, params IDisposable[] disposeOnDisconnect) {
            this.dataLayer = layer;
            this.disposeOnDisconnect = disposeOnDisconnect;
        }
        protected internal virtual bool IsUnitOfWork { get { return false; } }
        public bool InTransaction { get { return inTransaction; } }
        public IDataLayer DataLayer { get { return dataLayer; } }
        protected AsyncExecuteQueue AsyncExecuteQueue { get { return asyncExecuteQueue; } }
        /// <summary>
        /// Save and Delete only queue the object and mark the session as in a transaction, and
        /// nothing reaches the data layer until CommitTransaction runs, unlike XPO, where Save
        /// outside an explicit transaction writes at once.
        /// </summary>
        public void Save(object theObject) {
            inTransaction = true;
            if(!objectsToSave.Contains(theObject))
                objectsToSave.Add(theObject);
        }
        public void Delete(object theObject) {
            inTransaction = true;
            if(!objectsToDelete.Contains(theObject))
                objectsToDelete.Add(theObject);
        }
        public ICollection GetObjectsToSave() { return objectsToSave.ToArray(); }
        public ICollection GetObjectsToDelete() { return objectsToDelete.ToArray(); }
        public void CommitTransaction() {
            dataLayer.Commit(objectsToSave, objectsToDelete);
            RollbackTransaction();
        }
        public void CommitTransactionAsync(AsyncCommitCallback callback) {
            asyncExecuteQueue.Execute(delegate() {
                Exception error = null;
                try {
                    CommitTransaction();
                } catch(Exception e) {
                    error = e;
                }
                callback(error);
            });
        }
        public void RollbackTransaction() {
            objectsToSave.Clear();
            objectsToDelete.Clear();
            inTransaction = false;
        }
        public void Reload(object theObject) {
            if(!dataLayer.Reload(theObject))
                throw new CannotReloadPurgedObjectException(theObject);
        }
        public void Dispose() {
            asyncExecuteQueue.WaitForAsyncOperationEnd();
            foreach(IDisposable disposable in disposeOnDisconnect)
                disposable.Dispose();
        }
    }
    public class ObjectSet : IEnumerable {
        readonly List<object> objects = new List<object>();
        public void Add(object theObject) {
            if(!objects.Contains(theObject))
                objects.Add(theObject);
        }
        public IEnumerator GetEnumerator() { return objects.GetEnumerator(); }
    }
}
namespace DevExpress.Xpo.Helpers {
    public class AsyncExecuteQueue {
        readonly object syncRoot = new object();
        System.Threading.Tasks.Task last = System.Threading.Tasks.Task.FromResult(0);
        public void Execute(Action action) {
            lock(syncRoot)
                last = last.ContinueWith(delegate { action(); });
        }
        public void WaitForAsyncOperationEnd() {
            System.Threading.Tasks.Task task;
            lock(syncRoot)
                task = last;
            task.Wait();
        }
    }
}
namespace DevExpress.Xpo.Metadata {
    public class XPDictionary { }
}
namespace DevExpress.Xpo.Exceptions {
    public class CannotReloadPurgedObjectException : Exception {
        public CannotReloadPurgedObjectException(object theObject)
            : base("The object " + theObject + " is not held by the data layer and cannot be reloaded.") { }
    }
}
namespace DevExpress.Utils {
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolboxTabNameAttribute : Attribute {
        public ToolboxTabNameAttribute(string tabName) { TabName = tabName; }
        public string TabName { get; private set; }
    }
}
