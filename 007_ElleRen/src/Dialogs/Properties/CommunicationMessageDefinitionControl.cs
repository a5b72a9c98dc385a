using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Property page of a communication message: the sequence expressions (the calls) it carries,
    /// in order, each added or edited with the communication message form.
    /// </summary>
    public class CommunicationMessageDefinitionControl : PropertiesEditorPage
    {
        private readonly ListBox expressionsListBox = new ListBox { Name = "expressionsListBox", Dock = DockStyle.Fill, IntegralHeight = false };
        private UmlCommunicationMessage message;

        public CommunicationMessageDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
        {
            FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Name = "buttonsPanel", Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, Width = 90 };
            buttonsPanel.Controls.Add(CreateButton("addButton", "##Add", AddButton_Click));
            buttonsPanel.Controls.Add(CreateButton("editButton", "##Edit", EditButton_Click));
            buttonsPanel.Controls.Add(CreateButton("removeButton", "##Remove", RemoveButton_Click));
            expressionsListBox.DoubleClick += EditButton_Click;
            Controls.Add(expressionsListBox);
            Controls.Add(buttonsPanel);
        }

        private static Button CreateButton(string name, string text, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, Width = 80 };
            button.Click += click;
            return button;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            message = item as UmlCommunicationMessage;
            if (message == null) return false;
            expressionsListBox.Items.Clear();
            expressionsListBox.Items.AddRange(message.SequenceExpressions.Cast<object>().ToArray());
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            return item is UmlCommunicationMessage edited
                ? new SetSequenceExpressionsCommand(edited, expressionsListBox.Items.Cast<UmlSequenceExpression>().ToList())
                : null;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            using CommunicationMessageForm form = new CommunicationMessageForm(message);
            if (form.ShowDialog(this) != DialogResult.OK || form.SequenceExpression == null) return;
            expressionsListBox.Items.Add(form.SequenceExpression);
            FieldValueChanged();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            int index = expressionsListBox.SelectedIndex;
            if (index < 0) return;
            using CommunicationMessageForm form = new CommunicationMessageForm(message, (UmlSequenceExpression)expressionsListBox.Items[index]);
            if (form.ShowDialog(this) != DialogResult.OK || form.SequenceExpression == null) return;
            expressionsListBox.Items[index] = form.SequenceExpression;
            FieldValueChanged();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (expressionsListBox.SelectedIndex < 0) return;
            expressionsListBox.Items.RemoveAt(expressionsListBox.SelectedIndex);
            FieldValueChanged();
        }
    }
}
