using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Tool for creating SysML2 BindingConnectionAsUsages
    /// </summary>
    public class BindingConnectionTool : RelationTool
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="canvas">Canvas</param>
        /// <param name="definition">Tool Definition</param>
        /// <param name="parameters">Tool creation parameters</param>
        public BindingConnectionTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Create the new relationship
        /// </summary>
        /// <returns>The newly created relationship</returns>
        public override ConcreteRelation CreateRelationship()
        {
            // The connector starts with an empty name, as with the other relationship tools.
            SysMLBindingConnectorAsUsage bindingConnectorAsUsage = new SysMLBindingConnectorAsUsage(Canvas.Project, "");
            // The stereotype is added to the model element before the diagram element is created
            // from it.
            AddStereotypeTo(bindingConnectorAsUsage);
            // The cast expects CreateDiagramElement to yield a ConcreteSysMLBindingConnector and
            // throws InvalidCastException otherwise.
            return (ConcreteSysMLBindingConnector)bindingConnectorAsUsage.CreateDiagramElement();
        }

        /// <summary>
        /// Returns the type of concrete element that is created by this tool.
        /// </summary>
        /// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the type that the cast in CreateRelationship expects.
			return typeof(ConcreteSysMLBindingConnector);
		}

        /// <summary>
        /// Returns the type of element that is created by this tool.
        /// </summary>
        /// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the model type that CreateRelationship instantiates.
			return typeof(SysMLBindingConnectorAsUsage);
		}
        /// <summary>
        /// Returns if the element is symmetric
        /// </summary>
        /// <returns>Whether the element is symmetric</returns>
        public override bool IsSymmetric()
        {
            // Returns true, so the binding is reported as having no direction between its ends.
            return true;
        }
    }
}
