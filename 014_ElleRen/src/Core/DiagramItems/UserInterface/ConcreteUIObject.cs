using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    /// <summary>
    /// Base of the user-interface mock-up elements (buttons, lists, text boxes ...). Each one draws
    /// its control in DrawUIElement; texts are drawn as captions, which the element's caption type
    /// shows as the text itself or as schematic lines or waves standing for it.
    /// </summary>
    [Serializable]
    public abstract class ConcreteUIObject : ConcreteEntity, IUICaptionElement
    {
        protected ConcreteUIObject()
        {
        }

        public ConcreteUIObject(ModelElement obj) : base(obj)
        {
        }

        public ConcreteUIObject(ModelElement obj, RectangleF bounds) : base(obj, bounds)
        {
        }

        /// <summary>
        /// Whether the GUI simulation lets the element be dragged; kept by its model element.
        /// </summary>
        public bool Draggable => (ModelElement as IUIObject)?.Draggable ?? false;

        /// <summary>
        /// How the element's texts are shown; kept by its model element.
        /// </summary>
        public UICaptionType CaptionType
        {
            get => (ModelElement as IUIObject)?.CaptionType ?? UICaptionType.CustomText;
            set
            {
                if (ModelElement is IUIObject uiObject)
                    uiObject.CaptionType = value;
                InvalidateLayout();
            }
        }

        protected abstract void DrawUIElement(DiagramDrawer drawer, DrawingParameters param);

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawUIElement(drawer, param);
        }

        /// <summary>Greys the control out (a half-transparent grey over the bounds, corners rounded by rounding), as a disabled control is shown.</summary>
        protected void DrawDisabledRectangle(DiagramDrawer drawer, DrawingParameters param, RectangleF bounds, int rounding)
        {
            using (var brush = new SolidBrush(Color.FromArgb(128, Color.Gray)))
            using (var path = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(bounds, rounding))
                drawer.FillPath(brush, path);
        }

        public override void SaveDetails(SimXmlWriter xw)
        {
        }

        public void DrawNameCaption(DiagramDrawer drawer, DrawingParameters param, string name, RectangleF bounds,
            ItemStyle style = null, StringTrimming trimming = StringTrimming.None)
        {
            DrawText(drawer, name, style ?? param.GetStyle(Style), true, bounds, trimming);
        }

        public void DrawCaption(DiagramDrawer drawer, DrawingParameters param, string name, RectangleF bounds,
            ItemStyle style = null, StringTrimming trimming = StringTrimming.None)
        {
            DrawText(drawer, name, style ?? param.GetStyle(Style), false, bounds, trimming);
        }

        private void DrawText(DiagramDrawer drawer, string text, ItemStyle style, bool isName, RectangleF bounds, StringTrimming trimming)
        {
            if (string.IsNullOrEmpty(text))
                return;
            var textStyle = isName ? style.NameStyle : style.TextStyle;
            if (CaptionType == UICaptionType.CustomText)
            {
                using var format = new StringFormat { Alignment = textStyle.HorizontalAlignment, LineAlignment = textStyle.VerticalAlignment, Trimming = trimming };
                drawer.DrawString(text, textStyle, bounds, format);
                return;
            }

            // Schematic captions: one line (or wave) per text line, as long as the measured text,
            // at the text's height and alignment.
            SizeF size = drawer.Graphics.MeasureString(text, textStyle.Font, (int)Math.Max(1, bounds.Width));
            float width = Math.Min(size.Width, bounds.Width);
            int lineCount = Math.Max(1, text.Split('\n').Length);
            float lineHeight = size.Height / lineCount;
            float x = textStyle.HorizontalAlignment == StringAlignment.Center ? bounds.X + (bounds.Width - width) / 2
                : textStyle.HorizontalAlignment == StringAlignment.Far ? bounds.Right - width : bounds.X;
            float y = textStyle.VerticalAlignment == StringAlignment.Center ? bounds.Y + (bounds.Height - size.Height) / 2
                : textStyle.VerticalAlignment == StringAlignment.Far ? bounds.Bottom - size.Height : bounds.Y;
            using var pen = new Pen(textStyle.Color, Math.Max(1f, lineHeight / 6f));
            for (int i = 0; i < lineCount; i++)
            {
                float middle = y + lineHeight * i + lineHeight / 2;
                if (CaptionType == UICaptionType.SchematicLines)
                {
                    drawer.Graphics.DrawLine(pen, x, middle, x + width, middle);
                    continue;
                }
                var points = new PointF[Math.Max(2, (int)(width / 3) + 1)];
                for (int p = 0; p < points.Length; p++)
                {
                    float px = x + width * p / (points.Length - 1);
                    points[p] = new PointF(px, middle + (float)Math.Sin((px - x) / 3.0) * lineHeight / 6f);
                }
                drawer.Graphics.DrawLines(pen, points);
            }
        }
    }
}
