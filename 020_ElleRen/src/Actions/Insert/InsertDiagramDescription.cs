using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.Projecting;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Modelling.Diagrams;

namespace ElleRen.Actions.Insert
{
  /// <summary>
  /// Class that represents the action for inserting a diagram description.
  /// </summary>
  public class InsertDiagramDescription : CommandBuilderAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InsertDiagramDescription"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public InsertDiagramDescription(CommandContext context)
      : base 
      (
        context
      )
    {
    }
    
		/// <summary>
		/// Builds the command.
		/// </summary>
		/// <returns>The command.</returns>
		public override GarreTix.Common.Commands.Command BuildCommand()
		{
      // The project must not be null here; GenerateUniqueId and GetDefaultName are called on it
      // without a check.
      DiagramDescription description = new DiagramDescription
        (
          this.Context.Project,
          this.Context.Project.GenerateUniqueId(true),
          this.Context.Project.GetDefaultName(typeof(DiagramDescription), "")
        );
        		
      // The default size has to come first, because centring keeps the size and moves only the
      // position.
      description.SetDefaultSize();
      // For example, a 100x50 item in a 400x300 view ends up at about (150, 125), if the view
      // starts at the origin.
      description.Bounds = DrawingUtils.CenterRectangle(description.Bounds, this.Context.Processor.Canvas.DisplayedBounds);
      
			return new CreateCommand(description, this.Context.Diagram, ElementProjectVisibility.Visible);
		}
	}
}
