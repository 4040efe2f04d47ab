using System;

namespace Connect.Common
{
    /// <summary>Thrown when the topic stores cannot do what was asked, e.g. no default store exists.</summary>
    public class ConnectException : Exception
    {
        public ConnectException()
        {
        }

        public ConnectException(string message) : base(message)
        {
        }
    }
}
