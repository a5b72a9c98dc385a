/*
 * A connector relation in event-tree diagrams. It is drawn only as a selection outline plus a
 * line, with no labels, name field or relation text. Its start may only be a ConcreteOption, and
 * its end a ConcreteOption or ConcreteOutcomeOption. The attachment points on both items are fixed
 * perimeter fractions chosen from the horizontal direction of the line. No extra details are read
 * from XML.
 */
using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Commands.Layout;
using System.Drawing.Drawing2D;
using ElleRen.Core.Exceptions;
using ElleRen.Core.DiagramItems.Concrete;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
    [Serializable()]
    public class ConcreteConnector : ConcreteRelation
    {
        protected ConcreteConnector() : base()
        {
        }

        public ConcreteConnector(Connector item) : base(item)
        {
        }

        public override void InitializeLabels()
        {
            // No labels will be shown
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
        }

        public override DiagramNavigableField GetNameField()
        {
            return null;
        }

        /// <summary>
        /// Ignores the incoming value. The start uses 0.375 when the end lies to the right and
        /// 0.875 when it lies to the left. When both X values are equal, the items' X positions
        /// decide the same way. If either item is missing, 0.875 is used. Example: StartPoint.X =
        /// 10 and EndPoint.X = 80 give 0.375 here and 0.875 at the end.
        /// </summary>
        protected override double AdjustStartPerimeterPosition(double value)
        {
            if (StartPoint.X < EndPoint.X)
            {
                return 0.375;
            }
            else if (StartPoint.X > EndPoint.X)
            {
                return 0.875;
            }
            else if (FromItem != null && ToItem != null)
            {

                if (FromItem.Location.X < ToItem.Location.X)
                {
                    return 0.375;
                }
                else
                {
                    return 0.875;
                }
            }
            return 0.875;
        }

        protected override double AdjustEndPerimeterPosition(double value)
        {
            // Mirror of AdjustStartPerimeterPosition. Each case returns the other fraction, so the
            // two ends never share one.
            if (StartPoint.X < EndPoint.X)
            {
                return 0.875;
            }
            else if (StartPoint.X > EndPoint.X)
            {
                return 0.375;
            }
            else if (FromItem != null && ToItem != null)
            {

                if (FromItem.Location.X < ToItem.Location.X)
                {
                    return 0.875;
                }
                else
                {
                    return 0.375;
                }
            }
            return 0.375;
        }

        public override string GetRelationText()
        {
            return "";
        }

        public override bool CanBeSetFromItem(IConcreteDiagramElement element)
        {
            // Only options can start a connector, and the connector can never attach to itself.
            return element is ConcreteOption && element != this;
        }

        public override bool CanBeSetToItem(IConcreteDiagramElement element)
        {
            // The end may also be an outcome option.
            return (element is ConcreteOption || element is ConcreteOutcomeOption) && element != this;
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // With this class's GetNameField the method returns null even for a hit inside
            // NameBounds.
            if (NameBounds.Contains(location))
            {
                DiagramNavigableField field = GetNameField();
                if (field is not null) return field;
            }
            return null;
        }
    }
}
