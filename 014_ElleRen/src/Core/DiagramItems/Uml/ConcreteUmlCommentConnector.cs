/*
 * Draws and loads a UML comment connector, a relation whose comment and commented element are the
 * base relation's FromItem and ToItem. Drawing paints the selection, then a dashed line in the
 * style's border colour and width, then a filled dot at a detached end. Loading from XML builds a
 * new connector with a fresh underlying item for the given project and id.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlCommentConnector : ConcreteRelation
    {
        /// <summary>
        /// CommentItem and CommentedItem only forward to FromItem and ToItem, so setting either
        /// also changes the base relation.
        /// </summary>
        public IConcreteDiagramElement CommentItem
        {
            get { return this.FromItem; }
            set { this.FromItem = value; }
        }
        public IConcreteDiagramElement CommentedItem
        {
            get { return this.ToItem; }
            set { this.ToItem = value; }
        }
        protected ConcreteUmlCommentConnector()
        { }

        public ConcreteUmlCommentConnector(UmlCommentConnector item)
            : base(item)
        { }
        public ConcreteUmlCommentConnector(Project project, string uid)
            : base(new UmlCommentConnector(project, uid))
        { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);

            using (Pen p = new Pen(style.Border.BorderColor))
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // The base pattern is 3 on and 3 off; FixDashPattern adjusts it for the border
                // width.
                p.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 3, 3 }); 
                p.Width = style.Border.BorderWidth;
                DrawRelationLine(drawer, param, p);

                // This value is used as a radius, since the ellipse box is twice it wide: width 2
                // gives 6, a 12-wide dot centred on the end point.
                float diameter = style.Border.BorderWidth * 3;

                // With both ends detached, only the start gets a dot because of the else-if.
                if (this.FromItem == null)
                {
                    drawer.FillEllipse(new SolidBrush(style.Border.BorderColor),
                        new RectangleF(this.StartPoint.X - diameter, this.StartPoint.Y - diameter,
                        diameter * 2, diameter * 2));
                }
                else if (this.ToItem == null)
                {
                    drawer.FillEllipse(new SolidBrush(style.Border.BorderColor),
                        new RectangleF(this.EndPoint.X - diameter, this.EndPoint.Y - diameter,
                        diameter * 2, diameter * 2));
                }
            }
        }

        /// <summary>
        /// The connector carries no label text.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

        public static ConcreteUmlCommentConnector LoadConcreteOnlyItem(XElement elem, Project project, string id)
        {
            return new ConcreteUmlCommentConnector(project, id);
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
        {
            base.LoadItemDetails(reader, xElem);
        }
        /// <summary>
        /// Nothing is read here, so no connector-specific details come from the element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        { }
    }
}
