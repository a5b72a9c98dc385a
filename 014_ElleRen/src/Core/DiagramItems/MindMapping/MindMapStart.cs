/*
 * A mind-map start element that stores no data beyond its base element. Its saving and loading
 * detail methods do nothing. ConcreteMindMapStart is its only concrete diagram type, and
 * CreateDiagramElement builds one for the given bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.MindMapping
{
    [Serializable]
    public class MindMapStart : ModelElement
    {
        public override string TypeName
        {
            get
            {
                return "mind-map-start";
            }
        }

        #region Public Constructors

        protected MindMapStart() : base() { }

        public MindMapStart(Project project, string name)
            : base(project, name) { }

        public MindMapStart(Project project, string name, string id)
            : base(project, name, id) { }

        #endregion Public Constructors

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return new ConcreteMindMapStart(this, bounds);
        }

        /// <summary>
        /// Nothing beyond the base element's data is written, so the matching reader method below
        /// reads nothing back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override List<Type> GetConcreteDiagramElementTypes()
        {
            return new List<Type>() { typeof(ConcreteMindMapStart) };
        }
    }
}
