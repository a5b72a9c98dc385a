/*
 * Draws SysML connectors between SysML properties on the canvas, treating both ends alike since
 * IsSymmetric is true. CreateRelationship makes an unnamed SysMLConnector, adds the tool's
 * stereotype if one is set, and turns it into a concrete relation through CreateDiagramElement.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML;

namespace ElleRen.Core.Diagramming.Tools.SysML
{
    public class ConnectorTool : RelationTool
    {
        public override bool IsSymmetric()
        {
            return true;
        }

        public ConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        	// Turns off temporary tools for this connector tool.
        	this.AllowTemporaryTools = false;
        }

        public override ConcreteRelation CreateRelationship()
        {
            SysMLConnector connector = new SysMLConnector(Canvas.Project, "");
            if (Stereotype != null)
            {
                connector.AddStereotype(this.Stereotype);
            }
            // Uses empty bounds; the cast throws InvalidCastException if the element is not a
            // ConcreteRelation.
            return (ConcreteRelation)connector.CreateDiagramElement(RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            // Only SysMLProperty items, or subclasses, can be ends; null gives false.
            return item is SysMLProperty;
        }
        
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLConnector);
        }
        
        public override Type GetElementType()
        {
            return typeof(SysMLConnector);
        }
    }
}
