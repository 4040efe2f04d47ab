/*
 * Gives each test its own empty catalogue folder, plus helpers to import stores, read a store's
 * root, add topics and run SQL straight on the catalogue file. The constructor points
 * CONNECT_DB_DIR at a new temporary folder and only then refreshes the Dal caches, so the caches
 * are read from that folder. Dispose sets the commit delay back to 0, runs pending finalizers of
 * wrapper objects, and then deletes the folder. ModelCatalogue builds on this for tests that go
 * through the DataModel singleton and need a default store.
 */
using System;
using System.IO;
using System.Linq;
using Connect.Common;
using ConnectWrapper;
using Microsoft.Win32;
using Mono.Data.Sqlite;

namespace Connect.Tests
{
    /// <summary>A new catalogue folder (CONNECT_DB_DIR) for each test, removed afterwards.</summary>
    public class Catalogue : IDisposable
    {
        protected readonly string Dir;
        protected readonly Dal dal = new Dal();

        public Catalogue()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test gets a folder name
            // of its own.
            Dir = Path.Combine(Path.GetTempPath(), "connect-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("CONNECT_DB_DIR", Dir);
            dal.UNITTEST_RefreshCaches();
        }

        public virtual void Dispose()
        {
            dal.UNITTEST_LogicalSessionWrite_DelayBetweenCommit(0);
            // Finalizers of wrapper objects that a test did not dispose run here, before the
            // folder they point into is deleted.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(Dir, true);
        }

        protected string NewFile(string name)
        {
            string path = Path.Combine(Dir, name);
            // Writes the name as the content so the file exists, because importing a missing file
            // is refused.
            File.WriteAllText(path, name);
            return path;
        }

        /// <summary>Imports a new store file and returns the store's ID.</summary>
        protected byte[] Import(string name)
        {
            using (var ls = new LogicalSessionWrite())
            {
                Assert0(dal.Actions_Import(NewFile(name + ".jdb"), ls));
            }
            CTopicStoreList stores;
            dal.GetTopicStores(out stores);
            // Takes the last store in the list as the one just imported, so this relies on the
            // list keeping import order.
            return stores.GetItem(stores.GetCount() - 1).TopicStoreID;
        }

        protected long Root(byte[] store)
        {
            using (var root = new TTopic())
            using (var ls = new LogicalSessionRead())
            {
                Assert0(dal.GetRoot(store, root, ls));
                return root.TopicID;
            }
        }

        protected long Add(byte[] store, long parent, string name)
        {
            long id;
            using (var topic = new TTopic { TopicStoreID = store, TopicID = parent })
            using (var ls = new LogicalSessionWrite())
            {
                Assert0(dal.Actions_AddTopic(topic, name, out id, ls));
            }
            return id;
        }

        /// <summary>Runs SQL on the catalogue beside the engine, as another program would.</summary>
        protected object Sql(string sql, params object[] args)
        {
            // Opens a fresh connection on each call and closes it at the end of the using block,
            // so the test holds no connection while the engine works on the file.
            using (var c = new SqliteConnection("Data Source=" + Path.Combine(Dir, "tagging.odb") + ";Journal Mode=WAL"))
            {
                c.Open();
                using (var command = new SqliteCommand(sql, c))
                {
                    // Arguments bind by position: Sql("... @p0", root) binds root to @p0.
                    // ExecuteScalar gives the first column of the first row, or null when there is
                    // no row.
                    for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("@p" + i, args[i]);
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// The wrapper's calls return 0 on success.
        /// </summary>
        protected static void Assert0(int result) => Xunit.Assert.Equal(0, result);
    }

    /// <summary>A catalogue used through DataModel, with no default store set yet.</summary>
    public class ModelCatalogue : Catalogue
    {
        protected readonly DataModel model = (DataModel)DataModel.Instance();

        public ModelCatalogue()
        {
            // The false argument stops the call from throwing when the key is missing, so a run
            // without saved Word settings still starts clean.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Connect4Office\\Word", false);
            model.InitDal(1031);
        }

        /// <summary>Imports a store and makes it the default.</summary>
        protected ITopicStore DefaultStore(string name)
        {
            byte[] id = Import(name);
            // Byte arrays compare by reference, so IDs are matched element by element; Single
            // throws unless exactly one store matches.
            ITopicStore store = model.TopicStores.Single(s => s.TopicStoreID.SequenceEqual(id));
            store.MakeDefault();
            return store;
        }
    }
}
