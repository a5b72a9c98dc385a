/*
 * Represents the dashed link between a note and the element it annotates. The note is stored as
 * the relation's From end and the annotated element as its To end. It is drawn as a black dashed
 * line whose width comes from the style border. A small dot marks a loose end, and the line
 * carries no label. Loading a concrete-only connector builds a new model connector for the given
 * project and id.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using System.Drawing;
using ElleRen.Core.DiagramRendering;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable()]
    public class ConcreteUmlCommentConnector : ConcreteRelation
    {
        /// <summary>
        /// These two properties only rename the base relation ends: CommentItem is FromItem and
        /// CommentedItem is ToItem.
        /// </summary>
        public IConcreteDiagramElement CommentItem { get { return FromItem; } set { FromItem = value; } }
        public IConcreteDiagramElement CommentedItem { get { return ToItem; } set { ToItem = value; } }

        #region Construction

        protected ConcreteUmlCommentConnector()
            : base()
        {
        }

        public ConcreteUmlCommentConnector(UmlCommentConnector item)
            : base(item)
        {
        }

        public ConcreteUmlCommentConnector(ElleRen.Core.Projecting.Project project, string uid) 
            : base(new UmlCommentConnector(project, uid))
        {
        }

        #endregion

        #region Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            // The `using` block disposes the dashed pen once the line is drawn.
            using (Pen dashedBlackLinePen = new Pen(Color.Black))
            {
                dashedBlackLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // The pattern is 3 on and 3 off, scaled by the pen width, which is set from the
                // style's border width on the next line.
                dashedBlackLinePen.DashPattern = new float[] { 3, 3 };
                dashedBlackLinePen.Width = Style.Border.BorderWidth;

                DrawRelationLine(drawer, param, dashedBlackLinePen);

                // A 6 x 6 dot is centred on the unconnected end. Because of the else-if, when both
                // ends are loose only the start point gets the dot.
                if (FromItem == null)
                {
                    // Comment end not connected.
                    drawer.FillEllipse(new SolidBrush(Color.Black), new RectangleF(StartPoint.X - 3, StartPoint.Y - 3, 6, 6));
                }
                else if (ToItem == null)
                {
                    // Commented item end not connected.
                    drawer.FillEllipse(new SolidBrush(Color.Black), new RectangleF(EndPoint.X - 3, EndPoint.Y - 3, 6, 6));
                }
            }
        }

        #endregion

        #region Presentation

        public override string GetRelationText()
        {
            // An empty string means no text is shown along the line.
            return "";
        }

        #endregion

        #region Save & Load

        public static ConcreteUmlCommentConnector LoadConcreteOnlyItem(XElement elem, Project project, string id)
        {
            // A fresh UmlCommentConnector is created with the project and id and wrapped in the
            // concrete item.
            var newItem = new ConcreteUmlCommentConnector(project, id);
            return newItem;
        }

        protected override void LoadItemDetails(SimXmlReader reader, XElement xElem)
        {
            // No connector-specific data is read here; all loading is left to the base relation.
            base.LoadItemDetails(reader, xElem);
        }

        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
        }

        #endregion
    }
}
