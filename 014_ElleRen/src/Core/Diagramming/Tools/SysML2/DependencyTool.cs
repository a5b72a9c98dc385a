/*
 * Draws dependencies between diagram items. CreateRelationship makes an unnamed SysMLDependency,
 * applies the stereotype, and casts its diagram element to ConcreteSysMLDependency.
 * GetConcreteElementType and GetElementType report those two types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Provides an implementation for creating SysML dependencies.
    /// </summary>
    public class DependencyTool : RelationTool
    {
        public DependencyTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The stereotype must be added to this model element before CreateDiagramElement runs,
            // because the diagram element is built from the already stereotyped model element.
            SysMLDependency element = new(Canvas.Project, "");
            AddStereotypeTo(element);
            // Throws InvalidCastException if the returned element is not a
            // ConcreteSysMLDependency.
            return (ConcreteSysMLDependency)element.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLDependency);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLDependency);
        }

        /// <summary>
        /// Returns false, the same as the other relationship tools here.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
