/*
 * Holds a topic store's name and database location, both set once by the constructor and exposed
 * only through read-only properties; null values are stored as given.
 */
namespace ConnectWrapper
{
    // This structure is used to hold data for single topic store file.
    public class TopicStoreFileInfo
    {
        private string topicStoreName;
        private string topicStoreDbLocation;

        public TopicStoreFileInfo(string name, string dbLocation)
        {
            topicStoreName = name;
            topicStoreDbLocation = dbLocation;
        }

        public string TopicStoreName
        {
            get
            {
                return topicStoreName;
            }
        }

        public string TopicStoreDbLocation
        {
            get
            {
                return topicStoreDbLocation;
            }
        }
    }
}
