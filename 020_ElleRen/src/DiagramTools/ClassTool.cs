using System;

using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
	/// <summary>
	/// Creates classes, optionally with a stereotype and composite-structure support fixed when the
	/// tool is built.
	/// </summary>
	public class ClassTool
		: EntityTool<ConcreteUmlClass>
	{
		#region ITool Members
		private bool allowCompositeStructure;

		public bool AllowCompositeStructure
		{
			get { return allowCompositeStructure; }
			set { allowCompositeStructure = value; }
		}

		public ClassTool(CanvasProcessor canvas)
			: base(canvas)
		{ }

		public ClassTool(CanvasProcessor canvas, string stereotype)
			: base(canvas)
		{
			this.stereotype = stereotype;
		}

		public ClassTool(CanvasProcessor canvas, string stereotype, bool allowCompositeStructure)
			: base(canvas)
		{
			this.stereotype = stereotype;
			this.allowCompositeStructure = allowCompositeStructure;
		}

        public override ConcreteUmlClass CreateNewEntity()
		{
            // The composite-structure flag is set on the model class before its diagram element is
            // created.
            ConcreteUmlClass newClass = new UmlClass(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlClass), stereotype)) { AllowCompositeStructure = allowCompositeStructure }.CreateTypedDiagramElement();

			// The stereotype is used for naming even when empty, but it is added to the class only
			// when it is not empty.
			if (!string.IsNullOrEmpty(this.stereotype))
				newClass.AddStereotype(this.Stereotype);

			return newClass;
		}

		public override Type GetElementType()
		{
			return typeof(UmlClass);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlClass);
		}
		#endregion
	}
}
