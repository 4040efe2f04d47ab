/*
 * Tests the topic data model. Each fact builds stores with Import (a store that is listed but not
 * default) or DefaultStore (the default store), then adds topics at the store root or below a
 * parent. It then checks lookups, paths, name states, search and file connections against the
 * model. Some facts delete a store's .jdb file from Dir and call model.Native.Refresh, so later
 * assertions see the model without that store. The Registry collection stops these facts from
 * running in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Connect.Common;
using ConnectWrapper;
using Xunit;

namespace Connect.Tests
{
    [Collection("Registry")]
    public class DataModelTests : ModelCatalogue
    {
        [Fact]
        public void TopicStoresListsLiveStoresAndTheDefault()
        {
            Import("Projects");
            ITopicStore home = DefaultStore("Home");
            // The expected list follows creation order, with the imported store first and the
            // default store second.
            Assert.Equal(new[] { "Projects", "Home" }, model.TopicStores.Select(s => s.Name));
            Assert.Equal(home, model.DefaultTopicStore);
            // Both Ensure properties must return the existing default store rather than create
            // another one.
            Assert.Equal(home, model.EnsureDefaultTopicStore);
            Assert.Equal(home, model.EnsureDefaultTopicStoreWithRefresh);
            Assert.True(home.IsDefault);

            // The rename must show both on the store object and in a fresh enumeration of
            // TopicStores.
            home.Rename("Private");
            Assert.Equal("Private", home.Name);
            Assert.Equal(new[] { "Projects", "Private" }, model.TopicStores.Select(s => s.Name));

            // A topic on a live store has no inaccessibility info. The file deleted below is still
            // Home.jdb after the rename, so the rename changed only the display name. After the
            // refresh the store drops out, the default becomes null, and the same topic object
            // reports the file's last known location.
            ITopic topic = model.CreateOnDefaultLocation("Letters");
            Assert.Null(topic.StoreNotAccesibleInfo);
            File.Delete(Path.Combine(Dir, "Home.jdb"));
            model.Native.Refresh();
            Assert.Equal(new[] { "Projects" }, model.TopicStores.Select(s => s.Name));
            Assert.Null(model.DefaultTopicStore);
            Assert.Contains("Home.jdb", topic.StoreNotAccesibleInfo.LastKnownStoreLocation);
        }

        [Fact]
        public void TopicsAreReadWithChildrenAndPaths()
        {
            ITopicStore store = DefaultStore("Projects");
            ITopic customers = model.CreateOnDefaultLocation("Customers");
            ITopic acme = model.CreateTopic(customers, "Acme");
            ITopic beta = model.CreateTopic(customers, "Beta");

            // An id that is absent from the store, such as 999, yields null rather than an
            // exception.
            Assert.Equal(acme, model.GetTopic(new TopicIdentifier(store.TopicStoreID, acme.TopicID)));
            Assert.Null(model.GetTopic(new TopicIdentifier(store.TopicStoreID, 999)));
            // HierarchicWrapper takes a store or a topic and yields its direct children in
            // creation order. Any other object, here a string, raises NotSupportedException.
            Assert.Equal(new[] { customers }, new HierarchicWrapper(store).Children);
            Assert.Equal(new[] { acme, beta }, new HierarchicWrapper(customers).Children);
            Assert.True(new HierarchicWrapper(customers).HasChildren);
            Assert.False(acme.HasChildren);
            Assert.Throws<NotSupportedException>(() => new HierarchicWrapper("text"));

            List<long> ids;
            // The id overload puts -1 where the name overload puts the store name, followed by
            // each ancestor down to the topic itself. Path joins those same names with
            // backslashes.
            model.GetTopicPath(store.TopicStoreID, acme.TopicID, out ids);
            Assert.Equal(new[] { -1, customers.TopicID, acme.TopicID }, ids);
            List<string> names;
            model.GetTopicPath(store.TopicStoreID, acme.TopicID, out names);
            Assert.Equal(new[] { "Projects", "Customers", "Acme" }, names);
            Assert.Equal("Projects\\Customers\\Acme", acme.Path);
        }

        [Fact]
        public void TopicsAreCreatedOnTheDefaultLocationOrBelowAParent()
        {
            DefaultStore("Projects");
            ITopic customers = model.CreateOnDefaultLocation("Customers");
            ITopic acme = model.CreateTopic(customers, "Acme");
            // Only topics directly below the store root count as on the default location, so Acme
            // below Customers does not.
            Assert.True(model.IsOnDefaultLocation(customers));
            Assert.False(model.IsOnDefaultLocation(acme));

            // Names match regardless of case, so CUSTOMERS returns the existing topic. Only the
            // root level is searched, so the nested Acme is not found and a new root-level Acme is
            // created.
            Assert.Equal(customers, model.CreateOrGetOnDefaultLocation("CUSTOMERS"));
            ITopic created = model.CreateOrGetOnDefaultLocation("Acme");
            Assert.NotEqual(acme, created);
            Assert.True(model.IsOnDefaultLocation(created));

            // The default store's file is gone: no LIVE store carries the default flag any more.
            File.Delete(Path.Combine(Dir, "Projects.jdb"));
            model.Native.Refresh();
            Assert.Null(model.DefaultTopicStore);
            // The existing topic is still returned, so this lookup does not need DefaultTopicStore
            // to be non-null.
            Assert.Equal(customers, model.CreateOrGetOnDefaultLocation("Customers"));
        }

        [Fact]
        public void GetTopicAndStateTellsWhereANameIs()
        {
            DefaultStore("Projects");
            ITopic root = model.CreateOnDefaultLocation("Root only");
            ITopic parent = model.CreateOnDefaultLocation("Parent");
            model.CreateTopic(parent, "Nested only");
            ITopic both = model.CreateOnDefaultLocation("Both");
            model.CreateTopic(parent, "both");

            // Each name is matched regardless of case. The state tells whether the name is at the
            // root of the default store, only elsewhere (here nested below Parent), in both
            // places, or nowhere. found is set only when a root-level match exists.
            var results = new[] { "root ONLY", "nested only", "BOTH", "nowhere" }.Select(name =>
            {
                ITopic found;
                DataModel.TopicLocationState state;
                model.GetTopicAndState(name, out found, out state);
                return Tuple.Create(state, found);
            }).ToList();
            Assert.Equal(Tuple.Create(DataModel.TopicLocationState.Default, root), results[0]);
            Assert.Equal(Tuple.Create(DataModel.TopicLocationState.Others, (ITopic)null), results[1]);
            Assert.Equal(Tuple.Create(DataModel.TopicLocationState.DefaultAndOthers, both), results[2]);
            Assert.Equal(Tuple.Create(DataModel.TopicLocationState.None, (ITopic)null), results[3]);
        }

        [Fact]
        public void WithoutADefaultStoreConnectExceptionIsThrown()
        {
            Import("Projects");
            // An imported store alone is not default, so both creating and looking up at the
            // default location throw ConnectException.
            Assert.Null(model.DefaultTopicStore);
            Assert.Throws<ConnectException>(() => model.CreateOnDefaultLocation("Topic"));
            ITopic found;
            DataModel.TopicLocationState state;
            Assert.Throws<ConnectException>(() => model.GetTopicAndState("Topic", out found, out state));
        }

        [Fact]
        public void SearchFindsTopicsInAStore()
        {
            ITopicStore store = DefaultStore("Projects");
            model.CreateTopic(model.CreateOnDefaultLocation("Budget"), "Budget 2026");
            TopicSearchResultList results;
            // budget matches both Budget and Budget 2026 regardless of case. Each hit's path is
            // its parent's location, starting with the store name and excluding the topic itself.
            model.GetSearchTopics(store.TopicStoreID, "budget", out results);
            Assert.Equal(new[] { "Budget|Projects", "Budget 2026|Projects\\Budget" },
                Enumerable.Range(0, results.GetCount()).Select(i => results.GetItem(i).GetTopicName() + "|" + results.GetItem(i).GetTopicPath()));
        }

        [Fact]
        public void FilesAreConnectedListedDisconnectedAndTopicsRenamedAndDeleted()
        {
            DefaultStore("Projects");
            ITopic topic = model.CreateOnDefaultLocation("Acme");
            ITopic child = model.CreateTopic(topic, "Letters");
            string file = NewFile("contract.txt");
            string gone = NewFile("gone.txt");
            string folder = Directory.CreateDirectory(Path.Combine(Dir, "Scans")).FullName;
            // The expected listing follows the order given to ConnectFiles. A file deleted after
            // connecting stays listed as NotFound, and a folder is listed with type Folder.
            topic.ConnectFiles(new List<string> { file, gone, folder });
            File.Delete(gone);

            Assert.Equal(new[] { "File contract.txt Ready " + file, "File gone.txt NotFound " + gone, "Folder Scans Ready " + folder },
                topic.GetConnections().Select(c => c.Type + " " + c.Name + " " + c.State + " " + c.Path));
            var cancel = new CancellationTokenSource();
            // The first item's predicate cancels the token, so the sequence yields exactly one
            // item and ends without throwing.
            Assert.Single(topic.GetConnections(cancel).TakeWhile(c => { cancel.Cancel(); return true; }));
            // A path that does not exist at connect time is refused with ConnectException, unlike
            // a file that disappears later.
            Assert.Throws<ConnectException>(() => topic.ConnectFiles(new List<string> { Path.Combine(Dir, "missing.txt") }));

            topic.DisconnectFiles(new List<string> { file, folder });
            Assert.Equal(new[] { "gone.txt" }, topic.GetConnections().Select(c => c.Name));

            topic.Rename("Acme Corp");
            Assert.Equal("Acme Corp", model.GetTopic(new TopicIdentifier(topic.TopicStoreID, topic.TopicID)).Name);
            // Deleting a topic removes its child too, so both lookups return null.
            topic.Delete();
            Assert.Null(model.GetTopic(new TopicIdentifier(topic.TopicStoreID, topic.TopicID)));
            Assert.Null(model.GetTopic(new TopicIdentifier(child.TopicStoreID, child.TopicID)));
        }
    }
}
