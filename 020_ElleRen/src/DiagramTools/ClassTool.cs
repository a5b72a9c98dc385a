/*
 * Creates a UmlClass whose default name depends on the parameters' stereotype. It sets the
 * composite structure flag and adds the tool's stereotypes. It returns the typed diagram element
 * in a CreationResult.
 */
using System;

using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Canvas;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
	public class ClassTool
		: EntityTool<ConcreteUmlClass>
	{
		#region ITool Members
		/// <summary>
		/// Copied into each new class; the three-argument constructor leaves it false.
		/// </summary>
		private bool allowCompositeStructure;

		public bool AllowCompositeStructure
		{
			get { return allowCompositeStructure; }
			set { allowCompositeStructure = value; }
		}

		/// <summary>
		/// The stereotype, if any, comes with the parameters.
		/// </summary>
		public ClassTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
			: base(canvas, definition, parameters)
		{ }

		public ClassTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters, bool allowCompositeStructure)
			: base(canvas, definition, parameters)
		{
			this.allowCompositeStructure = allowCompositeStructure;
		}

        public override CreationResult<ConcreteUmlClass> CreateNewEntity()
		{
            // With no Parameters the null-conditional passes null as the stereotype, and naming
            // then runs with no stereotype. The object initializer sets the flag before the
            // stereotypes are added and before the diagram element is built.
            UmlClass umlClass = new UmlClass(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlClass), Parameters?.Stereotype)) { AllowCompositeStructure = allowCompositeStructure };

			// The stereotype is used for naming even when there is none; the tool's stereotypes
			// are added to the class.
			AddStereotypeTo(umlClass);

			return new CreationResult<ConcreteUmlClass>(umlClass.CreateTypedDiagramElement());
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
