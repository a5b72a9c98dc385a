/*
 * Wraps an existing entity tool so that an ElementDefinition can restyle what that tool builds.
 * Creation, element type and concrete type are all delegated to the wrapped tool. The definition's
 * stereotypes, tagged values, style, style class and default size are then layered on the result.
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
    public class DerivedEntityTool : EntityTool
    {
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
        }

        /// <summary>
        /// Supplies the underlying entity kind, and its Control is overwritten on every
        /// CreateNewEntity call.
        /// </summary>
        private EntityTool originalTool;

        public DerivedEntityTool(SimDiagramControl control, ElementDefinition definition, EntityTool originalTool)
            : base(control)
        {
            this.definition = definition;
            this.originalTool = originalTool;
        }

        public override SizeF GetDefaultSize()
        {
            return this.definition.DefaultSize;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The wrapped tool builds against its own Control, so it is pointed at this tool's
            // control first; the entity then belongs to this tool's project.
            originalTool.Control = this.Control;
            ConcreteEntity result = originalTool.CreateNewEntity();
            ModelElement e = result.ModelElement;

            // Stereotypes are appended to any the wrapped tool already set. Style, style class and
            // size replace its values.
            e.Stereotypes.AddRange(definition.Stereotypes);
            e.SetTaggedValues((IList<TaggedValue>)TaggedValue.CopyTaggedValues(definition.TaggedValues));
            e.Style = definition.Style;
            e.StyleClass = definition.StyleClass;
            // Size is set after creation so that the definition's default overrides the size the
            // wrapped tool gave.
            result.Size = definition.DefaultSize;
            return result;
        }

        public override Type GetConcreteElementType()
        {
            return originalTool.GetConcreteElementType();
        }

        public override Type GetElementType()
        {
            return originalTool.GetElementType();
        }
    }
}
