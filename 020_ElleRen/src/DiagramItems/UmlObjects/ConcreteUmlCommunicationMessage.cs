/*
 * Draws a UML communication message as a polyline plus a text block listing its sequence
 * expressions. Draw paints the selection and hover highlights when set, then the line itself, then
 * the text. For a straight relation the text is rotated to the line's angle. For a bent relation
 * it sits horizontally, centered just below the middle of the polyline.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;

using ElleRen.Utils;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Visualisation;
using Print = ElleRen.Language.Translator;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Класс представляющий «Сообщение обмена» InteractionMessage (UML).
    /// Используется для рисования сообщений в диаграммах обмена.
    /// </summary>
    [Serializable]
    public class ConcreteUmlCommunicationMessage : ConcreteRelation
    {
        protected ConcreteUmlCommunicationMessage() { }

        public ConcreteUmlCommunicationMessage(UmlCommunicationMessage item) : base(item) { }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Highlights go down before the border pen, so the regular line is painted over them.
            if (param.IsSelected)
            {
                drawer.DrawLines(drawer.SelectionPen, this.LinePoints);
            }
            if (param.IsHover)
            {
                drawer.DrawLines(drawer.HoverPen, this.LinePoints);
            }

            drawer.DrawLines(this.Style.BorderPen, this.LinePoints);
            DrawTransitionText(drawer, param);
        }

        /// <summary>
        /// Рисует текст сообщений
        /// </summary>
        /// <param name="drawer"></param>
        /// <param name="param"></param>
        private void DrawTransitionText(DiagramDrawer drawer, DrawingParameters param)
        {
            var frame = (UmlCommunicationMessage)this.DiagramItem;
            
            // создание многострочного текста
            StringBuilder builder = new StringBuilder();
            // Each expression becomes one text line, with the arrow before the number when
            // reversed and after the message otherwise: number 1 with message "run" gives "1 run
            // ►" forward or "◄ 1 run" reversed.
            foreach (var item in frame.SequenceExpressions)
            {
                if (item.IsReverseDirection) { builder.Append("◄ "); }
                builder.Append(item.SequenceNumber);
                builder.Append(" ");
                builder.Append(item.Message);
                if (!item.IsReverseDirection) { builder.Append(" ►"); }

                builder.AppendLine();
            }
            string text = builder.ToString();
            
            // вывод текста
            if (this.RelationStyle == UmlRelationStyle.Straight)
            {
                // вдоль линии
                Line line = new Line(this.StartPoint, this.EndPoint);
                float rotateAngle = (float)line.GetAngle();
                // One letter's height in the stereotype font is the distance the text is moved off
                // the line; the shift direction flips with the sign of the angle.
                SizeF oneLetter = drawer.Graphics.MeasureString("A", this.Style.StereotypeFont);
                int moveAwayPart = (int)oneLetter.Height;
                if (rotateAngle < 0) { moveAwayPart *= -1; }
                line.Translate(moveAwayPart);

                // The text is centered on the midpoint of the shifted line and rotated by the
                // line's angle.
                drawer.DrawRotatedText(text, Point.Round(line.GetMiddle()),
                        rotateAngle, new StringFormat { Alignment = StringAlignment.Center },
                        this.Style);
            }
            else
            {
                // по центру ломаной линии
                PointF point = DrawingUtils.GetCenterOfPolyline(this.LinePoints);
                int textHeightLineRelation = (int)drawer.Graphics.MeasureString(text, this.Style.TextFont).Height;
                var item = (UmlRelationship)this.DiagramItem;
                // A very wide box, centered horizontally on the polyline's center, keeps ordinary
                // message lines from wrapping; its top edge is the center point, so the text hangs
                // just below it.
                const int textWidthLineRelation = 5000;
                drawer.DrawString(text, this.Style.TextFont, this.Style.TextBrush,
                    new RectangleF(point.X - textWidthLineRelation / 2, point.Y, textWidthLineRelation, textHeightLineRelation),
                    new StringFormat { Alignment = StringAlignment.Center });
            }
        }

        /// <summary>
        /// No message-specific data is read from XML.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement elem) { }
    }
}
