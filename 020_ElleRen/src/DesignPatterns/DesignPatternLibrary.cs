/*
 * Holds one shared instance, created lazily, that carries a list of DesignPattern objects. The
 * lock around creation means concurrent first calls all receive the same instance.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElleRen.DesignPatterns
{
    public class DesignPatternLibrary
    {
        private static DesignPatternLibrary instance;
        private static object padlock = new object();

        [XmlIgnore]
        public static DesignPatternLibrary Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new DesignPatternLibrary();
                    }
                    return instance;
                }                
            }
        }

        private List<DesignPattern> patterns = new List<DesignPattern>();

        /// <summary>
        /// The setter swaps the whole list; callers who kept the old reference still hold that old
        /// list.
        /// </summary>
        public List<DesignPattern> Patterns
        {
            get { return patterns; }
            set { patterns = value; }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private DesignPatternLibrary()
        {
        }
    }
}
