using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Hitting;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// This class is the concrete implementation of the abstract class UmlElementImport
    /// </summary>
    [Serializable]
    public class ConcreteUmlElementImport : ConcreteRelation<UmlElementImport>
    {
        /// <summary>
        /// The default constructor. For use by Serializers. 
        /// Do not use to create this class in code.
        /// </summary>
        protected ConcreteUmlElementImport()
            : base()
        {
        }

        /// <summary>
        /// Used by Drag and Drop and the Toolbox to create this item in the diagram.
        /// </summary>
        /// <param name="item">The UML Element Import defined in the project file</param>
        public ConcreteUmlElementImport(UmlElementImport item)
            : base(item)
        {
        }

		/// <summary>
		/// Empty text, so no label is shown on the line.
		/// </summary>
		public override string GetRelationText()
		{
			return "";
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			var style = param.GetStyle(Style);

			DrawSelection(drawer, param);
			
			using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
			{
				pen.DashStyle = DashStyle.Custom;
				// Dashes 5 long with gaps 4 long, both in units of the pen width, for the dashed
				// import line.
				pen.DashPattern = new float[] { 5, 4 };
				DrawRelationLine(drawer, param, pen);
			}
			
			GarreTix.Common.Geometry.Line line = GetEndLine();

			// Arrowhead arms: 20 times CapSize back along the end line, turned 18 degrees each
			// way, joined through EndPoint as an open V.
			PointF loc1 = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * style.CapSize), -18d);
			PointF loc2 = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * style.CapSize), 18d);

			drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF> { loc1, EndPoint, loc2 });

			DrawRelationshipTexts(drawer, param, "", true);
		}

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
