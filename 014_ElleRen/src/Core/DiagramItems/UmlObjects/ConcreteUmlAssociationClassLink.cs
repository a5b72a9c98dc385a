/*
 * Draws the link between an association and its association class as a dashed relation line with
 * no label. The selection is drawn first, and the dash pen is disposed once the line is drawn.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlAssociationClassLink : ConcreteRelation
    {
        #region Constructors
        protected ConcreteUmlAssociationClassLink() { }

        public ConcreteUmlAssociationClassLink(UmlAssociationClassLink item) : base(item) { }
        #endregion

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            using (var pen = new System.Drawing.Pen(Style.Border.BorderColor, Style.Border.BorderWidth))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // The pattern is 5 on and 4 off, measured in units of the pen width.
                pen.DashPattern = new float[] { 5.0f, 4.0f };
                DrawRelationLine(drawer, param, pen);
            }
            // An empty string is passed so that no middle text is shown.
            DrawRelationshipTexts(drawer, param, "");
        }

        public override string GetRelationText()
        {
            // The relation text is empty, so this link never carries a label.
            return "";
        }

        #endregion

        #region XML related

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
