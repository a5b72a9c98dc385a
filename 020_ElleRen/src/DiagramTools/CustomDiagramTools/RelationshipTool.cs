/*
 * Relation tool for custom relationships defined by an ElementDefinition. It builds a
 * CustomRelationship carrying the definition's stereotypes, tagged values and styling. It also
 * limits which custom elements may be linked to the connections the diagram definition declares
 * for this relationship.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Custom;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.CustomDiagramTools
{
    public class RelationshipTool : RelationTool
    {
        /// <summary>
        /// The relationship kind this tool creates; the same definition is also used as the
        /// connection type in CanBeItemsInRelation.
        /// </summary>
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public RelationshipTool(SimDiagramControl control, ElementDefinition definition)
            : base(control)
        {
            this.definition = definition;
        }

        public override ConcreteRelation CreateRelationship()
        {
            CustomRelationship ccb = new CustomRelationship(Control.Project, Control.Project.GetDefaultName(typeof(CustomRelationship)));
            ccb.Definition = this.definition;
            ccb.Stereotypes.AddRange(definition.Stereotypes);
            // Tagged values are passed through CopyTaggedValues instead of being shared directly
            // with the definition.
            ccb.SetTaggedValues(TaggedValue.CopyTaggedValues(this.definition.TaggedValues));
            ccb.Style = definition.Style;
            ccb.StyleClass = definition.StyleClass;
            // No bounds are known yet, so the item is made with an empty rectangle and then
            // SetDefaultSize gives it its size.
            ConcreteRelation created = (ConcreteRelation)ccb.GetConcreteItem(RectangleF.Empty);
            created.SetDefaultSize();
            return created;
        }

        /// <summary>
        /// Both ends must be custom elements for the check to apply. The check then asks whether
        /// the diagram definition allows this relationship between the two element definitions,
        /// with the order from and then to.
        /// </summary>
        protected override bool CanBeItemsInRelation(ElleRen.Core.Projecting.ModelElement fromElement, ElleRen.Core.Projecting.ModelElement toElement)
        {
            if (fromElement is ICustomElement && toElement is ICustomElement)
            {
                ICustomElement fromEntity = (ICustomElement)fromElement;
                ICustomElement toEntity = (ICustomElement)toElement;

                return definition.DiagramDefinition.HasConnection(fromEntity.Definition, toEntity.Definition, this.Definition);
            }
            
            // A pair that includes any non-custom element is allowed unconditionally.
            return true;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomRelationship);
        }

        public override Type GetElementType()
        {
            return typeof(CustomRelationship);
        }

        /// <summary>
        /// Always returns false, unlike the derived relationship tool, which asks its wrapped tool.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
    }
}
