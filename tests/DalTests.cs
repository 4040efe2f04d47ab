/*
 * Runs the Dal wrapper end to end on the fresh catalogue given by Catalogue. The tests cover
 * importing stores, adding, reading, editing and searching topics, connecting files, folders and
 * topics, and the maintenance calls for comments, placeholders and volume bases. Results are
 * checked through the wrapper and by reading the catalogue file with SQL. Failures are checked
 * only as nonzero, never as a particular code. Rows for tables that no wrapper call shown here
 * fills are inserted with Sql.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using ConnectWrapper;
using Microsoft.Win32;
using Xunit;

namespace Connect.Tests
{
    [Collection("Registry")]
    public class DalTests : Catalogue
    {
        /// <summary>
        /// Store IDs travel as ASCII bytes; this turns them into text for comparisons and for calls
        /// that take a string.
        /// </summary>
        static string Text(byte[] id) => Encoding.ASCII.GetString(id);

        [Fact]
        public void ImportListsGetsAndMakesDefaultTopicStores()
        {
            byte[] first = Import("Projects");
            byte[] second = Import("Private");
            CTopicStoreList stores;
            dal.GetTopicStores(out stores);
            Assert.Equal(2, stores.GetCount());
            // 38 bytes, which is the length of a braced GUID.
            Assert.Equal(38, first.Length);
            Assert.Equal("Private", dal.GetTopicStore(second).Name);
            Assert.Equal(TTopicStore.TopicStoreState.LIVE, dal.GetTopicStore(second).State);
            // A well-formed ID that no import produced gives null, not an error.
            Assert.Null(dal.GetTopicStore(Encoding.ASCII.GetBytes("{00000000-0000-0000-0000-000000000000}")));

            dal.SetDefaultWordTopicStore(Text(first));
            Assert.Equal(Text(first), dal.GetDefaultWordTopicStore());
        }

        [Fact]
        public void ImportRefusesMissingAndRegisteredFiles()
        {
            Import("Projects");
            using (var ls = new LogicalSessionWrite())
            {
                Assert.NotEqual(0, dal.Actions_Import(Path.Combine(Dir, "missing.jdb"), ls));
                // Projects.jdb is the file that Import("Projects") created, so this is the same
                // file imported a second time.
                Assert.NotEqual(0, dal.Actions_Import(Path.Combine(Dir, "Projects.jdb"), ls));
            }
            CTopicStoreList stores;
            dal.GetTopicStores(out stores);
            Assert.Equal(1, stores.GetCount());
        }

        [Fact]
        public void TopicsAreAddedReadEditedAndSearched()
        {
            byte[] store = Import("Projects");
            long root = Root(store);
            // The tree is root → Customers → Acme, with Pacman also under root.
            long customers = Add(store, root, "Customers");
            long acme = Add(store, customers, "Acme");
            Add(store, root, "Pacman");

            using (var topic = new TTopic())
            using (var ls = new LogicalSessionWrite())
            {
                Assert0(dal.GetTopic(store, acme, topic, ls));
                Assert.Equal("Acme", topic.Name);
                Assert.Equal(customers, topic.ParentTopicID);
                topic.Name = "Acme Corp";
                topic.Icon = 7;
                topic.SubType = 3;
                // Each call writes a single field, so all three are needed, all in one write
                // session.
                Assert0(dal.Actions_RenameTopic(topic, ls));
                Assert0(dal.Actions_ChangeTopicIcon(topic, ls));
                Assert0(dal.Actions_ChangeTopicSubType(topic, ls));
            }
            using (var topic = new TTopic())
            using (var ls = new LogicalSessionRead())
            {
                // This session is begun and ended explicitly, unlike most here.
                ls.Begin();
                Assert0(dal.GetTopic(store, acme, topic, ls));
                Assert.Equal(new object[] { "Acme Corp", 7, 3 }, new object[] { topic.Name, topic.Icon, topic.SubType });

                List<long> path;
                Assert0(dal.GetTopicPath(store, acme, out path, ls));
                // The path starts with the root and ends with the topic itself.
                Assert.Equal(new[] { root, customers, acme }, path);

                TopicSearchResultList found;
                // Upper-case text still finds "Acme Corp". The location holds the store name and
                // then the parents' names, but not the topic itself.
                Assert0(dal.GetSearchTopics(store, "ACME", out found, ls));
                Assert.Equal(1, found.GetCount());
                TopicSearchResult hit = found.GetItem(0);
                Assert.Equal(new object[] { "Acme Corp", "Projects\\Customers", Text(store), acme },
                    new object[] { hit.GetTopicName(), hit.GetTopicPath(), Text(hit.TopicStoreID()), hit.GetTopicID() });

                Assert.True(dal.InTree(acme, root, ls));
                Assert.True(dal.InTree(acme, acme, ls));
                // Customers is Acme's parent, not below it, so it is not in Acme's tree.
                Assert.False(dal.InTree(customers, acme, ls));
                ls.End();
            }
        }

        [Fact]
        public void MissingTopicsGiveErrorCodesAndPathEdges()
        {
            byte[] store = Import("Projects");
            byte[] other = Import("Other");
            long root = Root(store);
            long child = Add(store, root, "Child");
            using (var topic = new TTopic())
            using (var ls = new LogicalSessionRead())
            {
                Assert.NotEqual(0, dal.GetTopic(store, 999, topic, ls));
                // The topic exists but in the other store, so the store ID is part of the lookup.
                Assert.NotEqual(0, dal.GetTopic(other, child, topic, ls));
                Assert.NotEqual(0, dal.GetRoot(Encoding.ASCII.GetBytes("{none}"), topic, ls));

                List<long> path;
                Assert0(dal.GetTopicPath(store, root, out path, ls));
                // The root's path is the root alone.
                Assert.Equal(new[] { root }, path);
                Assert.NotEqual(0, dal.GetTopicPath(store, 999, out path, ls));
                // A failed lookup leaves the out list empty.
                Assert.Empty(path);
            }
            long id;
            using (var parent = new TTopic { TopicStoreID = store, TopicID = 999 })
            using (var ls = new LogicalSessionWrite())
            {
                // No topic 999 exists, so there is no parent to add under.
                Assert.NotEqual(0, dal.Actions_AddTopic(parent, "Orphan", out id, ls));
                parent.TopicID = root;
                Assert.NotEqual(0, dal.Actions_AddTopic(parent, "", out id, ls));
            }
        }

        [Fact]
        public void SearchMatchesTheStartOfNamesInOneStoreOnly()
        {
            byte[] store = Import("Projects");
            byte[] other = Import("Other");
            Add(store, Root(store), "Budget");
            Add(store, Root(store), "Old budget");
            Add(other, Root(other), "Budget");
            using (var ls = new LogicalSessionRead())
            {
                TopicSearchResultList found;
                // Only "Budget" here matches: "Old budget" has the text in the middle, and the
                // other store's Budget is not searched.
                dal.GetSearchTopics(store, "bud", out found, ls);
                Assert.Equal(1, found.GetCount());
                // The store name appears only in locations, not in topic names, so nothing
                // matches.
                dal.GetSearchTopics(store, "Projects", out found, ls);
                Assert.Equal(0, found.GetCount());
            }
        }

        [Fact]
        public void PasteConnectsAndRemoveDisconnects()
        {
            byte[] store = Import("Projects");
            long a = Add(store, Root(store), "A");
            long b = Add(store, Root(store), "B");
            string file = NewFile("report.txt");
            string folder = Directory.CreateDirectory(Path.Combine(Dir, "Folder")).FullName;
            var topicA = new TopicIdentifier(store, a);
            var topicB = new TopicIdentifier(store, b);
            using (var ls = new LogicalSessionWrite())
            {
                // The file and the folder are both connected to topic A.
                Assert0(dal.Actions_PerformPaste(new List<string> { file, folder }, new List<string> { topicA.ToString() }, ls));
                // Pastes a file and topic A onto topic B, so B gets a file and a topic connection.
                Assert0(dal.Actions_PerformPaste_NOUI(new List<string> { file, topicA.ToString() }, new List<string> { topicB.ToString() }, ls));
                Assert.NotEqual(0, dal.Actions_PerformPaste(new List<string> { Path.Combine(Dir, "missing") }, new List<string> { topicA.ToString() }, ls));
            }
            XFileList files;
            XFolderList folders;
            XTopicList topics;
            using (var ls = new LogicalSessionRead())
            {
                Assert0(dal.GetConnections(topicA, out files, out folders, out topics, ls));
                Assert.Equal(new[] { file, folder }, new[] { files.GetItem(0).Path, folders.GetItem(0).Path });
                // 0 for a file that is still on disk.
                Assert.Equal(0, files.GetItem(0).GetOutState(ls));
                Assert0(dal.GetConnections(topicB, out files, out folders, out topics, ls));
                Assert.Equal(a, topics.GetItem(0).Topic.TopicID);
            }
            using (var list = new ConnectionInfoListWritable())
            using (var ls = new LogicalSessionWrite())
            {
                list.Add(new XFile(file));
                Assert0(dal.Actions_RemoveTopicConnections(topicA, list, ls));
                // The file is no longer connected to A, so the second removal fails.
                Assert.NotEqual(0, dal.Actions_RemoveTopicConnections(topicA, list, ls));
            }
            using (var list = new ConnectionInfoListWritable())
            using (var ls = new LogicalSessionWrite())
            {
                list.Add(new XTopic(topicB));
                // Removes the file's link to B, seen from the file's side; the reads below show
                // that A keeps only its folder and B has no file left.
                Assert0(dal.Actions_RemoveFileConnections(file, list, ls));
                Assert0(dal.GetConnections(topicA, out files, out folders, out topics, ls));
                Assert.Equal(0, files.GetCount());
                Assert.Equal(1, folders.GetCount());
                Assert0(dal.GetConnections(topicB, out files, out folders, out topics, ls));
                Assert.Equal(0, files.GetCount());
            }
        }

        [Fact]
        public void StoreChecksAndRefreshReadTheCatalogue()
        {
            byte[] store = Import("Projects");
            Assert.True(dal.IsStoreCompatibleOdb());
            Assert.True(dal.IsStoreCompatibleJdb(5, 5, 5));
            Assert.False(dal.IsStoreCompatibleJdb(6, 3, 5));
            Assert.True(dal.IsStoreCompatibleAdb(4, 3, 5));
            Assert.False(dal.IsStoreCompatibleAdb(2, 3, 5));
            Assert.True(dal.CheckStoresCorrectPermissions());

            Sql("UPDATE Stores SET Name = 'Renamed elsewhere'");
            // A change made outside the engine is not seen until the catalogue is read again.
            Assert.Equal("Projects", dal.GetTopicStore(store).Name);
            dal.Refresh();
            Assert.Equal("Renamed elsewhere", dal.GetTopicStore(store).Name);
            Sql("UPDATE Stores SET Name = 'Again'");
            // UNITTEST_RefreshCaches rereads the catalogue just as Refresh does.
            dal.UNITTEST_RefreshCaches();
            Assert.Equal("Again", dal.GetTopicStore(store).Name);

            File.Delete(Path.Combine(Dir, "Projects.jdb"));
            Assert.False(dal.CheckStoresCorrectPermissions());
            // user_version is the integer that SQLite keeps in the database header.
            Sql("PRAGMA user_version = 99");
            Assert.False(dal.IsStoreCompatibleOdb());
        }

        [Fact]
        public void CommentsAreDeletedByKindAndMissingOnesReportAnError()
        {
            Import("Projects");
            // Kinds 0, 1 and 2 are the ones that the file, folder and topic deletes remove, as the
            // calls below show.
            Sql("INSERT INTO Comments (ID, Kind, Target, Text) VALUES (1, 0, 'a', 'x'), (2, 1, 'b', 'y'), (3, 2, 'c', 'z')");
            using (var ls = new LogicalSessionWrite())
            {
                // Comment 1 is of the file kind, so the folder delete refuses it.
                Assert.NotEqual(0, dal.Comment_Folder_Delete(1, ls));
                Assert0(dal.Comment_File_Delete(1, ls));
                Assert0(dal.Comment_Folder_Delete(2, ls));
                Assert0(dal.Comment_Topic_Delete(3, ls));
                // Comment 1 has already been removed.
                Assert.NotEqual(0, dal.Comment_File_Delete(1, ls));
            }
            // SQLite returns COUNT as a long, hence 0L.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM Comments"));
        }

        [Fact]
        public void ForceSinglePlaceHoldersLeavesOnePerFolderOrFile()
        {
            Import("Projects");
            // Kind 1 has two rows for d and one for e; kind 0 has two rows for f.
            Sql("INSERT INTO PlaceHolders (Kind, Target, UUID) VALUES (1, 'd', 'u1'), (1, 'd', 'u2'), (1, 'e', 'u3'), (0, 'f', 'u4'), (0, 'f', 'u5')");
            using (var ls = new LogicalSessionWrite())
            {
                Assert0(dal.ForceSingleFolderPlaceHolders(ls));
                // The folder call left both kind 0 rows, so kind 1 is the folder kind.
                Assert.Equal(2L, Sql("SELECT COUNT(*) FROM PlaceHolders WHERE Kind = 0"));
                Assert0(dal.ForceSingleFilePlaceHolders(ls));
            }
            // The earliest row per target stays: u1 for d, u3 for e, u4 for f.
            Assert.Equal("u1,u3,u4", Sql("SELECT group_concat(UUID) FROM (SELECT UUID FROM PlaceHolders ORDER BY ID)"));
        }

        [Fact]
        public void VolumeBasesAreResetAndDeleted()
        {
            Import("Projects");
            Sql("INSERT INTO VolumeBases (ID, Root) VALUES (10, 'old'), (11, 'new')");
            Sql("INSERT INTO VolumeBaseAlternatives (ID, VolumeBaseID, Root) VALUES (20, 10, 'alt'), (21, 11, 'alt2')");
            // One file item (kind 0) and one folder item (kind 1), both on base 10.
            Sql("INSERT INTO Items (Kind, Target, VolumeBaseID) VALUES (0, 'f', 10), (1, 'd', 10)");
            using (var ls = new LogicalSessionWrite())
            {
                Assert0(dal.DAL_ResetFolderVolume(10, 11, ls));
                // The folder reset did not touch the file item.
                Assert.Equal(10L, Sql("SELECT VolumeBaseID FROM Items WHERE Kind = 0"));
                Assert0(dal.DAL_ResetFileVolume(10, 11, ls));
                // Both items are now on 11, and 99 is no volume base.
                Assert.NotEqual(0, dal.DAL_ResetFileVolume(11, 99, ls));
                Assert0(dal.DAL_DeleteVolumeBase(10, ls));
                Assert.NotEqual(0, dal.DAL_DeleteVolumeBase(10, ls));
                Assert0(dal.DAL_DelVolumeBaseAlternative(21, ls));
                Assert.NotEqual(0, dal.DAL_DelVolumeBaseAlternative(21, ls));
            }
            // 11 + 11 = 22, so both items remain on base 11 after base 10 is deleted.
            Assert.Equal(22L, Sql("SELECT SUM(VolumeBaseID) FROM Items"));
            // Alternative 20 belonged to base 10 and went with it; 21 was deleted directly.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM VolumeBaseAlternatives"));
        }

        [Fact]
        public void WriteSessionsCommitAtEndRollBackWithoutItAndKeepTheDelay()
        {
            byte[] store = Import("Projects");
            long root = Root(store);
            long id;
            using (var parent = new TTopic { TopicStoreID = store, TopicID = root })
            {
                using (var ls = new LogicalSessionWrite())
                {
                    ls.Begin();
                    dal.Actions_AddTopic(parent, "Dropped", out id, ls);
                }
                using (var ls = new LogicalSessionWrite())
                {
                    ls.Begin();
                    dal.Actions_AddTopic(parent, "Kept", out id, ls);
                    ls.End();
                }
                // group_concat gives "Kept" alone only if "Dropped" is gone.
                Assert.Equal("Kept", Sql("SELECT group_concat(Name) FROM Topics WHERE ParentID = @p0", root));

                dal.UNITTEST_LogicalSessionWrite_DelayBetweenCommit(400);
                var watch = Stopwatch.StartNew();
                using (var ls = new LogicalSessionWrite())
                {
                    // Two writes in one session that is not begun explicitly; the 10 ms slack
                    // below allows for timer resolution.
                    dal.Actions_AddTopic(parent, "One", out id, ls);
                    dal.Actions_AddTopic(parent, "Two", out id, ls);
                }
                Assert.True(watch.ElapsedMilliseconds >= 390, watch.ElapsedMilliseconds.ToString());
            }
        }

        [Fact]
        public void LicenceIsNeverShownAsLicensedAndNoShellIsHooked()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                dal.LicenseInformation(IntPtr.Zero);
            }
            finally
            {
                // Restored in finally so that a throwing call doesn't leave the console redirected
                // for later tests.
                Console.SetOut(console);
            }
            Assert.Contains("not licensed", output.ToString());
            Assert.False(dal.IFileOperationHook_obsolete());
            Assert.False(dal.IFileOperationUnhook_obsolete());
        }
    }
}
