/*
 * Edits the standard loop characteristics of a BPMN activity. The Characteristics setter fills the
 * condition, maximum and test-before fields from a model object, or resets them when given null.
 * The getter builds a new object from the current field values, tied to the stored activity. Each
 * field's change handler reports to the parent editor page. Localization is applied once, in the
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class StandardLoopCharacteristicsControl : UserControl, ILocalizable
    {
        private SpecializedLocalizer localizer;
        private IBpmnActivity activity;
        private PropertiesEditorPage parentEditor;

        public string LocalizedFormName => "StandardLoopCharacteristicsControl";

        #region Delegated Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBpmnActivity Activity
        {
            get => activity;
            set => activity = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BpmnStandardLoopCharacteristics Characteristics
        {
            get
            {
                // The getter returns a new instance on every call, not the object that was
                // assigned, so changing the returned object does not change the form.
                var characteristics = new BpmnStandardLoopCharacteristics(activity)
                                      {
                                          LoopCondition = loopConditionTextBox.Text,
                                          LoopMaximum = (int)loopMaximumNumericUpDown.Value,
                                          TestBefore = testBeforeCheckBox.Checked
                                      };

                return characteristics;
            }
            set
            {
                if (value == null)
                {
                    ClearForm();
                }
                else
                {
                    // If the owner is not an IBpmnActivity, activity becomes null, and the getter
                    // then builds characteristics with a null activity.
                    activity = value.Owner as IBpmnActivity;

                    loopConditionTextBox.Text = value.LoopCondition;
                    // A NumericUpDown throws ArgumentOutOfRangeException if Value is outside its
                    // Minimum and Maximum, so LoopMaximum must fit the control's range.
                    loopMaximumNumericUpDown.Value = value.LoopMaximum;
                    testBeforeCheckBox.Checked = value.TestBefore;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertiesEditorPage ParentEditor
        {
            get => parentEditor;
            set => parentEditor = value;
        }

        #endregion

        public StandardLoopCharacteristicsControl()
        {
            InitializeComponent();

            ApplyLocalization();
        }

        #region Public Methods

        private void ClearForm()
        {
            loopConditionTextBox.Text = "";
            // Zero must also lie within the control's range for this reset to succeed.
            loopMaximumNumericUpDown.Value = 0;
            testBeforeCheckBox.Checked = false;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        #endregion

        #region Private Methods

        private void loopConditionTextBox_TextChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void loopMaximumNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        private void testBeforeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        /// <summary>
        /// Until ParentEditor is assigned, field changes are not reported anywhere.
        /// </summary>
        private void FieldValueChanged()
        {
            parentEditor?.FieldValueChanged();
        }

        #endregion
    }
}
