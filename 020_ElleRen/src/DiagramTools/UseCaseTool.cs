using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Metrics;
using ElleRen.DiagramTools.Base;
using ElleRen.Editors;
using ElleRen.Properties;

namespace ElleRen.DiagramTools
{
	/// <summary>
	/// Informs <see cref="AdapterTool"/> that use case should be inserted.
	/// </summary>
	public class UseCaseTool : EntityTool<ConcreteUmlUseCase>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UseCaseTool"/> class.
		/// </summary>
		/// <param name="canvas">The canvas tool is working with.</param>
		public UseCaseTool(CanvasProcessor canvas) : base(canvas)
		{
		}

		/// <summary>
		/// Creates the new entity.
		/// </summary>
		/// <returns>Newly created entity.</returns>
		public override ConcreteUmlUseCase CreateNewEntity()
		{
			// The use case is built by the shared factory below, so palette inserts and other
			// callers get the same default name and numbering; the empty rectangle leaves
			// placement to the caller.
			return CreateUmlUseCase(Canvas.Project).CreateTypedDiagramElement(RectangleF.Empty);
		}

		/// <summary>
		/// Creates new instance of of a concrete <see cref="UmlUseCase"> use case</see>.
		/// </summary>
		/// <param name="project">A project that will own use case.</param>
		/// <returns>A concrete use case object.</returns>
		public static UmlUseCase CreateUmlUseCase(Project project)
		{
			// The project both owns the use case and supplies its next free default name for the
			// UmlUseCase type, with no name prefix.
			return new UmlUseCase(project, project.GetDefaultName(typeof(UmlUseCase), null))
			       	{
			       		// Flow events take the numbering from user settings; when that setting
			       		// matches no definition, NumbersLetters is passed as the fallback.
			       		FlowEventsNumbering =
			       			NumberingDefinition.GetDefinition(Settings.Default.DefaultUseCaseNumbering, NumberingDefinition.NumbersLetters)
			       	};
		}

		/// <summary>
		/// Reports the model type so the palette can match this tool to use case elements.
		/// </summary>
		public override Type GetElementType()
		{
			return typeof (UmlUseCase);
		}

		/// <summary>
		/// Reports the concrete diagram element type that CreateNewEntity returns.
		/// </summary>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteUmlUseCase);
		}
	}
}
