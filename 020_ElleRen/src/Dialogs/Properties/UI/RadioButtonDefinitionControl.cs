/*
 * Edits a UIRadioButton's IsChecked flag through a single check box. LoadElement copies the flag
 * into the check box, and GetSaveCommand wraps the check box state in a
 * SetRadioButtonCheckedCommand. Each toggle, including one caused by loading, is reported through
 * FieldValueChanged.
 */
using System;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class RadioButtonDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructors

        public RadioButtonDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            // Localization follows InitializeComponent so that the check box exists when the
            // localizer is given this control.
            InitializeComponent();
            this.ApplyLocalization();
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "RadioButtonDefinition"; }
        }

        #endregion

        #region PropertiesEditorPage Implementation

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // This is a direct cast; an item of any other type throws InvalidCastException.
            UIRadioButton element = (UIRadioButton)item;

            this.checkedCheckBox.Checked = element.IsChecked;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // The concrete element gets no command; saving goes only through the model-element
            // overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The command is built from the current check box state whether or not it differs from
            // the loaded value.
            return new SetRadioButtonCheckedCommand((UIRadioButton)item,
                this.checkedCheckBox.Checked);
        }

        #endregion

        #region Events

        private void checkedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        #endregion
    }
}
