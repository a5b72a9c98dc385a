/*
 * Palette tool for a plain custom box. It works the same way as the other definition-driven tools:
 * the ElementDefinition given at construction sets size, stereotypes, tagged values and styling.
 * Each call to CreateNewEntity makes a fresh CustomBox and returns its concrete entity.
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
    public class BoxTool : EntityTool
    {
        /// <summary>
        /// Held for the tool's lifetime, so one tool instance always yields boxes of this one
        /// definition.
        /// </summary>
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public BoxTool(SimDiagramControl control, ElementDefinition definition)
            : base(control)
        {
            this.definition = definition;
        }

        public override SizeF GetDefaultSize()
        {
            return this.definition.DefaultSize;
        }

        public override ConcreteEntity CreateNewEntity()
        {
            // The name comes from the project's default naming for CustomBox, so each box gets a
            // project-level default name.
            CustomBox ccb = new CustomBox(Control.Project, Control.Project.GetDefaultName(typeof(CustomBox)));
            ccb.Definition = this.definition;
            ccb.Stereotypes.AddRange(definition.Stereotypes);
            // Tagged values are passed through CopyTaggedValues, not handed over as the
            // definition's own list.
            ccb.SetTaggedValues(TaggedValue.CopyTaggedValues(definition.TaggedValues));
            ccb.Style = definition.Style;
            ccb.StyleClass = definition.StyleClass;

            // The origin-anchored rectangle takes its size from DefaultSize, which matches what
            // GetDefaultSize reports.
            return (ConcreteEntity)ccb.GetConcreteItem(new RectangleF(new PointF(0, 0), definition.DefaultSize));
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomBox);
        }

        public override Type GetElementType()
        {
            return typeof(CustomBox);
        }
    }
}
