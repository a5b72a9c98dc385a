/*
 * Matches the text's lines to an activity's parameter nodes by position. LoadParameters writes
 * each node as "name" or "name : type", and GetSaveCommand compares each non-blank line with the
 * node at the same index, collecting remove, add and property commands into one combined command.
 * Project must be set before saving a line with a type or a line past the existing parameters, as
 * both use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Dialogs.Properties.Uml
{
    /// <summary>
    /// Edits the parameters of an activity (the activity parameter nodes it owns) as text, one a line:
    /// "name" or "name : type". A line a parameter in order: changed lines rename or retype their
    /// parameter, lines past the parameters add new ones, and parameters past the lines are removed.
    /// </summary>
    public class ActivityParameterNodesControl : UserControl
    {
        private readonly TextBox parametersTextBox = new TextBox { Name = "parametersTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };

        public ActivityParameterNodesControl()
        {
            Controls.Add(parametersTextBox);
        }

        public Project Project { get; set; }

        public void LoadParameters(UmlActivity activity)
        {
            // A node with no type or the Void type is shown as a bare name, which reads back as
            // Void, so unchanged lines give no command.
            parametersTextBox.Lines = GetParameters(activity).Select(x => x.Type == null || x.Type == UmlType.Void ? x.Name : x.Name + " : " + x.Type.Name).ToArray();
        }

        public Command GetSaveCommand(UmlActivity activity)
        {
            List<UmlActivityParameterNode> parameters = GetParameters(activity);
            // Blank lines are dropped before counting, so they do not shift the lines onto other
            // parameters.
            string[] lines = parametersTextBox.Lines.Where(x => x.Trim().Length > 0).ToArray();
            var commands = new List<Command>();
            // With 3 parameters and 2 lines the third parameter is removed; with 2 parameters and
            // 3 lines the third line adds a new node.
            for (int i = 0; i < Math.Max(lines.Length, parameters.Count); i++)
            {
                if (i >= lines.Length)
                {
                    commands.Add(new RemoveOwnedItemCommand(activity, parameters[i]));
                    continue;
                }
                // Only the first colon splits, so "x : Map:Key" gives the name "x" and the type
                // name "Map:Key".
                string[] parts = lines[i].Split(new[] { ':' }, 2);
                string name = parts[0].Trim();
                UmlType type = parts.Length > 1 ? Project.TypeManager.GetTypeByName(parts[1].Trim(), true) : UmlType.Void;
                // A new node already carries the line's name, so only its type can differ on the
                // lines below.
                UmlActivityParameterNode parameter = i < parameters.Count ? parameters[i] : new UmlActivityParameterNode(Project, name);
                if (i >= parameters.Count)
                    commands.Add(new AddOwnedItemCommand(activity, parameter));
                var values = new Dictionary<string, object>();
                if (parameter.Name != name) values.Add("Name", name);
                // A missing type is compared as Void, so a node without a type and a line without
                // one match.
                if ((parameter.Type ?? UmlType.Void) != type) values.Add("Type", type);
                if (values.Count > 0)
                    commands.Add(new SetPropertiesCommand(parameter, new PropertiesEditorResult(values)));
            }
            // With no changes this is still a combined command, holding no commands.
            return new CombinedCommand("ActivityParameters", commands);
        }

        private static List<UmlActivityParameterNode> GetParameters(UmlActivity activity)
        {
            return activity.OwnedItems.OfType<UmlActivityParameterNode>().ToList();
        }
    }
}
