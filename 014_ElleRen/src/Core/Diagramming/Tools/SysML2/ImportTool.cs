/*
 * Provides the relation tool for a SysML import. It creates an unnamed SysMLImport, lets the base
 * class apply the stereotype, and returns the diagram element as a ConcreteSysMLImport. The
 * relation is reported as directional, and the type methods give the model and diagram types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Visitors;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.RelationshipMapping;
using System;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    public class ImportTool : RelationTool
    {
        public ImportTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            :
            base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            SysMLImport import = new SysMLImport(Canvas.Project, "");
            AddStereotypeTo(import);
            // The explicit cast throws InvalidCastException if the created diagram element is not
            // a ConcreteSysMLImport.
            return (ConcreteSysMLImport)import.CreateDiagramElement();
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLImport);
        }

        public override Type GetElementType()
        {
            return typeof(SysMLImport);
        }

        /// <summary>
        /// Returning false marks an import as directed, so its two ends are not interchangeable.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
