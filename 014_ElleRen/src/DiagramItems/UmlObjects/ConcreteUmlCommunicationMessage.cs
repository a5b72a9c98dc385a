/*
 * Draws a communication-diagram message as a polyline with a label listing its sequence
 * expressions. Draw strokes the line through AllPoints, after first drawing any selection and
 * hover strokes. It then builds the label text in DrawTransitionText and hands it to
 * DrawRelationshipTexts.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlCommunicationMessage : ConcreteRelation<UmlCommunicationMessage>
    {
        protected ConcreteUmlCommunicationMessage()
        {
        }

        public ConcreteUmlCommunicationMessage(UmlCommunicationMessage item)
            : base(item)
        {
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (param.IsSelected)
            {
                drawer.DrawLines(drawer.SelectionPen, AllPoints);
            }
            if (param.IsHover)
            {
                drawer.DrawLines(drawer.HoverPen, AllPoints);
            }

            drawer.DrawLines(Style.BorderPen, AllPoints);

            DrawTransitionText(drawer, param);
        }

        private void DrawTransitionText(DiagramDrawer drawer, DrawingParameters param)
        {
            // ModelElement is already typed as UmlCommunicationMessage through the generic base,
            // so no cast is needed.
            UmlCommunicationMessage item = ModelElement;
            StringBuilder testBuilder = new StringBuilder();

            // Each expression becomes one line, with the arrow on the side of its direction: a
            // forward expression 1 open and a reverse expression 2 close give 1 open ► and ◄ 2
            // close. AppendLine ends every line, including the last, and with no expressions the
            // text is empty.
            foreach (UmlSequenceExpression expression in item.SequenceExpressions)
            {
                if (expression.IsReverseDirection)
                {
                    testBuilder.Append("◄ ");
                }
                testBuilder.Append(expression.SequenceNumber);
                testBuilder.Append(" ");
                testBuilder.Append(expression.Message);
                if (!expression.IsReverseDirection)
                {
                    testBuilder.Append(" ►");
                }
                testBuilder.AppendLine();
            }

            string transitionText = testBuilder.ToString();

            DrawRelationshipTexts(drawer, param, transitionText);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
