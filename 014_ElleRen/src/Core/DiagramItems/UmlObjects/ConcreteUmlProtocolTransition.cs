using GarreTix.Common.Geometry;
using System;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Core.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using System.Collections.Generic;
using System.Xml.Linq;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML protocol transition drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlProtocolTransition : ConcreteRelation
    {
        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete protocol transition for deserialization.
        /// </summary>
        protected ConcreteUmlProtocolTransition()
        { }

        /// <summary>
        /// Initializes a new instance of the concrete protocol transition class for the specified concept.
        /// </summary>
        /// <param name="item">The underlying protocol transition concept.</param>
        public ConcreteUmlProtocolTransition(UmlProtocolTransition item)
            : base(item)
        {
        }

        #endregion

        #region ConcreteDiagramElement implementation

        /// <summary>
        /// Draws the main part of the entity.
        /// </summary>
        /// <param name="drawer">The drawing interface of the diagram.</param>
        /// <param name="param">
        /// The additional drawing parameters including the state of the entity.
        /// </param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);

            Line line = GetEndLine();
            // The two points lie 20 times CapSize back along the end segment, turned by plus and
            // minus 25, and form an open arrowhead.
            PointF pointA = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * Style.CapSize), -25);
            PointF pointB = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * Style.CapSize), 25);
            // The arrowhead is drawn as an open polyline through the end point and not filled.
            drawer.DrawLines(Style.Border.BorderPen, new List<PointF>() { pointA, EndPoint, pointB });

            string text = GetTransitionText();

            DrawRelationshipTexts(drawer, param, text);
        }

        public override string GetRelationText()
        {
            return GetTransitionText();
        }

        private string GetTransitionText()
        {
            // The cast throws when the model element is not a protocol transition.
            UmlProtocolTransition transition = (UmlProtocolTransition)ModelElement;

            string text = "";

            // Example: precondition "a", operation "op", postcondition "b" give "[a] op/[b] ".
            if (!string.IsNullOrEmpty(transition.PreCondition))
                text += "[" + transition.PreCondition + "] ";

            string operation = transition.Operation?.Name ?? transition.OperationName;
            if (!string.IsNullOrEmpty(operation))
                text += operation;

            // The slash is only added when a precondition or operation came before it; a
            // postcondition alone gets no slash.
            if (!string.IsNullOrEmpty(text))
                text += "/";

            if (!string.IsNullOrEmpty(transition.PostCondition))
                text += "[" + transition.PostCondition + "] ";

            return text;
        }

        /// <summary>
        /// Sets the item details from the XML element.
        /// </summary>
        /// <param name="reader">The XML content reader.</param>
        /// <param name="elem">The XML element to read the data from.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }

        #endregion

    }
}
