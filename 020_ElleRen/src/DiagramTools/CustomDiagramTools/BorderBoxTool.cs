/*
 * Palette tool that places a custom border box described by an ElementDefinition. The definition
 * supplies the default size, stereotypes, tagged values, style and style class. CreateNewEntity
 * builds a new CustomBorderBox model element from it and returns that element's concrete diagram
 * entity.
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
    public class BorderBoxTool : EntityTool
    {
        /// <summary>
        /// Set once in the constructor, so every border box this tool creates takes its settings
        /// from the same definition.
        /// </summary>
        private ElementDefinition definition;
        public ElementDefinition Definition
        {
            get { return definition; }
        }

        public BorderBoxTool(SimDiagramControl control, ElementDefinition definition)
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
            CustomBorderBox ccb = new CustomBorderBox(Control.Project, Control.Project.GetDefaultName(typeof(CustomBorderBox)));
            // The definition is stored on the element before the copied settings, so the box keeps
            // a link back to the kind it was made from.
            ccb.Definition = this.definition;
            ccb.Stereotypes.AddRange(definition.Stereotypes);
            // Tagged values go through TaggedValue.CopyTaggedValues instead of passing the
            // definition's list straight to the element.
            ccb.SetTaggedValues(TaggedValue.CopyTaggedValues(definition.TaggedValues));
            ccb.Style = definition.Style;
            ccb.StyleClass = definition.StyleClass;

            // The concrete item sits at the origin with the definition's size; for example, a
            // 120x80 default gives RectangleF(0, 0, 120, 80).
            return (ConcreteEntity)ccb.GetConcreteItem(new RectangleF(new PointF(0,0), definition.DefaultSize));
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCustomBorderBox);
        }

        public override Type GetElementType()
        {
            return typeof(CustomBorderBox);
        }
    }
}
