/*
 * Edits an activity's multi-instance loop settings through a checkbox and two text boxes laid out
 * in InitializeComponent. The Characteristics setter loads the fields and takes the activity from
 * the value's Owner; the getter builds a new object from the fields for the activity last set.
 * Every field edit is passed to ParentEditor's FieldValueChanged, and until ParentEditor is
 * assigned those notifications are dropped.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    /// <summary>
    /// The multi-instance settings of an activity's loop (sequential or parallel, cardinality,
    /// completion condition), beside StandardLoopCharacteristicsControl in LoopCharacteristicsControl.
    /// </summary>
    public partial class MultiInstanceLoopCharacteristicsControl : UserControl, ILocalizable
    {
        private SpecializedLocalizer localizer;
        /// <summary>
        /// Becomes the owner of each object the Characteristics getter builds; it is set either
        /// here or by the Characteristics setter.
        /// </summary>
        private IBpmnActivity activity;
        private PropertiesEditorPage parentEditor;

        public string LocalizedFormName => "MultiInstanceLoopCharacteristicsControl";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBpmnActivity Activity
        {
            get => activity;
            set => activity = value;
        }

        /// <summary>Each get builds a new characteristics object from the current field values.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BpmnMultiInstanceLoopCharacteristics Characteristics
        {
            get
            {
                // Edits are not written into any object that was set earlier; the caller has to
                // take this returned object.
                return new BpmnMultiInstanceLoopCharacteristics(activity)
                       {
                           IsSequential = isSequentialCheckBox.Checked,
                           LoopCardinality = loopCardinalityTextBox.Text,
                           CompletionCondition = completionConditionTextBox.Text
                       };
            }
            set
            {
                // A null value clears the fields but keeps the previous activity, so a later get
                // still builds an object for it.
                if (value == null)
                {
                    // Loading values that differ from the current ones raises the change events,
                    // which reach the parent editor if it is already assigned.
                    isSequentialCheckBox.Checked = false;
                    loopCardinalityTextBox.Text = "";
                    completionConditionTextBox.Text = "";
                }
                else
                {
                    activity = value.Owner;
                    isSequentialCheckBox.Checked = value.IsSequential;
                    loopCardinalityTextBox.Text = value.LoopCardinality;
                    completionConditionTextBox.Text = value.CompletionCondition;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertiesEditorPage ParentEditor
        {
            get => parentEditor;
            set => parentEditor = value;
        }

        public MultiInstanceLoopCharacteristicsControl()
        {
            InitializeComponent();
            // Localization runs after InitializeComponent so that the controls it localizes
            // already exist.
            ApplyLocalization();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        private void FieldValueChanged(object sender, EventArgs e)
        {
            // Does nothing while no parent editor is assigned.
            parentEditor?.FieldValueChanged();
        }
    }
}
