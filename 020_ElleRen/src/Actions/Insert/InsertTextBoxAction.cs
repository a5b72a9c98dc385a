using ElleRen.Core.Commands;   
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.Modelling;
using ElleRen.Core.Modelling.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.TaggedValues;
using ElleRen.Core.Types;
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using System.Windows.Forms;

namespace ElleRen.Actions.Insert
{
  /// <summary>
  /// Class that represents the action for inserting a text box.
  /// </summary>
  public class InsertTextBoxAction : CommandBuilderAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InsertTextBoxAction"/> class.
    /// </summary>
    /// <param name="context">The application command context.</param>
    public InsertTextBoxAction(CommandContext context)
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
      // The default name is looked up under the DiagramDescription type, so text boxes share the
      // naming scheme used for diagram descriptions.
      FormattedTextItem textBox = new FormattedTextItem
        (
          this.Context.Project,
          this.Context.Project.GenerateUniqueId(true),
          this.Context.Project.GetDefaultName(typeof(DiagramDescription), "")
        );
      
      // The default size must be set before centring, because centring works from the current
      // bounds.
      textBox.SetDefaultSize();
      // The item is centred in the visible part of the canvas, so it appears where the user is
      // looking.
      textBox.Bounds = DrawingUtils.CenterRectangle(textBox.Bounds, this.Context.Processor.Canvas.DisplayedBounds);
      
			// Returning a command, not adding the item directly, keeps the insertion inside the
			// command processing.
			return new CreateCommand(textBox, this.Context.Diagram, ElementProjectVisibility.Visible);
		}
  }
}
