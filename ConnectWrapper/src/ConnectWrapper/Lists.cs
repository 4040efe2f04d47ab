using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
namespace ConnectWrapper
{
    /// <summary>
    /// Wraps the list GetConnections builds, without copying it. Dispose does nothing to the items.
    /// </summary>
    public class XFileList : IDisposable
    {
        private readonly List<XFile> items;

        internal XFileList(List<XFile> items)
        {
            this.items = items;
        }

        public XFile GetItem(int index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the list.
            XFile result = items[index];
            // Each accessor ends with KeepAlive so the wrapper stays reachable until the value is
            // read.
            GC.KeepAlive(this);
            return result;
        }

        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// There is nothing to release; the XFile items are left as they are.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Holds the folder connections from GetConnections in the order the native call returned them.
    /// </summary>
    public class XFolderList : IDisposable
    {
        private readonly List<XFolder> items;

        internal XFolderList(List<XFolder> items)
        {
            this.items = items;
        }

        public XFolder GetItem(int index)
        {
            XFolder result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// The public GetEnumerator lets foreach walk the list without IEnumerable.
    /// </summary>
    public class FolderPlaceHolderList : IDisposable
    {
        private readonly List<FolderPlaceHolder> items;
        public FolderPlaceHolder GetItem(int index)
        {
            FolderPlaceHolder result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public IEnumerator<FolderPlaceHolder> GetEnumerator()
        {
            // This is the list's own enumerator, which throws if the list changes during
            // enumeration.
            IEnumerator<FolderPlaceHolder> result = items.GetEnumerator();
            GC.KeepAlive(this);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Same shape as FolderPlaceHolderList, with the same foreach support.
    /// </summary>
    public class FilePlaceHolderList : IDisposable
    {
        private readonly List<FilePlaceHolder> items;
        public FilePlaceHolder GetItem(int index)
        {
            FilePlaceHolder result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public IEnumerator<FilePlaceHolder> GetEnumerator()
        {
            IEnumerator<FilePlaceHolder> result = items.GetEnumerator();
            GC.KeepAlive(this);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Holds one TTopicStore per store row. Disposing the list does not dispose the stores.
    /// </summary>
    public class CTopicStoreList : IDisposable
    {
        private readonly List<TTopicStore> items;

        internal CTopicStoreList(List<TTopicStore> items)
        {
            this.items = items;
        }

        public TTopicStore GetItem(int index)
        {
            TTopicStore result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Each item wraps a native search result pointer returned by SearchTopics.
    /// </summary>
    public class TopicSearchResultList : IDisposable
    {
        private readonly List<TopicSearchResult> items;

        internal TopicSearchResultList(List<TopicSearchResult> items)
        {
            this.items = items;
        }

        public TopicSearchResult GetItem(int index)
        {
            TopicSearchResult result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Holds the topics from GetConnections. GetEnumerator allows foreach.
    /// </summary>
    public class XTopicList : IDisposable
    {
        private readonly List<XTopic> items;

        internal XTopicList(List<XTopic> items)
        {
            this.items = items;
        }

        public XTopic GetItem(int index)
        {
            XTopic result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public IEnumerator<XTopic> GetEnumerator()
        {
            IEnumerator<XTopic> result = items.GetEnumerator();
            GC.KeepAlive(this);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Holds plain topic IDs copied out of the native call, so no native memory is tied to it.
    /// </summary>
    public class CTopicIDList : IDisposable
    {
        private readonly List<long> items;

        internal CTopicIDList(List<long> items)
        {
            this.items = items;
        }

        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }


        public long GetItem(int index)
        {
            long result = items[index];
            GC.KeepAlive(this);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Same shape as the other lists. Dispose leaves the comments untouched.
    /// </summary>
    public class TCommentList : IDisposable
    {
        private readonly List<TComment> items;
        public TComment GetItem(int index)
        {
            TComment result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public IEnumerator<TComment> GetEnumerator()
        {
            IEnumerator<TComment> result = items.GetEnumerator();
            GC.KeepAlive(this);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
