/*
 * Line shape element for diagrams, with a start angle and a sweep angle. Each angle setter changes
 * its value only when the element is unlocked and the value differs, and only then raises a
 * property-change event. CreateTypedDiagramElement builds a ConcreteLine for given bounds, tied to
 * this element. Saving and loading go through the base class.
 */
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Drawing
{
    [Serializable]
    public class DrawingLine : DrawingModelElement<ConcreteLine>
    {
        public override string TypeName
        {
            get
            {
                return "drawing-line";
            }
        }

        /// <summary>
        /// Marked Comparable. The setter does nothing when the new value equals the current one or
        /// when IsLocked() is true, so listeners get OnPropertyChanged only for a real change.
        /// </summary>
        [Comparable]
        public float StartAngle
        {
            get
            {
                return startAngle;
            }
            set
            {
                if (startAngle != value && !IsLocked())
                {
                    startAngle = value;
                    OnPropertyChanged(value, "StartAngle");
                }
            }
        }
        /// <summary>
        /// Follows the same rule as StartAngle: with the default of 270, assigning 270 raises no
        /// event.
        /// </summary>
        [Comparable]
        public float SweepAngle
        {
            get
            {
                return sweepAngle;
            }
            set
            {
                if (sweepAngle != value && !IsLocked())
                {
                    sweepAngle = value;
                    OnPropertyChanged(value, "SweepAngle");
                }
            }
        }
        /// <summary>
        /// No constructor sets these fields, so every new line starts at 0 and 270.
        /// </summary>
        private float startAngle = 0f;
        private float sweepAngle = 270f;

        public DrawingLine() : base() { }
        public DrawingLine(Project project, string name)
            : base(project, name)
        {
        }

        public DrawingLine(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteLine CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteLine(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
        }


        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            base.SetDetailsFromXElement(reader, xElem);
        }

        /// <summary>
        /// Returns a fixed key, "Drawing.Line", the same for every instance.
        /// </summary>
        public override string GetIconKey()
        {
            return "Drawing.Line";
        }
    }
}
