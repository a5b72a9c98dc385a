using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using Comparable = ElleRen.Core.Projecting.Comparison.ComparableAttribute;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// Swimlane (pool, lane) of a model element of type T, with the writing and reading of its
    /// orientation and closed flag as attributes of the kind's own element.
    /// </summary>
    [Serializable]
    public abstract class ConcreteSwimlaneBase<T> : ConcreteSwimlaneBase where T : class, IModelElement
    {
        protected ConcreteSwimlaneBase()
        {
        }

        public ConcreteSwimlaneBase(T item) : base((ModelElement)(object)item)
        {
        }

        public ConcreteSwimlaneBase(T item, RectangleF bounds) : base((ModelElement)(object)item, bounds)
        {
        }

        /// <summary>
        /// The element typed as T; storage stays in the base.
        /// </summary>
        [Comparable(MergeResults = true)]
        public new T ModelElement
        {
            get { return base.ModelElement as T; }
            set { base.ModelElement = (ModelElement)(object)value; }
        }

        /// <summary>Writes the orientation and closed flag into the element being written.</summary>
        protected void SaveAttributes(XmlTextWriter writer)
        {
            writer.WriteAttributeString("vertical", SimXmlWriter.BooleanToString(IsVertical));
            writer.WriteAttributeString("is-closed", SimXmlWriter.BooleanToString(IsClosed));
        }

        /// <summary>Reads what SaveAttributes wrote; a missing element keeps the current values.</summary>
        protected void SetSwimlaneAttributes(XElement elem)
        {
            if (elem == null) return;
            IsVertical = SimXmlReader.GetBoolean(elem.Attribute("vertical"));
            IsClosed = SimXmlReader.GetBoolean(elem.Attribute("is-closed"));
        }
    }
}
