/*
 * Gives an ITopic or an ITopicStore one shared view of HasChildren and Children, so tree code can
 * walk a store and its topics alike.
 */
using System;
using System.Collections.Generic;

namespace Connect.Common
{
    public class HierarchicWrapper
    {
        private readonly ITopic topic;
        private readonly ITopicStore topicStore;

        /// <summary>
        /// ITopic is tried first; any other object, null included, throws NotSupportedException, so
        /// exactly one field is set.
        /// </summary>
        public HierarchicWrapper (object o)
        {
            topic = o as ITopic;
            if (topic == null)
            {
                topicStore = o as ITopicStore;
                if (topicStore == null)
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Both members choose by whether topicStore is null.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                if (topicStore == null)
                {
                    return topic.HasChildren;
                }
                return topicStore.HasChildren;
            }
        }

        public IEnumerable<ITopic> Children
        {
            get
            {
                if (topicStore == null)
                {
                    return topic.Children;
                }
                return topicStore.Children;
            }
        }
    }
}
