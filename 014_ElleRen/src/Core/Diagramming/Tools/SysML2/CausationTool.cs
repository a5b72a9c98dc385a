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
    /// Tool for creating SysML2 Causation Relationships
    /// </summary>
    public class CausationTool : RelationTool
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">The canvas</param>
		/// <param name="definition">The tool definition</param>
		/// <param name="parameters">The tool parameters</param>
		public CausationTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) 
			: base(canvas, definition, parameters )
		{
		}

        /// <summary>
        /// Create the new relationship
        /// </summary>
        /// <returns>The newly created relationship</returns>
        public override ConcreteRelation CreateRelationship()
        {
            // The causation starts with an empty name, as with the other relationship tools.
            SysMLCausation causation = new SysMLCausation(Canvas.Project, "");
            // The stereotype is applied before the diagram element is created.
            AddStereotypeTo(causation);
			// The cast expects CreateDiagramElement to yield a ConcreteSysMLCausation and throws
			// InvalidCastException otherwise.
			return (ConcreteSysMLCausation)causation.CreateDiagramElement();
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the type that the cast in CreateRelationship expects.
			return typeof(ConcreteSysMLCausation);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the model type that CreateRelationship instantiates.
			return typeof(SysMLCausation);
		}

		/// <summary>
		/// Returns if the element is symmetric
		/// </summary>
		/// <returns>Whether the element is symmetric</returns>
		public override bool IsSymmetric()
		{
			// Returns false, so causation is directed and its ends are not interchangeable.
			return false;
		}
	}
}
