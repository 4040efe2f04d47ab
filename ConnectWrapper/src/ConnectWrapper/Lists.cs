using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
namespace ConnectWrapper
{
    public class XFileList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<XFile> items;

        internal XFileList(System.Collections.Generic.List<XFile> items)
        {
            this.items = items;
        }

        public XFile GetItem(int index)
        {
            XFile result = default(XFile);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }

        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class XFolderList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<XFolder> items;

        internal XFolderList(System.Collections.Generic.List<XFolder> items)
        {
            this.items = items;
        }

        public XFolder GetItem(int index)
        {
            XFolder result = default(XFolder);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class FolderPlaceHolderList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<FolderPlaceHolder> items;
        public FolderPlaceHolder GetItem(int index)
        {
            FolderPlaceHolder result = default(FolderPlaceHolder);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public System.Collections.Generic.IEnumerator<FolderPlaceHolder> GetEnumerator()
        {
            System.Collections.Generic.IEnumerator<FolderPlaceHolder> result = default(System.Collections.Generic.IEnumerator<FolderPlaceHolder>);
            result = (System.Collections.Generic.IEnumerator<FolderPlaceHolder>)((System.Collections.IEnumerable)items).GetEnumerator();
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class FilePlaceHolderList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<FilePlaceHolder> items;
        public FilePlaceHolder GetItem(int index)
        {
            FilePlaceHolder result = default(FilePlaceHolder);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public System.Collections.Generic.IEnumerator<FilePlaceHolder> GetEnumerator()
        {
            System.Collections.Generic.IEnumerator<FilePlaceHolder> result = default(System.Collections.Generic.IEnumerator<FilePlaceHolder>);
            result = (System.Collections.Generic.IEnumerator<FilePlaceHolder>)((System.Collections.IEnumerable)items).GetEnumerator();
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class CTopicStoreList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<TTopicStore> items;

        internal CTopicStoreList(System.Collections.Generic.List<TTopicStore> items)
        {
            this.items = items;
        }

        public TTopicStore GetItem(int index)
        {
            TTopicStore result = default(TTopicStore);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class TopicSearchResultList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<TopicSearchResult> items;

        internal TopicSearchResultList(System.Collections.Generic.List<TopicSearchResult> items)
        {
            this.items = items;
        }

        public TopicSearchResult GetItem(int index)
        {
            TopicSearchResult result = default(TopicSearchResult);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class XTopicList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<XTopic> items;

        internal XTopicList(System.Collections.Generic.List<XTopic> items)
        {
            this.items = items;
        }

        public XTopic GetItem(int index)
        {
            XTopic result = default(XTopic);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public System.Collections.Generic.IEnumerator<XTopic> GetEnumerator()
        {
            System.Collections.Generic.IEnumerator<XTopic> result = default(System.Collections.Generic.IEnumerator<XTopic>);
            result = (System.Collections.Generic.IEnumerator<XTopic>)((System.Collections.IEnumerable)items).GetEnumerator();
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class CTopicIDList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<long> items;

        internal CTopicIDList(System.Collections.Generic.List<long> items)
        {
            this.items = items;
        }

        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
            GC.KeepAlive(this);
            return result;
        }


        public long GetItem(int index)
        {
            long result = default(long);
            result = items[index];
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
            System.GC.SuppressFinalize(this);
        }

    }

    public class TCommentList : System.IDisposable
    {
        private readonly System.Collections.Generic.List<TComment> items;
        public TComment GetItem(int index)
        {
            TComment result = default(TComment);
            result = items[index];
            GC.KeepAlive(this);
            return result;
        }


        public int GetCount()
        {
            int result = default(int);
            result = items.Count;
            GC.KeepAlive(this);
            return result;
        }

        public System.Collections.Generic.IEnumerator<TComment> GetEnumerator()
        {
            System.Collections.Generic.IEnumerator<TComment> result = default(System.Collections.Generic.IEnumerator<TComment>);
            result = (System.Collections.Generic.IEnumerator<TComment>)((System.Collections.IEnumerable)items).GetEnumerator();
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
            System.GC.SuppressFinalize(this);
        }

    }
}
