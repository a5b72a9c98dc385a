/*
 * Shows a timing lifeline's events as grid rows of state name and duration, and turns the rows
 * back into events keyed by their start tick. LoadElement first fills the state choices through
 * SetStates, then adds one row per event in key order. SetStates can be called again while the
 * page is open, as the list of states changes, and it blanks the cells whose state name is gone.
 * GetSaveCommand walks the rows, skips those it cannot use, and starts each kept event where the
 * one before it ended, rounded up to whole ticks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Property page of a timing lifeline's events: in time order, the state the lifeline enters
    /// and how many ticks it stays there. Each event starts where the one before it ends.
    /// </summary>
    public class TimingEventDefinitionControl : PropertiesEditorPage
    {
        /// <summary>
        /// AllowUserToAddRows keeps an empty new row at the end of the grid, which SetStates and
        /// GetSaveCommand both skip through IsNewRow.
        /// </summary>
        private readonly DataGridView eventsGrid = new DataGridView { Name = "eventsGrid", Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly DataGridViewComboBoxColumn stateColumn = new DataGridViewComboBoxColumn { Name = "stateColumn", HeaderText = "State" };
        private readonly DataGridViewTextBoxColumn durationColumn = new DataGridViewTextBoxColumn { Name = "durationColumn", HeaderText = "Duration" };
        /// <summary>
        /// The state objects that cell names are matched against on save; SetStates replaces the
        /// list, so names resolve to the states last passed in.
        /// </summary>
        private List<UmlLifelineState> states = new List<UmlLifelineState>();

        public TimingEventDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            eventsGrid.Columns.AddRange(stateColumn, durationColumn);
            eventsGrid.CellValueChanged += (sender, e) => FieldValueChanged();
            eventsGrid.RowsRemoved += (sender, e) => FieldValueChanged();
            // A combo cell whose value is not among its column's items raises DataError; turning
            // ThrowException off keeps such a cell from throwing while states change.
            eventsGrid.DataError += (sender, e) => e.ThrowException = false;
            Controls.Add(eventsGrid);
        }

        /// <summary>
        /// The states an event may enter; rows whose state is gone are left empty.
        /// </summary>
        public void SetStates(List<UmlLifelineState> newStates)
        {
            states = newStates;
            List<string> names = states.Select(x => x.Name).ToList();
            foreach (DataGridViewRow row in eventsGrid.Rows)
            {
                // Rows are cleared before the column's items are replaced, so no cell is left
                // holding a name that the column no longer lists.
                if (!row.IsNewRow && !names.Contains(row.Cells[0].Value as string)) row.Cells[0].Value = null;
            }
            stateColumn.Items.Clear();
            stateColumn.Items.AddRange(names.ToArray());
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is not UmlTimingLifeline lifeline) return false;
            SetStates(lifeline.States.ToList());
            eventsGrid.Rows.Clear();
            // Rows follow the order of the start keys; the keys themselves are not kept, as
            // GetSaveCommand works the starts out again from the durations.
            foreach (KeyValuePair<int, UmlTimingEvent> pair in lifeline.Events.OrderBy(x => x.Key))
            {
                // The duration is written in the current culture, the same culture GetSaveCommand
                // parses it with, so a value such as 2,5 reads back unchanged.
                eventsGrid.Rows.Add(pair.Value.State?.Name, pair.Value.Duration.ToString(CultureInfo.CurrentCulture));
            }
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            if (item is not UmlTimingLifeline lifeline) return null;
            Dictionary<int, UmlTimingEvent> events = new Dictionary<int, UmlTimingEvent>();
            int start = 0;
            foreach (DataGridViewRow row in eventsGrid.Rows)
            {
                // The first state with the cell's name is taken; a blank or stale cell gives null,
                // and its row is then skipped.
                UmlLifelineState state = states.FirstOrDefault(x => x.Name == row.Cells[0].Value as string);
                // Rows without a state or a positive duration take no time and are left out.
                if (row.IsNewRow || state == null || !float.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out float duration) || duration <= 0) continue;
                events.Add(start, new UmlTimingEvent(state, duration));
                // Durations of 2.5 and 3 give events at 0 and 3, because 2.5 is rounded up to 3; a
                // further row would start at 6.
                start += (int)Math.Ceiling(duration);
            }
            // An empty grid, or one with only skipped rows, still gives a command, with no events.
            return new SetTimingEventCommand(lifeline, events);
        }
    }
}
