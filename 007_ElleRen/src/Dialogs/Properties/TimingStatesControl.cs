using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Property page of a timing lifeline's states, one name a line. A state that keeps its name
    /// stays the same object, so the events that refer to it keep it; the events page is told the
    /// states as they are edited.
    /// </summary>
    public class TimingStatesControl : PropertiesEditorPage
    {
        private readonly TextBox statesTextBox = new TextBox { Name = "statesTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private List<UmlLifelineState> originalStates = new List<UmlLifelineState>();

        /// <summary>
        /// The events page of the same lifeline; it offers the states edited here.
        /// </summary>
        public TimingEventDefinitionControl EventControl { get; set; }

        public TimingStatesControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            statesTextBox.TextChanged += StatesTextBox_TextChanged;
            Controls.Add(statesTextBox);
        }

        /// <summary>
        /// The states as entered: the lifeline's own state object for a name it had, a new one
        /// for a new name.
        /// </summary>
        public List<UmlLifelineState> GetStates()
        {
            return statesTextBox.Lines.Select(x => x.Trim()).Where(x => x.Length > 0).Distinct()
                .Select(name => originalStates.FirstOrDefault(s => s.Name == name) ?? new UmlLifelineState(name)).ToList();
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is not UmlTimingLifeline lifeline) return false;
            originalStates = lifeline.States.ToList();
            statesTextBox.Lines = originalStates.Select(x => x.Name).ToArray();
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return item is UmlTimingLifeline lifeline ? new SetTimingStatesCommand(lifeline, GetStates()) : null;
        }

        private void StatesTextBox_TextChanged(object sender, EventArgs e)
        {
            EventControl?.SetStates(GetStates());
            FieldValueChanged();
        }
    }
}
