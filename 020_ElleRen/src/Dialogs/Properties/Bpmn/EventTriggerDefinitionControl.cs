/*
 * Base control for editing one event definition of a BPMN event. Assigning EventDefinition calls
 * the OnEventDefinitionSet hook only when the value changes and is not null, so derived controls
 * can fill their fields there. GetEventDefinition is the reverse path, returning a definition plus
 * the commands to apply.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

namespace ElleRen.Dialogs.Properties.Bpmn
{
	public class EventTriggerDefinitionControl : System.Windows.Forms.UserControl, ILocalizableControl
	{
		private BpmnEvent owningEvent;
		private EventDefinition eventDefinition;

		public string LocalizationKey
		{
			get { return null; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BpmnEvent OwningEvent { get{ return owningEvent; } set { owningEvent = value; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EventDefinition EventDefinition
		{
			get
			{
				return eventDefinition;
			}
			set
			{
				// Re-assigning the same instance or assigning null never calls the hook.
				if(eventDefinition != value)
				{
					eventDefinition = value;
					if(eventDefinition != null)
						OnEventDefinitionSet(eventDefinition);
				}
			}
		}

		protected virtual void OnEventDefinitionSet(EventDefinition eventDefinition)
		{ }

		/// <summary>
		/// The base version returns null and hands back a new empty command list, so callers always
		/// receive a list.
		/// </summary>
		public virtual EventDefinition GetEventDefinition(ref List<Command> commands)
		{
			commands = new List<Command>();
			return null;
		}

		System.Windows.Forms.Control.ControlCollection ILocalizableControl.Controls
		{
			get { return Controls; }
		}
	}
}
