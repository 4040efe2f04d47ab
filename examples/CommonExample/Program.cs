/*
 * Runs the model end to end against a throwaway folder. It creates a GUID-named temporary folder
 * and sets CONNECT_DB_DIR to it. It writes two empty store files and imports each through the
 * DataModel singleton, then works through stores, topic creation and lookup, reading, search, and
 * connections with rename and delete, printing each result. The optional window runs before the
 * folder is removed at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Connect.Common;
using ConnectWrapper;

// Uses Connect.Common's DataModel as a caller would, on stores and files it makes in a new temporary
// folder. With --form it then shows NstcSearchUserControl on those stores in a window.
class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // A new GUID-named folder keeps each run's catalogue and stores apart. The environment
        // variable is set before any model call, so whatever reads it sees this folder.
        string dir = Path.Combine(Path.GetTempPath(), "common-example-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("CONNECT_DB_DIR", dir);

        var model = (DataModel)DataModel.Instance();
        model.InitDal(1033);
        foreach (string name in new[] { "Projects", "Private" })
        {
            // Each store file starts empty and is imported in a write session of its own. The
            // using block ends that session before the next import and before TopicStores is read.
            File.WriteAllText(Path.Combine(dir, name + ".jdb"), "");
            using (var ls = new LogicalSessionWrite())
            {
                model.Native.Actions_Import(Path.Combine(dir, name + ".jdb"), ls);
            }
        }

        // 1. stores and the default store
        ITopicStore projects = model.TopicStores.First();
        // Making the first listed store the default means CreateOnDefaultLocation and the search
        // below both work in this store.
        projects.MakeDefault();
        Console.WriteLine("stores: " + string.Join(", ", model.TopicStores.Select(s => s.Name)) + "; default: " + model.DefaultTopicStore.Name);
        // With the two imported stores listed, Last() picks the one that First() did not, and the
        // next line prints the names after the rename.
        model.TopicStores.Last().Rename("Home");
        Console.WriteLine("renamed: " + string.Join(", ", model.TopicStores.Select(s => s.Name)));

        // 3. topics on the default location and below
        ITopic customers = model.CreateOnDefaultLocation("Customers");
        // Invoices is created twice, once under Customers and once under Acme, so the same name
        // sits at two levels.
        ITopic acme = model.CreateTopic(customers, "Acme");
        model.CreateTopic(customers, "Invoices");
        model.CreateTopic(acme, "Invoices");
        ITopic invoices = model.CreateOrGetOnDefaultLocation("invoices");
        Console.WriteLine("created: " + acme.Path + ", " + invoices.Path);
        ITopic found;
        DataModel.TopicLocationState state;
        // The names differ in case from the created ones, one ("INVOICES") exists at two levels,
        // and "nothing" was never created. The printed states therefore show how lookup treats
        // case, nesting and absence; found may be null, which the print allows for.
        foreach (string name in new[] { "customers", "acme", "INVOICES", "nothing" })
        {
            model.GetTopicAndState(name, out found, out state);
            Console.WriteLine("GetTopicAndState(" + name + "): " + state + (found == null ? "" : " -> " + found.Path));
        }

        // 2. reading topics
        ITopic again = model.GetTopic(new TopicIdentifier(acme.TopicStoreID, acme.TopicID));
        // Acme is read back by store and topic ID. Equals compares it with the instance from
        // CreateTopic, and GetTopicPath returns the chain of IDs through an out list.
        List<long> ids;
        model.GetTopicPath(acme.TopicStoreID, acme.TopicID, out ids);
        Console.WriteLine("GetTopic: " + again.Name + ", equal: " + again.Equals(acme) + ", path IDs: " + string.Join(" > ", ids)
            + ", on default location: " + model.IsOnDefaultLocation(acme) + "/" + model.IsOnDefaultLocation(customers));
        Console.WriteLine("children of Customers: " + string.Join(", ", new HierarchicWrapper(customers).Children.Select(t => t.Name)));

        // 4. search
        TopicSearchResultList results;
        // The search covers only the Projects store for the text "inv"; results are read by index
        // from 0 to GetCount() - 1.
        model.GetSearchTopics(projects.TopicStoreID, "inv", out results);
        for (int i = 0; i < results.GetCount(); i++)
        {
            Console.WriteLine("search 'inv': " + results.GetItem(i).GetTopicName() + " in " + results.GetItem(i).GetTopicPath());
        }

        // 5. connections, rename, delete
        string file = Path.Combine(dir, "contract.txt");
        File.WriteAllText(file, "contract");
        string folder = Directory.CreateDirectory(Path.Combine(dir, "Letters")).FullName;
        // One file and one folder are connected, and then the file is deleted from disk. The
        // listing can therefore show how a connection to a missing file is reported.
        acme.ConnectFiles(new List<string> { file, folder });
        File.Delete(file);
        foreach (IConnection connection in acme.GetConnections())
        {
            Console.WriteLine("connection: " + connection.Type + " " + connection.Name + " " + connection.State + " " + connection.Path);
        }
        // The connection is removed by the deleted file's path; the count afterwards shows whether
        // that works with the file gone.
        acme.DisconnectFiles(new List<string> { file });
        Console.WriteLine("after disconnect: " + acme.GetConnections().Count() + " connection(s)");
        acme.Rename("Acme Corp");
        // The topic is read again by ID, so the printed path comes from the model and not from the
        // acme instance.
        Console.WriteLine("renamed: " + model.GetTopic(new TopicIdentifier(acme.TopicStoreID, acme.TopicID)).Path);
        invoices.Delete();
        // Prints true when the deleted topic reads back as null.
        Console.WriteLine("deleted Invoices: " + (model.GetTopic(new TopicIdentifier(invoices.TopicStoreID, invoices.TopicID)) == null));

        // Application.Run blocks until the window closes, and STAThread on Main is what Windows
        // Forms needs here. The temporary folder is deleted only after that.
        if (args.Contains("--form"))
        {
            var form = new Form { Text = "Topics", Width = 420, Height = 560 };
            var search = new NstcSearchUserControl { Dock = DockStyle.Fill };
            search.SelectedTopicChanged += (sender, e) => Console.WriteLine("selected: " + e.Dti);
            form.Controls.Add(search);
            Application.Run(form);
        }
        Directory.Delete(dir, true);
    }
}
