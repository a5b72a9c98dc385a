using System;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// Pairs an attribute of a relationship's From entity with one of its To entity. The pair is
    /// saved by the attributes' Uids; setting an attribute sets its Uid too.
    /// </summary>
    [Serializable]
    public class AttributePair
    {
        private ErdEntityAttribute fromAttribute;
        private ErdEntityAttribute toAttribute;

        public AttributePair()
        {
        }

        public AttributePair(string fromAttributeID, string toAttributeID)
        {
            this.FromAttributeID = fromAttributeID;
            this.ToAttributeID = toAttributeID;
        }

        public AttributePair(ErdEntityAttribute fromAttribute, ErdEntityAttribute toAttribute)
        {
            this.FromAttribute = fromAttribute;
            this.ToAttribute = toAttribute;
        }

        public string FromAttributeID { get; set; }

        public string ToAttributeID { get; set; }

        public ErdEntityAttribute FromAttribute
        {
            get { return this.fromAttribute; }
            set
            {
                this.fromAttribute = value;
                this.FromAttributeID = value?.Uid;
            }
        }

        public ErdEntityAttribute ToAttribute
        {
            get { return this.toAttribute; }
            set
            {
                this.toAttribute = value;
                this.ToAttributeID = value?.Uid;
            }
        }
    }
}
