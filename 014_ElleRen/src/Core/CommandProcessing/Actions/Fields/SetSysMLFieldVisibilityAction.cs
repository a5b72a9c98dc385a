/*
 * Builds a command that sets one SysML visibility on fields. If any field is selected, it applies
 * the visibility to every selected SysML field as one combined command; otherwise it applies it to
 * the SysML field under the pointer; otherwise it returns nothing.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.Projecting;
using System.Linq;

#nullable enable

namespace ElleRen.Core.CommandProcessing.Actions.Fields;

public class SetSysMLFieldVisibilityAction : CommandBuilderAction
{
	public SysMLVisibilityType VisibilityType { get; private set; }
	public SetSysMLFieldVisibilityAction(CommandContext context, SysMLVisibilityType visibilityType) : base(context)
	{ this.VisibilityType = visibilityType; }

	public override Command? BuildCommand()
	{
		ISelectionController? sc = this.Context.Processor.ContextSelection;
		// Comparing with true treats a missing selection controller the same as having no
		// selection.
		if (sc?.IsAnyFieldSelected == true)
		{
			// OfType drops selected fields that are not SysML fields, and the hovered field is
			// ignored whenever any field is selected.
			return CombinedCommand.Create( "SetVisibility",
				(SysMLField field) =>
				{
					return new SetVisibilityTypeCommand(field, this.VisibilityType);

				}, sc.ConcreteFields.Select(x => x.Field).OfType<SysMLField>());
		}

		DiagramNavigableField? hoverField = this.Context.Processor.Canvas.HoverField;
		if (hoverField != null && hoverField.FieldObject is SysMLField sysMLField)                 
		{
			return new SetVisibilityTypeCommand(sysMLField, VisibilityType);                    
		}

		return null;
	}
}
