/*
 * Models a generalization relation with the type name "generalization" and a Visibility value that
 * defaults to Undefined. Its diagram element is built from the model without using the bounds.
 * SaveDetail writes no detail, so Visibility is not written by it.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.AppModelling;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlGeneralization : AbstractRelation<ConcreteUmlGeneralization>
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        #region Properties

        public override string TypeName
        {
            get { return "generalization"; }
        }

        #endregion

        #region Constructors

        protected UmlGeneralization() { }

        public UmlGeneralization(Project project, string name) : base(project, name) { }

        public UmlGeneralization(Project project, string name, string id) : base(project, name, id) { }

        #endregion

        #region Methods

        public override ConcreteUmlGeneralization CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlGeneralization(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        #endregion
    }
}
