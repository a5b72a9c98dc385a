/*
 * Model side of the ArchiMate instantiation relationship: TypeName supplies the
 * "arch-instantiation" tag, CreateTypedDiagramElement builds a ConcreteArchInstantiation from the
 * relation alone and ignores the requested bounds, HasStereotypes switches stereotype support on,
 * and SaveDetail writes no extra detail of its own.
 */
using System;
using System.Drawing;
using System.Xml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    /// <summary>
    /// Instantiation relationship between ArchiMate elements, drawn by ConcreteArchInstantiation.
    /// </summary>
    [Serializable]
    public class ArchInstantiation : AbstractRelation<ConcreteArchInstantiation>
    {
        public override string TypeName { get { return "arch-instantiation"; } }

        protected ArchInstantiation() { }
        public ArchInstantiation(Project project, string name) : base(project, name) { }
        public ArchInstantiation(Project project, string name, string id) : base(project, name, id) { }
        public override ConcreteArchInstantiation CreateTypedDiagramElement(RectangleF bounds) => new ConcreteArchInstantiation(this);

        public override bool HasStereotypes => true;

        public override void SaveDetail(XmlTextWriter xw) { }
    }
}
