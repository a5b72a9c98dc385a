/*
 * Edits both roles of a UML association with two RoleEditor group boxes stacked at the top of the
 * page. LoadElement hands each role to its editor, which fills its fields or disables itself when
 * the role is null. GetSaveCommand asks the editor of each non-null role for a
 * SetRelationshipRoleCommand and combines them. Every field change in either editor reaches the
 * page's FieldValueChanged through the callback passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Types;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Property page of an association: for its start and its end role the role name,
    /// multiplicity, navigability, aggregation, visibility and whether the association owns it.
    /// </summary>
    public class RelationDefinitionControl : PropertiesEditorPage
    {
        private readonly RoleEditor startRoleEditor;
        private readonly RoleEditor endRoleEditor;

        public RelationDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            // FieldValueChanged is passed as the callback, so a change in either group box marks
            // the page as changed.
            startRoleEditor = new RoleEditor("##StartRole", FieldValueChanged) { Dock = DockStyle.Top };
            endRoleEditor = new RoleEditor("##EndRole", FieldValueChanged) { Dock = DockStyle.Top };
            // The end editor is added first because WinForms docks the last-added control first;
            // this way the start role sits on top and the end role below it.
            Controls.Add(endRoleEditor);
            Controls.Add(startRoleEditor);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            if (item is not UmlAssociation association) return false;
            startRoleEditor.Load(association.StartRole);
            endRoleEditor.Load(association.EndRole);
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            if (item is not UmlAssociation association) return null;
            List<Command> commands = new List<Command>();
            // A missing role gets no command; when both are missing, the CombinedCommand holds no
            // commands at all.
            if (association.StartRole != null) commands.Add(startRoleEditor.GetSaveCommand(association.StartRole));
            if (association.EndRole != null) commands.Add(endRoleEditor.GetSaveCommand(association.EndRole));
            return new CombinedCommand("RelationshipProperties", commands);
        }

        /// <summary>
        /// The fields of one association role.
        /// </summary>
        private sealed class RoleEditor : GroupBox
        {
            private readonly TextBox roleNameTextBox = new TextBox { Name = "roleNameTextBox" };
            /// <summary>
            /// This is not a drop-down list, so a multiplicity outside the preset values can be
            /// typed.
            /// </summary>
            private readonly ComboBox multiplicityComboBox = new ComboBox { Name = "multiplicityComboBox" };
            private readonly ComboBox navigabilityComboBox = new ComboBox { Name = "navigabilityComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            private readonly ComboBox aggregationComboBox = new ComboBox { Name = "aggregationComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            private readonly ComboBox visibilityComboBox = new ComboBox { Name = "visibilityComboBox", DropDownStyle = ComboBoxStyle.DropDownList };
            /// <summary>
            /// Its label cell in the table stays empty, because the check box carries its own text.
            /// </summary>
            private readonly CheckBox ownedCheckBox = new CheckBox { Name = "ownedCheckBox", Text = "##Owned", AutoSize = true };

            public RoleEditor(string text, Action changed)
            {
                Text = text;
                // The empty entry lets a role have no multiplicity.
                multiplicityComboBox.Items.AddRange(new object[] { "", "0..1", "1", "0..*", "1..*", "*" });
                navigabilityComboBox.Items.AddRange(Enum.GetValues(typeof(UmlAssociationNavigability)).Cast<object>().ToArray());
                aggregationComboBox.Items.AddRange(Enum.GetValues(typeof(UmlAggregationKind)).Cast<object>().ToArray());
                visibilityComboBox.Items.AddRange(VisibilityTypes.GetVisibilityTypes().Cast<object>().ToArray());
                // There are two columns, labels 110 pixels wide and fields filling the rest; the
                // panel places controls left to right, so each label and control pair fills one
                // row.
                TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                foreach ((string label, Control control) in new (string, Control)[] { ("##RoleName", roleNameTextBox), ("##Multiplicity", multiplicityComboBox),
                    ("##Navigability", navigabilityComboBox), ("##Aggregation", aggregationComboBox), ("##Visibility", visibilityComboBox), ("", ownedCheckBox) })
                {
                    panel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                    // The check box keeps its own size instead of stretching across the cell.
                    if (control is not CheckBox) control.Dock = DockStyle.Fill;
                    panel.Controls.Add(control);
                }
                roleNameTextBox.TextChanged += (sender, e) => changed();
                // TextChanged covers both typed text and picks from the list, because this box is
                // editable.
                multiplicityComboBox.TextChanged += (sender, e) => changed();
                navigabilityComboBox.SelectedIndexChanged += (sender, e) => changed();
                aggregationComboBox.SelectedIndexChanged += (sender, e) => changed();
                visibilityComboBox.SelectedIndexChanged += (sender, e) => changed();
                ownedCheckBox.CheckedChanged += (sender, e) => changed();
                Controls.Add(panel);
                // The height is fixed because a top-docked control keeps its own height.
                Height = 200;
            }

            public void Load(UmlAssociationRole role)
            {
                // A missing role disables the box and leaves whatever values it showed before.
                Enabled = role != null;
                if (role == null) return;
                roleNameTextBox.Text = role.RoleName;
                // The value is set through Text, so a multiplicity missing from the preset list
                // still shows.
                multiplicityComboBox.Text = role.Multiplicity;
                navigabilityComboBox.SelectedItem = role.Navigability;
                aggregationComboBox.SelectedItem = role.AssociationType;
                visibilityComboBox.SelectedItem = role.Visibility;
                ownedCheckBox.Checked = role.IsOwned;
            }

            /// <summary>
            /// Text fields are trimmed, and a combo box with nothing selected keeps the role's
            /// current value; for example, if the role's visibility is not in the list,
            /// SelectedItem stays null and role.Visibility is written back unchanged.
            /// </summary>
            public Command GetSaveCommand(UmlAssociationRole role)
            {
                return new SetRelationshipRoleCommand(role, roleNameTextBox.Text.Trim(), multiplicityComboBox.Text.Trim(),
                    navigabilityComboBox.SelectedItem is UmlAssociationNavigability navigability ? navigability : role.Navigability,
                    aggregationComboBox.SelectedItem is UmlAggregationKind aggregation ? aggregation : role.AssociationType,
                    visibilityComboBox.SelectedItem as VisibilityType ?? role.Visibility, ownedCheckBox.Checked);
            }
        }
    }
}
