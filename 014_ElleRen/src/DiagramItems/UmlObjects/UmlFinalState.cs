using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Has no details of its own to save or load.
    /// </summary>
    [Serializable]
    public class UmlFinalState: UmlEntity
    {
        public override string TypeName { get { return "final-state"; } }

        protected UmlFinalState() { }

        public UmlFinalState(Project project, string name) : base(project, name) { }

        public UmlFinalState(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Always drawn at a fixed 25 by 25, keeping only the position.
        /// </summary>
        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            return new RectangleF(bounds.X, bounds.Y, 25, 25);
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlFinalState(this, bounds);
        }

        #region load/store

        public override void SaveDetail(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        #endregion
    }
}
