/*
 * Wraps a provided-interface connector as a drawable relation with no name and no relation text.
 * GetFirmlyConnectedElementsTo reports the interface at the far end as firmly attached only while
 * that interface has no required interfaces connected. GetSubstitute turns dragging an end point
 * into a move-area grip on the To item.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlProvidedInterfaceConnector : ConcreteRelation
    {
        
        /// <summary>
        /// Name display is forced off whatever the relation's own setting.
        /// </summary>
        public override bool? OverridenShowName => false;
        protected ConcreteUmlProvidedInterfaceConnector()
        {
        }

        public ConcreteUmlProvidedInterfaceConnector(UmlProvidedInterfaceConnector item) : base((UmlProvidedInterfaceConnector)item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            DrawRelationshipTexts(drawer, param, "", true);
        }
        public override string GetRelationText()
        {
            return "";
        }
        /// <summary>
        /// No connector-specific details are read from XML, so both arguments are ignored.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        public override List<FirmlyConnectedElementInfo> GetFirmlyConnectedElementsTo(IConcreteDiagramElement targetElement)
        {
            IConcreteDiagramElement oppositeEndPoint;
            // If targetElement matches neither end, it falls to the else branch and FromItem
            // counts as the opposite end.
            if (FromItem == targetElement) oppositeEndPoint = ToItem; else oppositeEndPoint = FromItem;
            if(oppositeEndPoint is ConcreteUmlInterface)
            {
                ConcreteUmlInterface conInter = (ConcreteUmlInterface)oppositeEndPoint;
                // A null list and an empty list both mean nothing is required, so the interface
                // stays firmly connected.
                if (conInter.ConnectedRequiredInterfaces == null || conInter.ConnectedRequiredInterfaces.Count == 0)
                {
                    return new List<FirmlyConnectedElementInfo>() { new FirmlyConnectedElementInfo(conInter) };
                }
                else return new List<FirmlyConnectedElementInfo>();
            } 
            else return new List<FirmlyConnectedElementInfo>();
        }
        public override IConcreteDiagramElement GetSubstitute(ItemGrip itemGrip, out ItemGrip substitutedGrip)
        {
            // Other grip types go to the base class unchanged.
            if (itemGrip.Type == GripType.EndPointMove)
            {
                substitutedGrip = ItemGrip.MoveArea;
                return ToItem;
            }
            else return base.GetSubstitute(itemGrip, out substitutedGrip);
        }
    }
}
