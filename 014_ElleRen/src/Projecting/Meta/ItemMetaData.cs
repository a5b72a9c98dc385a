/*
 * Holds descriptive data for a project item: authors, a version string, a priority, a creation
 * time and free tagged values keyed by name.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Projecting.Meta
{
    public class ItemMetaData
    {
        /// <summary>
        /// Starts null, unlike taggedValues, which starts as an empty dictionary.
        /// </summary>
        private List<string> authors;

        public List<string> Authors
        {
            get { return authors; }
            set { authors = value; }
        }

        private string version;

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private PriorityLevel priority;

        public PriorityLevel Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until it is set.
        /// </summary>
        private DateTime created;

        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }
        /// <summary>
        /// Values are stored as object, so readers must cast them to the type they expect.
        /// </summary>
        private Dictionary<string, object> taggedValues = new Dictionary<string, object>();

        public Dictionary<string, object> TaggedValues
        {
            get { return taggedValues; }
            set { taggedValues = value; }
        }

    }
}
