/*
 * Modal dialog that lists six data source types and reports the chosen Type to its caller. The
 * caller may pass a type to preselect. The list is filled on load, starts at the first entry, and
 * then moves to the given type if there is one. After ShowDialog returns OK, GetSelectedDataSource
 * reads the Type stored in the selected item.
 */
using GarreTix.Controls.Base;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DynamicData;
using System;
using System.Windows.Forms;

namespace ElleRen.Dialogs.DataSources
{
    public partial class DataSourceTypeForm : DialogForm
    {
        public override string LocalizedFormName => "DataSourceForm";
        private ApplicationCommandProcessor processor;
        private SpecializedLocalizer localizer;
        private Type selectedDataSourceType;

        public DataSourceTypeForm(ApplicationCommandProcessor processor, Type dataSourceType = null)
        {
            this.InitializeComponent();
            this.InitializeScalingAndTheme();

            this.SetMinimumSize(194, 140);
            this.processor = processor;

            // Stored until OnLoad, because the combo box is only filled there.
            this.selectedDataSourceType = dataSourceType;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);


            this.InitializeTypes();
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            this.localizer = base.ApplyLocalization();

            return this.localizer;
        }

        private void InitializeTypes()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("DataSources", "Types");
            this.dataSourceTypeComboBox.BeginUpdate();
            // Cleared first so loading again does not duplicate the entries.
            this.dataSourceTypeComboBox.Clear();

            // Each item pairs a localization key with the Type it stands for. The order of these
            // lines sets index 0, so CSV is the default.
            this.dataSourceTypeComboBox.AddItem(new LocalizedComboItem(localizer, "CsvFile", typeof(CsvFileDataSource), false));
            this.dataSourceTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Database", typeof(DatabaseDataSource), false));
            this.dataSourceTypeComboBox.AddItem(new LocalizedComboItem(localizer, "FixedLengthColumnsFile", typeof(FixedColumnLengthFileDataSource), false));
            this.dataSourceTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Json", typeof(JsonFileDataSource), false));
            this.dataSourceTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Regex", typeof(RegexFileDataSource), false));
            this.dataSourceTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Xml", typeof(XmlFileDataSource), false));

            this.dataSourceTypeComboBox.EndUpdate();
            // Set after EndUpdate; the preselected type, if any, then overrides this default.
            this.dataSourceTypeComboBox.SelectedIndex = 0;

            if(this.selectedDataSourceType != null)
            {
                this.dataSourceTypeComboBox.SetSelectedObjectItemValue(this.selectedDataSourceType, -1);
            }
        }

        public Type GetSelectedDataSource()
        {
            ObjectComboItem result = this.dataSourceTypeComboBox.SelectedItem as ObjectComboItem;

            // Returns null when nothing is selected or the item is not an ObjectComboItem.
            return result?.ObjectItem as Type;
        }

        /// <summary>
        /// Closing with OK comes from the button's DialogResult set in the designer; this handler
        /// adds nothing.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {

        }
    }
}
