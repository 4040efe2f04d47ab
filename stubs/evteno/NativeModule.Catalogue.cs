// Stand-in for the native topic-store engine "evteno": the catalogue tagging.odb (SQLite, WAL) and
// the logical sessions on it, the store checks, and what only a Windows host does (licence display,
// the Explorer hook, the resource DLL).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Data;
using Mono.Data.Sqlite;

internal static unsafe partial class NativeModule
{
    internal const int OK = 0;
    internal const int NotFound = 1;
    internal const int Invalid = 2;
    internal const int Exists = 3;

    /// <summary>The schema version of tagging.odb that this engine reads and writes.</summary>
    const int CatalogueVersion = 1;

    static readonly object commitLock = new object();
    static long delayBetweenCommit;
    static DateTime lastCommit = DateTime.MinValue;

    internal static int LanguageID;
    internal static string StringResourcePath;

    sealed class Session
    {
        public SqliteConnection Connection;
        public SqliteTransaction Transaction;
        public bool Write;
    }

    /// <summary>CONNECT_DB_DIR, else CommonApplicationData\t4w\.db, where ODB-VIEW looks.</summary>
    internal static string CataloguePath
    {
        get
        {
            string dir = Environment.GetEnvironmentVariable("CONNECT_DB_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "t4w", ".db");
            }
            return Path.Combine(dir, "tagging.odb");
        }
    }

    static SqliteConnection Open()
    {
        string path = CataloguePath;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        bool created = !File.Exists(path);
        // Without a journal mode in the connection string, Open would switch the file back to DELETE.
        var connection = new SqliteConnection("Data Source=" + path + ";Journal Mode=WAL");
        connection.Open();
        Execute(connection, "PRAGMA busy_timeout=10000;");
        if (created)
        {
            Execute(connection, @"
CREATE TABLE IF NOT EXISTS Stores (ID TEXT PRIMARY KEY, Name TEXT NOT NULL, File TEXT NOT NULL UNIQUE);
CREATE TABLE IF NOT EXISTS Topics (ID INTEGER PRIMARY KEY AUTOINCREMENT, StoreID TEXT NOT NULL,
  ParentID INTEGER NOT NULL, Name TEXT NOT NULL, Icon INTEGER NOT NULL DEFAULT 0, SubType INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS VolumeBases (ID INTEGER PRIMARY KEY AUTOINCREMENT, Root TEXT NOT NULL UNIQUE);
CREATE TABLE IF NOT EXISTS VolumeBaseAlternatives (ID INTEGER PRIMARY KEY AUTOINCREMENT, VolumeBaseID INTEGER NOT NULL, Root TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS Items (ID INTEGER PRIMARY KEY AUTOINCREMENT, Kind INTEGER NOT NULL, Target TEXT NOT NULL,
  VolumeBaseID INTEGER NOT NULL DEFAULT 0, UNIQUE (Kind, Target));
CREATE TABLE IF NOT EXISTS Connections (ItemID INTEGER NOT NULL, TopicID INTEGER NOT NULL, PRIMARY KEY (ItemID, TopicID));
CREATE TABLE IF NOT EXISTS Comments (ID INTEGER PRIMARY KEY AUTOINCREMENT, Kind INTEGER NOT NULL, Target TEXT NOT NULL, Text TEXT);
CREATE TABLE IF NOT EXISTS PlaceHolders (ID INTEGER PRIMARY KEY AUTOINCREMENT, Kind INTEGER NOT NULL, Target TEXT NOT NULL, UUID TEXT NOT NULL);
PRAGMA user_version = " + CatalogueVersion + ";");
        }
        return connection;
    }

    // Deferred: a transaction takes the write lock only when it first writes.
    static SqliteTransaction Begin(SqliteConnection connection) => connection.BeginTransaction(IsolationLevel.ReadCommitted);

    static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
    {
        var command = new SqliteCommand(sql, connection);
        for (int i = 0; i < args.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, args[i]);
        }
        return command;
    }

    internal static int Execute(SqliteConnection connection, string sql, params object[] args)
    {
        using (var command = Command(connection, sql, args)) return command.ExecuteNonQuery();
    }

    internal static object Scalar(SqliteConnection connection, string sql, params object[] args)
    {
        using (var command = Command(connection, sql, args))
        {
            object value = command.ExecuteScalar();
            return value is DBNull ? null : value;
        }
    }

    internal static List<object[]> Rows(SqliteConnection connection, string sql, params object[] args)
    {
        var rows = new List<object[]>();
        using (var command = Command(connection, sql, args))
        using (var reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        }
        return rows;
    }

    /// <summary>
    /// Runs the work in the session's transaction when it has begun, otherwise in a transaction of
    /// its own that commits at once.
    /// </summary>
    internal static T Run<T>(evteno.ILogicalSession* logicalSession, Func<SqliteConnection, T> work)
    {
        if (logicalSession != null && logicalSession->Handle != IntPtr.Zero)
        {
            return work(((Session)GCHandle.FromIntPtr(logicalSession->Handle).Target).Connection);
        }
        using (var connection = Open())
        using (var transaction = Begin(connection))
        {
            T result = work(connection);
            Commit(transaction, logicalSession != null && logicalSession->Write != 0);
            return result;
        }
    }

    static void Commit(SqliteTransaction transaction, bool write)
    {
        if (!write)
        {
            transaction.Commit();
            return;
        }
        lock (commitLock)
        {
            double wait = delayBetweenCommit - (DateTime.UtcNow - lastCommit).TotalMilliseconds;
            if (wait > 0)
            {
                System.Threading.Thread.Sleep((int)Math.Ceiling(wait));
            }
            transaction.Commit();
            lastCommit = DateTime.UtcNow;
        }
    }

    internal static void InitSession(evteno.ILogicalSession* logicalSession, bool write)
    {
        logicalSession->Handle = IntPtr.Zero;
        logicalSession->Write = write ? 1 : 0;
    }

    internal static void BeginSession(evteno.ILogicalSession* logicalSession)
    {
        if (logicalSession->Handle != IntPtr.Zero)
        {
            return;
        }
        var session = new Session { Connection = Open(), Write = logicalSession->Write != 0 };
        session.Transaction = Begin(session.Connection);
        logicalSession->Handle = GCHandle.ToIntPtr(GCHandle.Alloc(session));
    }

    /// <summary>Commits (End) or rolls back (destruction before End) and closes the session.</summary>
    internal static void EndSession(evteno.ILogicalSession* logicalSession, bool commit)
    {
        if (logicalSession->Handle == IntPtr.Zero)
        {
            return;
        }
        GCHandle handle = GCHandle.FromIntPtr(logicalSession->Handle);
        var session = (Session)handle.Target;
        logicalSession->Handle = IntPtr.Zero;
        handle.Free();
        if (commit)
        {
            Commit(session.Transaction, session.Write);
        }
        else
        {
            session.Transaction.Rollback();
        }
        session.Transaction.Dispose();
        session.Connection.Dispose();
    }

    internal static void LogicalSessionWrite_DelayBetweenCommit(long milliseconds)
    {
        delayBetweenCommit = milliseconds;
    }

    internal static int isStoreCompatibleOdb()
    {
        return Run(null, c => Convert.ToInt32(Scalar(c, "PRAGMA user_version")) == CatalogueVersion) ? 1 : 0;
    }

    internal static int isStoreCompatibleJdb(int programVersion, int storeVersionBegin, int storeVersionEnd)
    {
        return storeVersionBegin <= programVersion && programVersion <= storeVersionEnd ? 1 : 0;
    }

    internal static int isStoreCompatibleAdb(int programVersion, int storeVersionBegin, int storeVersionEnd)
    {
        return storeVersionBegin <= programVersion && programVersion <= storeVersionEnd ? 1 : 0;
    }

    /// <summary>1 when every registered store file can be opened for reading and writing.</summary>
    internal static int checkStoresCorrectPermissions()
    {
        foreach (StoreRow store in LoadStores())
        {
            try
            {
                using (File.Open(store.File, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) { }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        return 1;
    }

    internal static void refreshDatabaseCaches()
    {
        storeCache = null;
    }

    internal static void refreshCaches()
    {
        storeCache = null;
    }

    // The Explorer IFileOperation hook needs a Windows shell; there is none here.
    internal static int HookIFileOperation() => 0;

    internal static int UnhookIFileOperation() => 0;

    /// <summary>The licence display of the host; this stand-in never holds a licence.</summary>
    internal static void licenseInformationDisplay(HWND__* parent)
    {
        Console.WriteLine("Connect: not licensed.");
    }

    /// <summary>The resource DLL is Windows-only; its path and the language are recorded.</summary>
    internal static void LoadStringResource(string path, int languageID)
    {
        StringResourcePath = path;
        LanguageID = languageID;
    }
}
