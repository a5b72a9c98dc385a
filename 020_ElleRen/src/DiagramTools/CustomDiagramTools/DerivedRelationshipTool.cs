/*
 * Wraps an existing relation tool so that an ElementDefinition can restyle the relationships it
 * creates. The wrapped tool builds the relation and answers the type and symmetry queries. The
 * definition adds its stereotypes, tagged values and styling, and decides through its diagram
 * definition which pairs of custom elements may be connected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Custom;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.CustomDiagramTools
{
    public class DerivedRelationshipTool : RelationTool
    { 
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
        }

        /// <summary>
        /// Does the real creation work; its Control is reassigned before each use.
        /// </summary>
        private RelationTool originalTool;

        public DerivedRelationshipTool(SimDiagramControl control, ElementDefinition definition, RelationTool originalTool)
            : base(control)
        {
            this.definition = definition;
            this.originalTool = originalTool;
        }

        public override ConcreteRelation CreateRelationship()
        {
            // Points the wrapped tool at this tool's control so the relation is created in the
            // current project.
            originalTool.Control = this.Control;
            ConcreteRelation result = originalTool.CreateRelationship();
            ModelElement r = result.ModelElement;

            // Appends to stereotypes the wrapped tool may already have set, while style and style
            // class overwrite its values.
            r.Stereotypes.AddRange(definition.Stereotypes);
            r.SetTaggedValues((IList<TaggedValue>)TaggedValue.CopyTaggedValues(this.definition.TaggedValues));
            r.Style = definition.Style;
            r.StyleClass = definition.StyleClass;
            
            return result;
        }

        /// <summary>
        /// Custom elements can connect only when the diagram definition lists a connection between
        /// the two endpoint definitions using this relation's definition. For example, if the
        /// definition allows A to B but not B to A, then dragging from a B to an A returns false.
        /// </summary>
        protected override bool CanBeItemsInRelation(ElleRen.Core.Projecting.ModelElement fromElement, ElleRen.Core.Projecting.ModelElement toElement)
        {
            if (fromElement is ICustomElement && toElement is ICustomElement)
            {
                ICustomElement fromEntity = (ICustomElement)fromElement;
                ICustomElement toEntity = (ICustomElement)toElement;

                return definition.DiagramDefinition.HasConnection(fromEntity.Definition, toEntity.Definition, this.Definition);
            }
            
            // If either end is not a custom element, the pair is allowed without any check.
            return true;
        }

        public override Type GetConcreteElementType()
        {
            return originalTool.GetConcreteElementType();
        }

        public override Type GetElementType()
        {
            return originalTool.GetElementType();
        }

        /// <summary>
        /// Symmetry follows the wrapped tool, so a derived relation keeps the directionality of its
        /// base.
        /// </summary>
        public override bool IsSymmetric()
        {
            return originalTool.IsSymmetric();
        }
    }
}
