// Stand-in for the native topic-store engine "evteno": connections of files, folders and topics to
// topics, comments, placeholders and volume bases.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using evteno;

internal static unsafe partial class NativeModule
{
    /// <summary>A topic as text: the store ID, a backslash, the topic ID.</summary>
    internal static bool ParseTopic(string text, out string storeID, out long topicID)
    {
        int split = text == null ? -1 : text.LastIndexOf('\\');
        storeID = split > 0 ? text.Substring(0, split) : null;
        topicID = 0;
        return split > 0 && long.TryParse(text.Substring(split + 1), out topicID);
    }

    internal static bool TopicExists(string text, ILogicalSession* logicalSession)
    {
        string storeID;
        long topicID;
        return ParseTopic(text, out storeID, out topicID)
            && Run(logicalSession, c => Scalar(c, "SELECT ID FROM Topics WHERE StoreID = @p0 AND ID = @p1", storeID, topicID)) != null;
    }

    internal static ConnectionInfo* NewConnection(ConnectionKind kind, string target)
    {
        var info = (ConnectionInfo*)@new((ulong)sizeof(ConnectionInfo));
        info->Kind = kind;
        info->Target = NewString(kind == ConnectionKind.Topic ? target : Path.GetFullPath(target));
        return info;
    }

    static long ItemID(SqliteConnection c, ConnectionKind kind, string target)
    {
        object id = Scalar(c, "SELECT ID FROM Items WHERE Kind = @p0 AND Target = @p1", (int)kind, target);
        return id == null ? 0 : (long)id;
    }

    internal static void GetItemInfo(ConnectionInfo* info, ILogicalSession* logicalSession)
    {
        ConnectionKind kind = info->Kind;
        string target = info->TargetText;
        var row = Run(logicalSession, c => Rows(c, "SELECT ID, VolumeBaseID FROM Items WHERE Kind = @p0 AND Target = @p1", (int)kind, target));
        info->ID = row.Count == 0 ? 0 : (long)row[0][0];
        info->VolumeBaseID = row.Count == 0 ? 0 : (long)row[0][1];
    }

    /// <summary>
    /// Connects each item (a file or folder path, or a topic as text) to each topic of lines.
    /// Nothing is connected when an item or a topic is not there.
    /// </summary>
    internal static int PerformPaste(List<string> items, List<string> lines, int mode, int noUI, ILogicalSession* logicalSession)
    {
        if (items == null || lines == null || items.Count == 0 || lines.Count == 0)
        {
            return Invalid;
        }
        var topicIDs = new List<long>();
        foreach (string line in lines)
        {
            string storeID;
            long topicID;
            if (!ParseTopic(line, out storeID, out topicID) || !TopicExists(line, logicalSession))
            {
                return NotFound;
            }
            topicIDs.Add(topicID);
        }
        var targets = new List<KeyValuePair<ConnectionKind, string>>();
        foreach (string item in items)
        {
            if (Directory.Exists(item))
                targets.Add(new KeyValuePair<ConnectionKind, string>(ConnectionKind.Folder, Path.GetFullPath(item)));
            else if (File.Exists(item))
                targets.Add(new KeyValuePair<ConnectionKind, string>(ConnectionKind.File, Path.GetFullPath(item)));
            else if (TopicExists(item, logicalSession))
                targets.Add(new KeyValuePair<ConnectionKind, string>(ConnectionKind.Topic, item));
            else
                return NotFound;
        }
        return Run(logicalSession, c =>
        {
            foreach (var target in targets)
            {
                long itemID = ItemID(c, target.Key, target.Value);
                if (itemID == 0)
                {
                    long volumeBaseID = 0;
                    if (target.Key != ConnectionKind.Topic)
                    {
                        string root = Path.GetPathRoot(target.Value);
                        Execute(c, "INSERT OR IGNORE INTO VolumeBases (Root) VALUES (@p0)", root);
                        volumeBaseID = (long)Scalar(c, "SELECT ID FROM VolumeBases WHERE Root = @p0", root);
                    }
                    Execute(c, "INSERT INTO Items (Kind, Target, VolumeBaseID) VALUES (@p0, @p1, @p2)", (int)target.Key, target.Value, volumeBaseID);
                    itemID = ItemID(c, target.Key, target.Value);
                }
                foreach (long topicID in topicIDs)
                {
                    Execute(c, "INSERT OR IGNORE INTO Connections (ItemID, TopicID) VALUES (@p0, @p1)", itemID, topicID);
                }
            }
            return OK;
        });
    }

    /// <summary>The files, folders and topics connected to a topic, as new native objects.</summary>
    internal static int GetConnections(string storeID, long topicID, List<IntPtr> connections, ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c =>
        {
            if (Scalar(c, "SELECT ID FROM Topics WHERE StoreID = @p0 AND ID = @p1", storeID, topicID) == null)
            {
                return NotFound;
            }
            foreach (object[] row in Rows(c, "SELECT i.ID, i.Kind, i.Target, i.VolumeBaseID FROM Items i JOIN Connections n ON n.ItemID = i.ID WHERE n.TopicID = @p0 ORDER BY i.Kind, i.Target", topicID))
            {
                ConnectionInfo* info = NewConnection((ConnectionKind)Convert.ToInt32(row[1]), (string)row[2]);
                info->ID = (long)row[0];
                info->VolumeBaseID = (long)row[3];
                connections.Add((IntPtr)info);
            }
            return OK;
        });
    }

    /// <summary>Removes the connections of the listed files and folders to the topic.</summary>
    internal static int RemoveTopicConnections(string storeID, long topicID, std.ConnectionInfoList* list, int mode, ILogicalSession* logicalSession)
    {
        var targets = new List<KeyValuePair<ConnectionKind, string>>();
        for (long i = 0; list != null && i < list->Count; i++)
        {
            targets.Add(new KeyValuePair<ConnectionKind, string>(list->Items[i]->Kind, list->Items[i]->TargetText));
        }
        return Run(logicalSession, c =>
        {
            int removed = 0;
            foreach (var target in targets)
            {
                removed += Execute(c, "DELETE FROM Connections WHERE TopicID = @p0 AND ItemID = @p1 AND @p0 IN (SELECT ID FROM Topics WHERE StoreID = @p2)",
                    topicID, ItemID(c, target.Key, target.Value), storeID);
            }
            return targets.Count > 0 && removed == targets.Count ? OK : NotFound;
        });
    }

    /// <summary>Removes the connections of a file or folder to the listed topics.</summary>
    internal static int RemoveFileConnections(string file, std.ConnectionInfoList* list, int mode, ILogicalSession* logicalSession)
    {
        var topics = new List<long>();
        for (long i = 0; list != null && i < list->Count; i++)
        {
            string storeID;
            long topicID;
            if (ParseTopic(list->Items[i]->TargetText, out storeID, out topicID))
            {
                topics.Add(topicID);
            }
        }
        string path = string.IsNullOrEmpty(file) ? "" : Path.GetFullPath(file);
        return Run(logicalSession, c =>
        {
            long itemID = ItemID(c, ConnectionKind.File, path);
            if (itemID == 0)
            {
                itemID = ItemID(c, ConnectionKind.Folder, path);
            }
            int removed = topics.Sum(topicID => Execute(c, "DELETE FROM Connections WHERE ItemID = @p0 AND TopicID = @p1", itemID, topicID));
            return topics.Count > 0 && removed == topics.Count ? OK : NotFound;
        });
    }

    static int DeleteComment(ConnectionKind kind, long id, ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c => Execute(c, "DELETE FROM Comments WHERE ID = @p0 AND Kind = @p1", id, (int)kind)) == 1 ? OK : NotFound;
    }

    internal static int Comment_File_Delete(long id, ILogicalSession* logicalSession) => DeleteComment(ConnectionKind.File, id, logicalSession);

    internal static int Comment_Folder_Delete(long id, ILogicalSession* logicalSession) => DeleteComment(ConnectionKind.Folder, id, logicalSession);

    internal static int Comment_Topic_Delete(long id, ILogicalSession* logicalSession) => DeleteComment(ConnectionKind.Topic, id, logicalSession);

    /// <summary>Keeps the oldest placeholder of each file or folder and deletes the others.</summary>
    static int ForceSinglePlaceHolders(ConnectionKind kind, ILogicalSession* logicalSession)
    {
        Run(logicalSession, c => Execute(c, "DELETE FROM PlaceHolders WHERE Kind = @p0 AND ID NOT IN (SELECT MIN(ID) FROM PlaceHolders WHERE Kind = @p0 GROUP BY Target)", (int)kind));
        return OK;
    }

    internal static int ForceSingleFolderPlaceHolders(ILogicalSession* logicalSession) => ForceSinglePlaceHolders(ConnectionKind.Folder, logicalSession);

    internal static int ForceSingleFilePlaceHolders(ILogicalSession* logicalSession) => ForceSinglePlaceHolders(ConnectionKind.File, logicalSession);

    /// <summary>Moves the files or folders on the old volume base to the new one.</summary>
    static int ResetVolume(ConnectionKind kind, long oldVolumeBaseID, long newVolumeBaseID, ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c =>
        {
            if (Scalar(c, "SELECT ID FROM VolumeBases WHERE ID = @p0", newVolumeBaseID) == null)
            {
                return NotFound;
            }
            Execute(c, "UPDATE Items SET VolumeBaseID = @p1 WHERE Kind = @p2 AND VolumeBaseID = @p0", oldVolumeBaseID, newVolumeBaseID, (int)kind);
            return OK;
        });
    }

    internal static int DAL_ResetFolderVolume(long oldVolumeBaseID, long newVolumeBaseID, ILogicalSession* logicalSession)
        => ResetVolume(ConnectionKind.Folder, oldVolumeBaseID, newVolumeBaseID, logicalSession);

    internal static int DAL_ResetFileVolume(long oldVolumeBaseID, long newVolumeBaseID, ILogicalSession* logicalSession)
        => ResetVolume(ConnectionKind.File, oldVolumeBaseID, newVolumeBaseID, logicalSession);

    /// <summary>Deletes a volume base and its alternatives.</summary>
    internal static int DAL_DeleteVolumeBase(long oldVolumeBaseID, ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c =>
        {
            Execute(c, "DELETE FROM VolumeBaseAlternatives WHERE VolumeBaseID = @p0", oldVolumeBaseID);
            return Execute(c, "DELETE FROM VolumeBases WHERE ID = @p0", oldVolumeBaseID) == 1 ? OK : NotFound;
        });
    }

    internal static int DAL_DelVolumeBaseAlternative(long volumeBaseAlternativeID, ILogicalSession* logicalSession)
    {
        return Run(logicalSession, c => Execute(c, "DELETE FROM VolumeBaseAlternatives WHERE ID = @p0", volumeBaseAlternativeID)) == 1 ? OK : NotFound;
    }
}
