/*
 * Defines the contracts for a topic data model built over the Dal type: a model holds several
 * topic stores, one marked default, and each store roots a tree of topics reached through
 * Children. Topics are addressed by a store ID byte array plus a long topic ID. They can be
 * created, renamed or deleted, and files can be connected to or disconnected from them. Every
 * interface carries ComVisible(false), so it stays hidden from COM even in a COM-visible assembly.
 */
namespace Connect.Common
{
    using ConnectWrapper;
    using System;
    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IDataModel
    {
        Dal Native { get; }
        IEnumerable<ITopicStore> TopicStores { get; }
        ITopicStore DefaultTopicStore { get; }
        void InitDal(int languageID);
        ITopic GetTopic(TopicIdentifier topicIdentifier);
        bool IsOnDefaultLocation(ITopic topic);
        ITopic CreateOnDefaultLocation(string name);
        ITopic CreateTopic(ITopic parentTopic, string name);
        ITopic CreateOrGetOnDefaultLocation(string name);
        /// <summary>
        /// Returns both the found topic and its location state through out parameters instead of a
        /// return value.
        /// </summary>
        void GetTopicAndState(string name, out ITopic foundTopic, 
            out DataModel.TopicLocationState topicState);
        void GetSearchTopics(byte[] topicStoreID, string nameToSearch, out TopicSearchResultList aList);
        /// <summary>
        /// Both overloads write a topic's path through an out parameter and differ only in whether
        /// the list holds longs or strings.
        /// </summary>
        void GetTopicPath(byte[] topicStoreID, long topicID, out List<long> aList);
        void GetTopicPath(byte[] topicStoreID, long topicID, out List<string> aList);
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IStoreNotAccesibleInfo
    {
        string LastKnownStoreLocation { get; }
        string LastKnownStoreName { get;}
        string LastKnownUserName { get;}
        string LastKnownComputer { get; }
        string Info { get; }

    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public interface ITopic : IEquatable<ITopic>
    {
        byte[] TopicStoreID { get; }
        long TopicID { get; }
        string Name { get; }
        int State { get; }
        bool HasChildren { get; }
        IEnumerable<ITopic> Children { get; }
        IStoreNotAccesibleInfo StoreNotAccesibleInfo { get; }
        IEnumerable<IConnection> GetConnections();
        /// <summary>
        /// Takes the cancellation source itself rather than a CancellationToken.
        /// </summary>
        IEnumerable<IConnection> GetConnections(System.Threading.CancellationTokenSource cancellationToken);
        void ConnectFiles(List<string> files);
        void DisconnectFiles(List<string> files);
        void Rename(string name);
        void Delete();
        string Path { get; }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public interface ITopicStore : IEquatable<ITopicStore>
    {
        byte[] TopicStoreID { get; }
        string Name { get; }
        int State { get; }
        bool HasChildren { get; }
        IEnumerable<ITopic> Children { get; }
        bool IsDefault { get; }
        void MakeDefault();
        void Rename(string newNAme);
    }
}
