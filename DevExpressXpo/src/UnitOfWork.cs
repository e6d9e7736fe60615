/*
 * Makes a Session that reports itself as a unit of work and commits or discards its pending
 * changes only while a transaction is open. CommitChanges calls WaitForAsyncOperationEnd and then
 * commits. CommitChangesAsync hands completion to a callback. ReloadChangedObjects gathers the
 * objects pending delete or save, rolls back, then reloads each one.
 */
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Exceptions;
using DevExpress.Xpo.Helpers;
namespace DevExpress.Xpo {
    [
    Description("Loads and saves persistent objects keeping track of every change to every persistent object during a transaction."),
    ToolboxTabName("DX.9.3: Data")
    ]
    public class UnitOfWork : Session {
        protected internal override bool IsUnitOfWork { get { return true; } }
        public UnitOfWork() : base() { }
        public UnitOfWork(DevExpress.Xpo.Metadata.XPDictionary dictionary) : base(dictionary) { }
        public UnitOfWork(IDataLayer layer, params IDisposable[] disposeOnDisconnect)
            : base(layer, disposeOnDisconnect) {
        }
        public void CommitChanges() {
            // The wait comes before the transaction check, so it happens even when there is
            // nothing to commit.
            AsyncExecuteQueue.WaitForAsyncOperationEnd();
            if(!InTransaction) {
                return;
            }
            CommitTransaction();
        }
        public void CommitChangesAsync(AsyncCommitCallback callback) {
            if(!InTransaction) {
                // With no transaction open, the callback still runs, with null, so the caller's
                // continuation is not skipped.
                callback(null);
                return;
            }
            CommitTransactionAsync(callback);
        }
        public void ReloadChangedObjects() {
            if(!InTransaction) {
                return;
            }
            // The pending objects must be gathered before the rollback below, since it discards
            // those lists.
            ObjectSet objectsToReload = new ObjectSet();
            foreach (object objectToDelete in GetObjectsToDelete()) objectsToReload.Add(objectToDelete);
            foreach (object objectToSave in GetObjectsToSave()) objectsToReload.Add(objectToSave);
            // Rolls back before the reloads, ending the transaction and dropping the pending
            // change lists, so the objects are read back with no transaction open.
            RollbackTransaction();
            foreach (object theObject in objectsToReload) {
                try {
                    Reload(theObject);
                } catch(CannotReloadPurgedObjectException) {
                    continue;
                }
            }
        }
    }
}
