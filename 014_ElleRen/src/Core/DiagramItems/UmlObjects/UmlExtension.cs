using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.EditorTools.EditorPads;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Relation element with no details of its own. Its saved XML holds only the base data.
    /// </summary>
    [Serializable]
    public class UmlExtension : AbstractRelation<ConcreteUmlExtension>
    {
        #region Properties

        public override string TypeName
        {
            get { return "extension"; }
        }
        #endregion

        #region Constructors

        protected UmlExtension() { }

        public UmlExtension(Project project, string name) : base(project, name) { }

        public UmlExtension(Project project, string name, string id) : base(project, name, id) { }

        #endregion

        #region Methods

        /// <summary>
        /// The shape is built from the relation alone; the bounds argument is not used.
        /// </summary>
        public override ConcreteUmlExtension CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlExtension(this);
        }

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
        }
        #endregion
    }
}
