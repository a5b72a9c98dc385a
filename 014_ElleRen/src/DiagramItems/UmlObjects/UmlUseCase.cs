/*
 * Model element for a UML use case whose shapes keep a width-to-height ratio of 120 to 75 and
 * which stores no extra details.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using System.Xml;
using ElleRen.Projecting;
using ElleRen.Core;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlUseCase: UmlEntity
    {

        public override string TypeName { get { return "use-case"; } }

        #region constructors

        protected UmlUseCase() { }

        public UmlUseCase(Project project, string name): base(project, name) { }
        
        public UmlUseCase(Project project, string name, string id)
            : base(project, name, id) { }

        #endregion

        public override RectangleF ApplyBoundsConstraints(RectangleF bounds)
        {
            // Height follows width: a width of 120 gives 75, and 200 gives 200 / 120 * 75 = 125
            // after rounding.
            return new RectangleF(bounds.X, bounds.Y, bounds.Width, (float)Math.Round(bounds.Width / 120.0f * 75.0f));
        }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            // The given bounds are passed on unchanged.
            return new ConcreteUmlUseCase(this, bounds);
        }

        #region load/store

        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        {
            
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            
        }

        #endregion
    }
}
