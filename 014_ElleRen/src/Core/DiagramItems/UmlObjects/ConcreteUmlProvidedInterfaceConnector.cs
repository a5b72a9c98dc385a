using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML provided interface connector drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlProvidedInterfaceConnector : ConcreteRelation
    {
        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete provided interface connector for deserialization.
        /// </summary>
        protected ConcreteUmlProvidedInterfaceConnector()
        { }

        /// <summary>
        /// Initializes a new instance of the concrete provided interface connector class for the specified concept.
        /// </summary>
        /// <param name="item">The underlying provided interface connector concept.</param>
        public ConcreteUmlProvidedInterfaceConnector(UmlProvidedInterfaceConnector item)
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

            // This connector has no relation text of its own.
            DrawRelationshipTexts(drawer, param, "");
        }

        public override string GetRelationText()
        {
            return "";
        }

        /// <summary>
        /// Sets the item details from the XML element.
        /// </summary>
        /// <param name="reader">The XML content reader.</param>
        /// <param name="elem">The XML element to read the data from.</param>
        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }

        #endregion

        #region Other functions

        public override List<FirmlyConnectedElementInfo> GetFirmlyConnectedElementsTo(IConcreteDiagramElement targetElement)
        {
            IConcreteDiagramElement node;
            PointF point;

            // The far end is the one not equal to targetElement; when targetElement is neither
            // end, FromItem and the end point are used.
            if (this.FromItem == targetElement)
            {
                node = this.ToItem;
                point = this.startPoint;
            }
            else
            {
                node = this.FromItem;
                point = this.endPoint;
            }

            // Only a UML interface with no connected required interfaces is reported as firmly
            // attached; otherwise the list is empty.
            if (node is ConcreteUmlInterface)
            {
                var cNode = (ConcreteUmlInterface)node;

                if (cNode.ConnectedRequiredInterfaces == null || cNode.ConnectedRequiredInterfaces.Count == 0)
                {
                    var list = new List<FirmlyConnectedElementInfo>
                    {
                        new FirmlyConnectedElementInfo(cNode, point)
                    };

                    return list;
                }
                else
                    return new List<FirmlyConnectedElementInfo>();
            }
            else
                return new List<FirmlyConnectedElementInfo>();
        }

        public override IConcreteDiagramElement GetSubstitute(ItemGrip itemGrip, out ItemGrip substitutedGrip)
        {
            // Dragging the end point moves the target element as a whole instead of detaching the
            // connector.
            if (itemGrip.Type == GripType.EndPointMove)
            {
                substitutedGrip = ItemGrip.MoveArea;
                return this.ToItem;
            }

            return base.GetSubstitute(itemGrip, out substitutedGrip);
        }

        #endregion
    }
}
