/*
 * Base class for the per-trigger editors hosted by EventTriggerDefinitionForm. It holds the owning
 * event and the definition being edited. A derived editor reacts to a new definition by overriding
 * OnEventDefinitionSet and returns its result from GetEventDefinition.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Bpmn.EventDefinitions;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public class EventTriggerDefinitionControl : UserControl, ILocalizableControl
    {
        private BpmnEvent owningEvent;
        private EventDefinition eventDefinition;

        public string LocalizationKey
        {
            get { return null; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BpmnEvent OwningEvent
        {
            get { return owningEvent; }
            set
            {
                owningEvent = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventDefinition EventDefinition
        {
            get { return eventDefinition; }
            set
            {
                // Assigning the same definition again does not rerun the hook, and assigning null
                // clears the field without calling it.
                if (eventDefinition != value)
                {
                    eventDefinition = value;
                    if (eventDefinition != null) OnEventDefinitionSet(eventDefinition);
                }
            }
        }

        protected virtual void OnEventDefinitionSet(EventDefinition eventDefinition) { }

        public virtual EventDefinition GetEventDefinition(ref List<Command> commands)
        {
            // The default replaces the caller's list with a new empty one and returns null, so a
            // caller never gets back a null list from it.
            commands = new List<Command>();
            return null;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Name = "EventTriggerDefinitionControl";
            ResumeLayout(false);
        }
    }
}
