/*
 * xUnit tests for how UnitOfWork works with a data layer. Committing stores an object and ends the
 * transaction. The async commit callback gets null both when nothing is pending and after a real
 * commit. Reloading changed objects restores stored values, leaves never-stored objects as they
 * are, ends the transaction and drops pending deletes. Each test builds its own unit of work, so
 * the tests share no state except the static provider list.
 */
using System;
using System.Linq;
using System.Threading;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using Xunit;

namespace Tests.Xpo
{
    public class UnitOfWorkTests
    {
        public class Item
        {
            public string Name { get; set; }
        }

        [Fact]
        public void CommitChangesStoresObjectAndEndsTransaction()
        {
            InMemoryDataLayer layer = new InMemoryDataLayer();
            UnitOfWork uow = new UnitOfWork(layer);
            Item item = new Item { Name = "stored" };
            uow.Save(item);

            uow.CommitChanges();

            Assert.False(uow.InTransaction);
            // Changing the name after the commit means that a later "stored" can only have come
            // back from the layer, not from the object in memory.
            item.Name = "changed";
            Assert.True(layer.Reload(item));
            Assert.Equal("stored", item.Name);
        }

        [Fact]
        public void CommitChangesAsyncCallsBackWithNullWhenNothingIsPendingAndAfterCommit()
        {
            UnitOfWork uow = new UnitOfWork();
            // Starts non-null so that Assert.Null shows the callback already ran, with null,
            // before CommitChangesAsync returned.
            Exception nothing = new Exception();
            uow.CommitChangesAsync(e => nothing = e);
            Assert.Null(nothing);

            uow.Save(new Item());
            // This callback may run on another thread, so the event and the 5000 ms wait keep the
            // asserts from running before it. The transaction state is read inside the callback
            // itself.
            ManualResetEvent done = new ManualResetEvent(false);
            bool committed = false;
            Exception error = new Exception();
            uow.CommitChangesAsync(e => { error = e; committed = !uow.InTransaction; done.Set(); });
            Assert.True(done.WaitOne(5000));
            Assert.Null(error);
            Assert.True(committed);
        }

        [Fact]
        public void ReloadChangedObjectsRestoresStoredValuesSkipsPurgedAndRollsBack()
        {
            UnitOfWork uow = new UnitOfWork();
            Item saved = new Item { Name = "saved" }, deleted = new Item { Name = "deleted" };
            uow.Save(saved);
            uow.Save(deleted);
            uow.CommitChanges();
            saved.Name = "edited";
            uow.Save(saved);
            uow.Delete(deleted);
            // This object was never committed, so the layer has no stored value for it and its
            // name is expected to stay unchanged.
            Item purged = new Item { Name = "never stored" };
            uow.Save(purged);

            uow.ReloadChangedObjects();

            Assert.Equal("saved", saved.Name);
            Assert.Equal("never stored", purged.Name);
            Assert.False(uow.InTransaction);
            Assert.Empty(uow.GetObjectsToDelete());
        }

        [Fact]
        public void RegisterLeavesSQLiteProviderRegisteredOnce()
        {
            // Register is called twice to check that repeating it adds no duplicate. Providers is
            // static, so the test counts matching entries rather than the total.
            BonusProvidersRegistrator.Register();
            BonusProvidersRegistrator.Register();
            Assert.Equal(1, DataStoreBase.Providers.Count(p => p == SQLiteConnectionProvider.XpoProviderTypeString));
        }
    }
}
