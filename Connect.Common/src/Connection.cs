using System.Drawing;

namespace Connect.Common
{
    /// <summary>A connection as listed by ITopic.GetConnections.</summary>
    public class Connection : IConnection
    {
        public Connection(ConnectionType type, string name, string path, ConnectionStates state)
        {
            Type = type;
            Name = name;
            Path = path;
            State = state;
        }

        public string Name { get; }
        public string Path { get; }
        public ConnectionStates State { get; }
        public ConnectionType Type { get; }

        public string IconKey => "#" + Type + State;

        /// <summary>A warning icon for a connection whose file, folder or topic is not there.</summary>
        public Icon Icon => State == ConnectionStates.Ready ? null : SystemIcons.Warning;
    }
}
