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
    /// Tool for creating SysML2 AnnotationLinks
    /// </summary>
    public class AnnotationLinkTool : RelationTool
	{
		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="canvas">The canvas</param>
		/// <param name="definition">The tool definition</param>
		/// <param name="parameters">The tool parameters</param>
		public AnnotationLinkTool( CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters ) 
			: base(canvas, definition, parameters )
		{
		}

        /// <summary>
        /// Create the new relationship
        /// </summary>
        /// <returns>The newly created relationship</returns>
        public override ConcreteRelation CreateRelationship()
        {
            // Links start with an empty name; only nodes receive a project default name.
            SysMLAnnotationLink link = new SysMLAnnotationLink(Canvas.Project, ""); 
            // The stereotype is applied before the diagram element is created, so the element is
            // built from an already stereotyped link.
            AddStereotypeTo(link);
            // The cast assumes CreateDiagramElement yields a ConcreteSysMLAnnotationLink for this
            // link, and it throws InvalidCastException if it does not.
            return (ConcreteSysMLAnnotationLink)link.CreateDiagramElement();
        }

		/// <summary>
		/// Returns the type of concrete element that is created by this tool.
		/// </summary>
		/// <returns>The concrete element type</returns>
		public override Type GetConcreteElementType()
		{
			// Must match the type that the cast in CreateRelationship expects.
			return typeof(ConcreteSysMLAnnotationLink);
		}

		/// <summary>
		/// Returns the type of element that is created by this tool.
		/// </summary>
		/// <returns>The element type</returns>
		public override Type GetElementType()
		{
			// This is the model type that CreateRelationship instantiates.
			return typeof(SysMLAnnotationLink);
		}

        /// <summary>
        /// Returns if the element is symmetric
        /// </summary>
        /// <returns>Whether the element is symmetric</returns>
        public override bool IsSymmetric()
        {
            // Returns true, so the annotation link is reported as having no direction between its
            // ends.
            return true;
        }
    }
}
