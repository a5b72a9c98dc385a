/*
 * Edits the title-bar and size-grip flags of a UIWindow. LoadElement copies four booleans into
 * four check boxes, and GetSaveCommand passes them back, in a fixed order, to one
 * SetWindowPropertiesCommand. Each check box change, including one set during loading, is reported
 * through FieldValueChanged.
 */
using System;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.UI
{
    public partial class WindowDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Constructors

        public WindowDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form, project)
        {
            // ApplyLocalization is called after InitializeComponent so that the check boxes it
            // needs already exist.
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
            get { return "WindowDefinition"; }
        }

        #endregion

        #region PropertiesEditorPage Implementation

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // The concrete element is loaded through its model element, so one code path fills the
            // check boxes.
            return this.LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // This is a direct cast; an item that is not a UIWindow throws InvalidCastException.
            UIWindow element = (UIWindow)item;

            // Each assignment that changes a box's state raises CheckedChanged, so loading can
            // report up to four field changes.
            this.showMaximizeButtonCheckBox.Checked = element.ShowMaximizeButton;
            this.showMinimizeButtonCheckBox.Checked = element.ShowMinimizeButton;
            this.showCloseButtonCheckBox.Checked = element.ShowCloseButton;
            this.showSizeGripCheckBox.Checked = element.ShowSizeGrip;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command is produced for the concrete element; only the IModelElement overload
            // saves.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The arguments are positional booleans in the order maximize, minimize, close, size
            // grip; swapping two of them would store each value in the other's flag without any
            // error.
            return new SetWindowPropertiesCommand((UIWindow)item,
                this.showMaximizeButtonCheckBox.Checked,
                this.showMinimizeButtonCheckBox.Checked,
                this.showCloseButtonCheckBox.Checked,
                this.showSizeGripCheckBox.Checked);
        }

        #endregion

        #region Events

        private void showMinimizeButtonCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void showMaximizeButtonCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void showCloseButtonCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        private void showSizeGripCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.FieldValueChanged();
        }

        #endregion
    }
}
