/*
 * Wraps native folder, file and topic connection objects in managed classes that each hold one
 * pointer in nativeObject. A public constructor has NativeModule.NewConnection allocate a native
 * object of the matching kind for a path or for a topic's text form. An internal constructor
 * instead takes over a pointer the caller already has. Path and Topic both read the native target
 * text, and each finalizer calls Dispose(false). VisualConnectionInfo adds no members to
 * ConnectionInfo.
 */
using System;
using evteno;

namespace ConnectWrapper
{
    /// <summary>A connection that is shown to the user: a file, a folder or a topic.</summary>
    public abstract class VisualConnectionInfo : ConnectionInfo
    {
    }

    public unsafe partial class XFolder
    {
        public XFolder(string path)
        {
            nativeObject = (evteno.XFolder*)NativeModule.NewConnection(ConnectionKind.Folder, path);
        }

        /// <summary>
        /// Takes the pointer as it is; the free method destroys and deletes whatever nativeObject
        /// holds, whichever constructor set it.
        /// </summary>
        internal XFolder(evteno.XFolder* folder)
        {
            nativeObject = folder;
        }

        ~XFolder()
        {
            Dispose(false);
        }

        public string Path => nativeObject->Info.TargetText;

        private void FreeNativeResources()
        {
            // The field is read into a local and set to null after the delete, so a second call
            // finds null and does nothing.
            evteno.XFolder* tmp = nativeObject;
            if (tmp != null)
            {
                tmp->Destructor();
                NativeModule.delete(tmp, (ulong)sizeof(evteno.XFolder));
                nativeObject = null;
            }
        }
    }

    public unsafe partial class XFile
    {
        public XFile(string path)
        {
            nativeObject = (evteno.XFile*)NativeModule.NewConnection(ConnectionKind.File, path);
        }

        internal XFile(evteno.XFile* file)
        {
            nativeObject = file;
        }

        ~XFile()
        {
            Dispose(false);
        }

        public string Path => nativeObject->Info.TargetText;

        private void FreeNativeResource()
        {
            evteno.XFile* tmp = nativeObject;
            if (tmp != null)
            {
                tmp->Destructor();
                NativeModule.delete(tmp, (ulong)sizeof(evteno.XFile));
                nativeObject = null;
            }
        }
    }

    public unsafe partial class XTopic
    {
        public XTopic(TopicIdentifier topic)
        {
            // The topic travels as its text form, and the Topic getter parses that same text back.
            nativeObject = (evteno.XTopic*)NativeModule.NewConnection(ConnectionKind.Topic, topic.ToString());
        }

        internal XTopic(evteno.XTopic* topic)
        {
            nativeObject = topic;
        }

        ~XTopic()
        {
            Dispose(false);
        }

        public TopicIdentifier Topic
        {
            get
            {
                string storeID;
                long topicID;
                // ParseTopic splits the stored target text into the store ID as a string and the
                // topic ID as a number.
                NativeModule.ParseTopic(nativeObject->Info.TargetText, out storeID, out topicID);
                // The store ID string is turned back into ASCII bytes, which is the form this
                // TopicIdentifier constructor takes.
                return new TopicIdentifier(System.Text.Encoding.ASCII.GetBytes(storeID), topicID);
            }
        }

        private void FreeNativeResources()
        {
            evteno.XTopic* tmp = nativeObject;
            if (tmp != null)
            {
                tmp->Destructor();
                NativeModule.delete(tmp, (ulong)sizeof(evteno.XTopic));
                nativeObject = null;
            }
        }
    }
}
