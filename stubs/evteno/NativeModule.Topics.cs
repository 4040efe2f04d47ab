// Stand-in for the native topic-store engine "evteno": topic stores and the topic tree in each.
// The root topic of a store has the ID -1 and the store's name; the topics at the root have
// ParentID -1. Other topic IDs are unique in the catalogue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

internal static unsafe partial class NativeModule
{
    internal const int LIVE = 0;
    internal const int NOTACCESSIBLE = 1;
    internal const long RootID = -1;

    internal sealed class StoreRow
    {
        public string ID;
        public string Name;
        public string File;
        public int State => System.IO.File.Exists(File) ? LIVE : NOTACCESSIBLE;
    }

    static List<StoreRow> storeCache;

    /// <summary>The stores as last read from the catalogue; a refresh reads them again.</summary>
    internal static List<StoreRow> LoadStores()
    {
        List<StoreRow> stores = storeCache;
        if (stores == null)
        {
            stores = Run(null, c => Rows(c, "SELECT ID, Name, File FROM Stores ORDER BY rowid")
                .Select(r => new StoreRow { ID = (string)r[0], Name = (string)r[1], File = (string)r[2] }).ToList());
            storeCache = stores;
        }
        return stores;
    }

    internal static void FillStore(evteno.TTopicStore* native, StoreRow store)
    {
        SetID(native->StoreID, store.ID);
        ReplaceString(ref native->Name, store.Name);
        ReplaceString(ref native->File, store.File);
        native->State = store.State;
    }

    /// <summary>Registers a store file as a new store.</summary>
    internal static int Import(string file, evteno.ILogicalSession* logicalSession)
    {
        if (string.IsNullOrEmpty(file) || !File.Exists(file))
        {
            return NotFound;
        }
        string path = Path.GetFullPath(file);
        string id = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        string name = Path.GetFileNameWithoutExtension(path);
        int result = Run(logicalSession, c =>
        {
            if (Scalar(c, "SELECT ID FROM Stores WHERE File = @p0", path) != null)
            {
                return Exists;
            }
            Execute(c, "INSERT INTO Stores (ID, Name, File) VALUES (@p0, @p1, @p2)", id, name, path);
            return OK;
        });
        storeCache = null;
        return result;
    }

    internal static int RenameTopicStore(string storeID, string name, evteno.ILogicalSession* logicalSession)
    {
        if (string.IsNullOrEmpty(name))
        {
            return Invalid;
        }
        int changed = Run(logicalSession, c => Execute(c, "UPDATE Stores SET Name = @p1 WHERE ID = @p0", storeID, name));
        storeCache = null;
        return changed == 1 ? OK : NotFound;
    }

    static bool TopicOrRootExists(SqliteConnection c, string storeID, long topicID)
    {
        return topicID == RootID
            ? Scalar(c, "SELECT ID FROM Stores WHERE ID = @p0", storeID) != null
            : Scalar(c, "SELECT ID FROM Topics WHERE StoreID = @p0 AND ID = @p1", storeID, topicID) != null;
    }

    static int ReadTopic(SqliteConnection c, evteno.TTopic* topic, string storeID, long topicID)
    {
        var rows = topicID == RootID
            ? Rows(c, "SELECT -1, -1, ID, Name, 0, 0 FROM Stores WHERE ID = @p0", storeID)
            : Rows(c, "SELECT ID, ParentID, StoreID, Name, Icon, SubType FROM Topics WHERE StoreID = @p0 AND ID = @p1", storeID, topicID);
        if (rows.Count == 0)
        {
            return NotFound;
        }
        object[] row = rows[0];
        topic->TopicID = (long)row[0];
        topic->ParentTopicID = (long)row[1];
        SetID(topic->StoreID, (string)row[2]);
        ReplaceString(ref topic->Name, (string)row[3]);
        topic->Icon = Convert.ToInt32(row[4]);
        topic->SubType = Convert.ToInt32(row[5]);
        return OK;
    }

    internal static int GetTopic(string storeID, long topicID, evteno.TTopic* topic, evteno.ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c => ReadTopic(c, topic, storeID, topicID));
    }

    internal static int GetRoot(string storeID, evteno.TTopic* topic, evteno.ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c => ReadTopic(c, topic, storeID, RootID));
    }

    /// <summary>Adds a topic named name under the parent topic; the new ID comes back.</summary>
    internal static int AddTopic(evteno.TTopic* parent, string name, out long topicID, evteno.ILogicalSession* logicalSession)
    {
        long newID = 0;
        string storeID = GetID(parent->StoreID);
        long parentID = parent->TopicID;
        int result = string.IsNullOrEmpty(name) ? Invalid : Run(logicalSession, c =>
        {
            if (!TopicOrRootExists(c, storeID, parentID))
            {
                return NotFound;
            }
            Execute(c, "INSERT INTO Topics (StoreID, ParentID, Name) VALUES (@p0, @p1, @p2)", storeID, parentID, name);
            newID = (long)Scalar(c, "SELECT last_insert_rowid()");
            return OK;
        });
        topicID = newID;
        return result;
    }

    /// <summary>Writes one column of the topic from the native topic (Name, Icon or SubType).</summary>
    internal static int UpdateTopic(evteno.TTopic* topic, string column, object value, evteno.ILogicalSession* logicalSession)
    {
        string storeID = GetID(topic->StoreID);
        long topicID = topic->TopicID;
        if (value == null || (value is string && ((string)value).Length == 0))
        {
            return Invalid;
        }
        int changed = Run(logicalSession, c => Execute(c, "UPDATE Topics SET " + column + " = @p2 WHERE StoreID = @p0 AND ID = @p1", storeID, topicID, value));
        return changed == 1 ? OK : NotFound;
    }

    /// <summary>Deletes a topic, its subtree and their connections; the root stays.</summary>
    internal static int DeleteTopic(evteno.TTopic* topic, evteno.ILogicalSession* logicalSession)
    {
        string storeID = GetID(topic->StoreID);
        long topicID = topic->TopicID;
        return Run(logicalSession, c =>
        {
            if (Scalar(c, "SELECT ID FROM Topics WHERE StoreID = @p0 AND ID = @p1", storeID, topicID) == null)
            {
                return NotFound;
            }
            const string subtree = "WITH RECURSIVE Sub(ID) AS (SELECT @p0 UNION SELECT t.ID FROM Topics t JOIN Sub ON t.ParentID = Sub.ID) ";
            Execute(c, subtree + "DELETE FROM Connections WHERE TopicID IN (SELECT ID FROM Sub)", topicID);
            Execute(c, subtree + "DELETE FROM Topics WHERE ID IN (SELECT ID FROM Sub)", topicID);
            return OK;
        });
    }

    internal static int GetChildren(string storeID, long topicID, List<long> children, evteno.ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c =>
        {
            if (!TopicOrRootExists(c, storeID, topicID))
            {
                return NotFound;
            }
            children.AddRange(Rows(c, "SELECT ID FROM Topics WHERE StoreID = @p0 AND ParentID = @p1 ORDER BY Name, ID", storeID, topicID).Select(r => (long)r[0]));
            return OK;
        });
    }

    /// <summary>The IDs from the store's root (-1) down to the topic.</summary>
    internal static int GetTopicPath(string storeID, long topicID, List<long> path, evteno.ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c => PathOf(c, storeID, topicID, path));
    }

    static int PathOf(SqliteConnection c, string storeID, long topicID, List<long> path)
    {
        if (!TopicOrRootExists(c, storeID, topicID))
        {
            return NotFound;
        }
        var ids = new List<long>();
        for (long id = topicID; id != RootID && !ids.Contains(id); id = (long)Scalar(c, "SELECT ParentID FROM Topics WHERE ID = @p0", id))
        {
            ids.Insert(0, id);
        }
        ids.Insert(0, RootID);
        path.AddRange(ids);
        return OK;
    }

    /// <summary>
    /// The topics of a store whose name starts with the text, ignoring case; each
    /// result carries its location, the names from the store down to its parent.
    /// </summary>
    internal static int SearchTopics(string storeID, string text, List<IntPtr> results, evteno.ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c =>
        {
            var rows = Rows(c, "SELECT ID, ParentID, Name FROM Topics WHERE StoreID = @p0 AND lower(substr(Name, 1, length(@p1))) = lower(@p1) ORDER BY Name, ID", storeID, text ?? "");
            foreach (object[] row in rows)
            {
                var path = new List<long>();
                PathOf(c, storeID, (long)row[1], path);
                string location = string.Join("\\", path.Select(id => (string)(id == RootID
                    ? Scalar(c, "SELECT Name FROM Stores WHERE ID = @p0", storeID)
                    : Scalar(c, "SELECT Name FROM Topics WHERE ID = @p0", id))));
                var result = (evteno.TTopicSearchResult*)@new((ulong)sizeof(evteno.TTopicSearchResult));
                result->TopicID = (long)row[0];
                SetID(result->StoreID, storeID);
                result->Name = NewString((string)row[2]);
                result->Path = NewString(location);
                results.Add((IntPtr)result);
            }
            return OK;
        });
    }

    /// <summary>Nonzero when the target topic is the source topic or lies below it.</summary>
    internal static int inTree(long targetTopicID, long sourceTopicID, evteno.ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c =>
        {
            long id = targetTopicID;
            for (int depth = 0; depth < 10000; depth++)
            {
                if (id == sourceTopicID)
                {
                    return 1;
                }
                if (id == RootID)
                {
                    return 0;
                }
                object parent = Scalar(c, "SELECT ParentID FROM Topics WHERE ID = @p0", id);
                if (parent == null)
                {
                    return 0;
                }
                id = (long)parent;
            }
            return 0;
        });
    }
}
