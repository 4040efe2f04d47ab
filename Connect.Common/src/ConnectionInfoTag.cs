/*
 * Pairs one connection with one topic in two public fields.
 */
namespace Connect.Common
{
    public class ConnectionInfoTag
    {
        public ConnectionInfoTag()
        {

        }

        public IConnection Connection;
        public ITopic Topic; 
    }
}
