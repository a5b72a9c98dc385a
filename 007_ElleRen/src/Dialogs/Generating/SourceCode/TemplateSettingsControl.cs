using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.TemplateEvaluating;
using ElleRen.Core.Generation.TemplateEvaluating.Parsing;

namespace ElleRen.Dialogs.Generating.SourceCode
{
    /// <summary>
    /// The options that a source-code template asks of the user (its user input and optional
    /// commands): one row each, checked to pass it to the generation, with its value (the
    /// command's default at first). Checked rows become the template settings.
    /// </summary>
    public class TemplateSettingsControl : UserControl
    {
        private readonly FastGrid settingsGrid = new FastGrid { Dock = DockStyle.Fill, FixedColumns = 0, AllowAddNewRow = false, AllowDeleteRow = false, AllowEditing = true };
        private readonly GridColumn checkColumn;
        private readonly GridColumn settingNameColumn;
        private readonly GridColumn settingValueColumn;
        private SourceCodeTemplate template;

        public TemplateSettingsControl()
        {
            Controls.Add(settingsGrid);
            checkColumn = settingsGrid.AddColumn("Check", "", typeof(bool));
            checkColumn.EditorType = ValueEditorType.CheckBox;
            checkColumn.IsEditable = true;
            checkColumn.BasicWidth = 30;
            settingNameColumn = settingsGrid.AddColumn("Setting", "Setting");
            settingValueColumn = settingsGrid.AddColumn("Value", "Value", true);
        }

        /// <summary>The template whose options are shown; its Main.simt is read for them.</summary>
        public SourceCodeTemplate Template
        {
            get => template;
            set
            {
                template = value;
                settingsGrid.ClearRows();
                string file = template?.Path?.Path;
                if (file == null || !File.Exists(file))
                    return;
                TemplateParser parser = new TemplateParser(File.ReadAllText(file));
                parser.Parse();
                AddRows(parser.UserInputCommands);
                settingsGrid.AutoSizeColumn(settingNameColumn.Index);
            }
        }

        private void AddRows(IEnumerable<ITemplateCommand> commands)
        {
            foreach (ITemplateCommand command in commands)
            {
                string label = command.Parameters.Count > 0 ? command.Parameters[0].RemoveStarEndQuotes() : command.Name;
                string value = command is UserInputCommand && command.Parameters.Count > 1 ? command.Parameters[1] : "";
                settingsGrid.AddRow(new object[] { true, label, value }, command);
                if (command is OptionalCommand optional)
                    AddRows(optional.NestedCommands);
            }
        }

        /// <summary>The checked rows as settings, each value as text.</summary>
        public List<TemplateSetting> GetTemplateSettings()
        {
            var settings = new List<TemplateSetting>();
            for (int i = 0; i < settingsGrid.Data.Rows.Count; i++)
            {
                if (settingsGrid.Data.Rows[i].Tag is ITemplateCommand command && settingsGrid.Data.GetCell(checkColumn, i).Value is true)
                    settings.Add(new TemplateSetting(command.Name, TemplateSettingType.Text, settingsGrid.Data.GetCell(settingValueColumn, i).GetValueString()));
            }
            return settings;
        }

        /// <summary>
        /// Shows stored settings: a row named among them is checked with the stored value, the
        /// others are unchecked; no settings keep the template's defaults.
        /// </summary>
        public void SetTemplateSettings(List<TemplateSetting> settings)
        {
            if (settings == null || settings.Count == 0)
                return;
            for (int i = 0; i < settingsGrid.Data.Rows.Count; i++)
            {
                if (!(settingsGrid.Data.Rows[i].Tag is ITemplateCommand command))
                    continue;
                TemplateSetting setting = settings.FirstOrDefault(x => x.Name == command.Name);
                settingsGrid.Data.GetCell(checkColumn, i).Value = setting != null;
                if (setting != null)
                    settingsGrid.Data.GetCell(settingValueColumn, i).Value = setting.Value;
            }
            settingsGrid.Invalidate();
        }
    }
}
