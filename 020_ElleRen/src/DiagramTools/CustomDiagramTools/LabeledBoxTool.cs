/*
 * Palette tool for a custom labeled box. The ElementDefinition passed in sets its default size,
 * stereotypes, tagged values and styling. CreateNewEntity makes a new CustomLabeledBox and returns
 * the concrete entity that represents it on the diagram.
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
    public class LabeledBoxTool : EntityTool
    {
        /// <summary>
        /// Fixed for the life of the tool, so every labeled box it places reflects this one
        /// definition.
        /// </summary>
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public LabeledBoxTool(SimDiagramControl control, ElementDefinition definition)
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
            CustomLabeledBox ccb = new CustomLabeledBox(Control.Project, Control.Project.GetDefaultName(typeof(CustomLabeledBox)));
            // Linking the definition before the copied settings lets the element refer back to its
            // kind.
            ccb.Definition = this.definition;
            ccb.Stereotypes.AddRange(definition.Stereotypes);
            // Tagged values are run through CopyTaggedValues rather than taken as the definition's
            // own list.
            ccb.SetTaggedValues(TaggedValue.CopyTaggedValues(definition.TaggedValues));
            ccb.Style = definition.Style;
            ccb.StyleClass = definition.StyleClass;

            // Sized from DefaultSize at the origin; for example, a 200x60 default gives
            // RectangleF(0, 0, 200, 60).
            return (ConcreteEntity)ccb.GetConcreteItem(new RectangleF(new PointF(0, 0), definition.DefaultSize));
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomLabeledBox);
        }

        public override Type GetElementType()
        {
            return typeof(CustomLabeledBox);
        }
    }
}
