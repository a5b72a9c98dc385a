/*
 * Each time the tool places a new activation bar, it builds a UmlActivationBar model element named
 * by the project for the tool's stereotype, wraps it in a ConcreteUmlActivationBar and gives it
 * its default size. The stereotype is added to the bar only when one is set.
 */
using System;

using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
    public class ActivationBarTool
        : EntityTool<ConcreteUmlActivationBar>
    {
        public ActivationBarTool(CanvasProcessor canvas)
            : base(canvas)
        { }
        /// <summary>
        /// The stereotype goes into both the default name and the bar's stereotype list.
        /// </summary>
        public ActivationBarTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            this.stereotype = stereotype;
        }

        #region ITool Members
        public override ConcreteUmlActivationBar CreateNewEntity()
        {
			ConcreteUmlActivationBar newActivationBar = new ConcreteUmlActivationBar(new UmlActivationBar(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcreteUmlActivationBar), this.stereotype)));
			newActivationBar.SetDefaultSize();

			// When there is no stereotype, the bar is left without one; null and empty are treated
			// alike.
			if (!string.IsNullOrEmpty(this.stereotype))
				newActivationBar.AddStereotype(this.Stereotype);

			return newActivationBar;
        }

        public override Type GetElementType()
        {
            return typeof(UmlActivationBar);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlActivationBar);
        }
        #endregion
    }
}
