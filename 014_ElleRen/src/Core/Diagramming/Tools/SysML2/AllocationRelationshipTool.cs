using System;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Tool for creating SysML2 AllocationUsage Relationships
    /// </summary>
    public class AllocationRelationshipTool : RelationTool
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">The canvas</param>
		/// <param name="definition">The tool definition</param>
		/// <param name="parameters">The tool parameters</param>
		public AllocationRelationshipTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) 
			: base(canvas, definition, parameters )
		{
		}

        /// <summary>
        /// Create the new relationship
        /// </summary>
        /// <returns>The newly created relationship</returns>
        public override ConcreteRelation CreateRelationship()
        {
            // Relationship elements start with an empty name rather than a project default name,
            // unlike the node tools.
            SysMLAllocationUsage usage = new SysMLAllocationUsage(Canvas.Project, "");
            // The stereotype is added to the model element before the concrete relationship wraps
            // it.
            AddStereotypeTo(usage);
			// The concrete relationship is constructed directly around the usage instead of going
			// through CreateDiagramElement.
			return new ConcreteSysMLAllocationRelationship(usage);
        }

		/// <summary>
		/// Returns if the relationship is symmetric
		/// </summary>
		/// <returns>Returns false</returns>
		public override bool IsSymmetric()
		{
			// Returns false, so the link is treated as directed from source to target.
			return false;
		}

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the type constructed in CreateRelationship.
			return typeof(ConcreteSysMLAllocationRelationship);
		}
		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// The same usage type is also placed as a node by AllocationTool; this tool reports it
			// for the link form.
			return typeof(SysMLAllocationUsage);
		}
	}
}
