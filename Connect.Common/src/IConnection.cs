using System.Drawing;

namespace Connect.Common
{
    public enum ConnectionStates
    {
        Ready,
        /// <summary>The connected file, folder or topic is not there.</summary>
        NotFound
    }

    public enum ConnectionType
    {
        File,
        Folder,
        Topic
    }

    /// <summary>A file, folder or topic connected to a topic.</summary>
    public interface IConnection
    {
        string Name { get; }
        string Path { get; }
        ConnectionStates State { get; }
        ConnectionType Type { get; }
        string IconKey { get; }
        Icon Icon { get; }
    }
}
