/*
 * Drives a UnitOfWork over an in-memory data layer. Two customers are saved and committed, one is
 * deleted and committed, and the other is changed and saved again but not committed. The example
 * then prints the pending count, reloads changed objects, and asks the layer whether the deleted
 * customer is still stored. Last, it registers the extra providers and lists the registered ones.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;

namespace Examples
{
    // Saves and deletes objects in a UnitOfWork, commits, reloads a change, and registers the providers.
    static class XpoExample
    {
        /// <summary>
        /// A plain class with no base type; ToString makes it print as its name.
        /// </summary>
        public class Customer
        {
            public string Name { get; set; }
            public override string ToString() { return Name; }
        }

        public static void Run()
        {
            InMemoryDataLayer layer = new InMemoryDataLayer();
            Customer anna = new Customer { Name = "Anna" }, ben = new Customer { Name = "Ben" };
            using (UnitOfWork uow = new UnitOfWork(layer))
            {
                uow.Save(anna);
                uow.Save(ben);
                uow.CommitChanges();
                uow.Delete(ben);
                uow.CommitChanges();
                // This change is saved to the unit of work but never committed, so the count
                // printed next includes it, and ReloadChangedObjects then acts on it.
                anna.Name = "Anna (changed)";
                uow.Save(anna);
                Console.WriteLine("pending: " + uow.GetObjectsToSave().Count + ", " + anna);
                uow.ReloadChangedObjects();
                Console.WriteLine("reloaded: " + anna + ", in transaction: " + uow.InTransaction);
                Console.WriteLine("Ben is stored: " + layer.Reload(ben));
            }
            // Registration runs after the unit of work is disposed, so the provider list printed
            // next reflects only this call.
            BonusProvidersRegistrator.Register();
            Console.WriteLine("providers: " + string.Join(", ", DataStoreBase.Providers));
        }
    }
}
