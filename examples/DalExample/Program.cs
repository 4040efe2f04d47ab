/*
 * Drives the Dal directly, without the model layer. It sets CONNECT_DB_DIR to a new temporary
 * folder, imports one empty store file and takes the first store. It adds Customers and Acme
 * beneath it, then uses one explicit read session for search, path and InTree. It pastes
 * report.txt onto Acme, reads the connection back and removes it, printing each step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ConnectWrapper;

// Uses the Dal as a caller would, on a catalogue and files in a new temporary folder: imports a
// store, adds topics, searches, reads a path, asks InTree, connects a file and removes it again.
class Program
{
    static void Main()
    {
        string dir = Path.Combine(Path.GetTempPath(), "dal-example-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("CONNECT_DB_DIR", dir);
        string storeFile = Path.Combine(dir, "Projects.jdb");
        File.WriteAllText(storeFile, "");
        string document = Path.Combine(dir, "report.txt");
        File.WriteAllText(document, "quarterly report");

        // Each write below runs in its own LogicalSessionWrite, and the using block ends it before
        // the next step.
        var dal = new Dal();
        using (var ls = new LogicalSessionWrite())
        {
            Console.WriteLine("import: " + dal.Actions_Import(storeFile, ls));
        }
        CTopicStoreList stores;
        dal.GetTopicStores(out stores);
        // GetItem(0) assumes the import registered this store as the first one listed.
        TTopicStore store = stores.GetItem(0);
        Console.WriteLine("store: " + store.Name + " " + System.Text.Encoding.ASCII.GetString(store.TopicStoreID) + " " + store.State);

        long customers, acme;
        // root is filled by GetRoot. Its TopicID is then overwritten with the new Customers ID, so
        // the second AddTopic puts Acme under Customers rather than under the root.
        using (var root = new TTopic())
        using (var ls = new LogicalSessionWrite())
        {
            dal.GetRoot(store.TopicStoreID, root, ls);
            dal.Actions_AddTopic(root, "Customers", out customers, ls);
            root.TopicID = customers;
            dal.Actions_AddTopic(root, "Acme", out acme, ls);
        }
        Console.WriteLine("added: Customers " + customers + ", Acme " + acme);

        using (var ls = new LogicalSessionRead())
        {
            // The read session is begun explicitly and closed with End, so the search, path and
            // InTree calls below all pass the same session.
            ls.Begin();
            TopicSearchResultList found;
            dal.GetSearchTopics(store.TopicStoreID, "ac", out found, ls);
            for (int i = 0; i < found.GetCount(); i++)
            {
                TopicSearchResult r = found.GetItem(i);
                Console.WriteLine("search 'ac': " + r.GetTopicName() + " in " + r.GetTopicPath() + " (ID " + r.GetTopicID() + ")");
            }
            List<long> path;
            dal.GetTopicPath(store.TopicStoreID, acme, out path, ls);
            Console.WriteLine("path of Acme: " + string.Join(" > ", path));
            // InTree is asked both ways round; with Acme added under Customers, the two printed
            // answers show which argument is the descendant.
            Console.WriteLine("Acme in tree of Customers: " + dal.InTree(acme, customers, ls));
            Console.WriteLine("Customers in tree of Acme: " + dal.InTree(customers, acme, ls));
            ls.End();
        }

        // topic pairs the store ID with Acme's ID, and its text form is the target line that
        // PerformPaste takes.
        var topic = new TopicIdentifier(store.TopicStoreID, acme);
        using (var ls = new LogicalSessionWrite())
        {
            Console.WriteLine("paste report.txt on Acme: " + dal.Actions_PerformPaste(new List<string> { document }, new List<string> { topic.ToString() }, ls));
        }
        XFileList files;
        XFolderList folders;
        XTopicList topics;
        using (var ls = new LogicalSessionRead())
        {
            dal.GetConnections(topic, out files, out folders, out topics, ls);
        }
        // GetItem(0) assumes the paste left report.txt connected to Acme.
        Console.WriteLine("connected to Acme: " + files.GetCount() + " file(s): " + files.GetItem(0).Path);
        using (var list = new ConnectionInfoListWritable())
        using (var ls = new LogicalSessionWrite())
        {
            // The connection object read back from GetConnections is added, so the removal names
            // the item exactly as it is stored.
            list.Add(files.GetItem(0));
            Console.WriteLine("remove connection: " + dal.Actions_RemoveTopicConnections(topic, list, ls));
            // The connections are read again inside the same write session, after the removal, so
            // the count printed next reflects it.
            dal.GetConnections(topic, out files, out folders, out topics, ls);
        }
        Console.WriteLine("connected to Acme now: " + files.GetCount() + " file(s)");
        Directory.Delete(dir, true);
    }
}
