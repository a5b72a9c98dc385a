using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// A page that edits one text property of its element in a text box: a list of strings, one a line,
    /// or a plain text. The element's property of that name is read when the page loads (the page
    /// stays empty for an element without it) and set through an undoable SetPropertiesCommand.
    /// </summary>
    public abstract class TextPropertyPage : PropertiesEditorPage
    {
        private readonly string propertyName;
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private PropertyInfo property;

        protected TextPropertyPage(IPropertiesDialog form, Project project, string propertyName) : base(form, project)
        {
            this.propertyName = propertyName;
            textBox.Name = propertyName + "TextBox";
            textBox.TextChanged += (sender, e) => FieldValueChanged();
            Controls.Add(textBox);
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            property = item?.GetType().GetProperty(propertyName);
            if (property == null) return false;
            object value = property.GetValue(item);
            if (value is IEnumerable<string> lines)
                textBox.Lines = lines.ToArray();
            else
                textBox.Text = value as string ?? "";
            return true;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            if (property == null || !WasChanged) return null;
            object value = property.PropertyType == typeof(string) ? textBox.Text : textBox.Lines.Where(x => x.Length > 0).ToList();
            return new SetPropertiesCommand(item, new PropertiesEditorResult(new Dictionary<string, object> { { propertyName, value } }));
        }
    }
}
