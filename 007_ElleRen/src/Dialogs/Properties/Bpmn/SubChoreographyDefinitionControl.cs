/*
 * Property page for a choreography sub-process model element. A multi-element picker lists only
 * the project's BpmnParticipant objects. A combo offers the four ChoreographyLoopType values with
 * localized labels, and the initiating combo is filled from the picker's current selection.
 * LoadElement copies the loop type, participants and initiating participant into these controls.
 * GetSaveCommand wraps a loop-type command and a participants command into one CombinedCommand.
 * Diagram elements are loaded through their model element, but no save command is produced for
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.Bpmn
{
    public partial class SubChoreographyDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private SpecializedLocalizer localizer;

        public string LocalizedFormName => "SubChoreographyDefinitionControl";

        public SubChoreographyDefinitionControl(IPropertiesDialog form, Project project)
            : base(form, project)
        {
            InitializeComponent();

            // This must run before InitializeComboBoxes, because the combo items are built with
            // the localizer field, which is still null until ApplyLocalization assigns it.
            ApplyLocalization();

            multiElementReferencePicker.Project = Project;
            multiElementReferencePicker.Filter = x => x is BpmnParticipant;

            InitializeComboBoxes();
        }

        #region Private Methods

        private void InitializeComboBoxes()
        {
            // Clearing first means a repeated call replaces the four items instead of adding
            // duplicates.
            loopTypeComboBox.Clear();
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "None", ChoreographyLoopType.None));
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "Standard", ChoreographyLoopType.Standard));
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "MultiInstanceParallel", ChoreographyLoopType.MultiInstanceParallel));
            loopTypeComboBox.AddItem(new LocalizedComboItem(localizer, "MultiInstanceSequential", ChoreographyLoopType.MultiInstanceSequential));
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        #endregion

        #region PropertiesPageEditor Overrides

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // This is a direct cast, so any element that is not a BpmnChoreographySubProcess
            // throws InvalidCastException.
            var subChoreography = (BpmnChoreographySubProcess)item;

            loopTypeComboBox.SetSelectedObjectItemValue(subChoreography.LoopType);
            // The participants are copied into a separate list before being given to the picker.
            multiElementReferencePicker.SelectedElements = new List<IModelElement>(subChoreography.Participants);
            // The combo is bound before Initiating is selected, so the initiating participant is
            // already among the items when it is chosen.
            BindInitiatingComboBox();
            initiatingComboBox.SelectedItem = subChoreography.Initiating;

            return true;
        }

        private BpmnParticipant GetInitiatingParticipant()
        {
            // Returns null when nothing is selected.
            return initiatingComboBox.SelectedItem as BpmnParticipant;
        }

        private ChoreographyLoopType GetLoopType()
        {
            return loopTypeComboBox.GetSelectedObjectItemValue<ChoreographyLoopType>();
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // Not allowing saving for diagram elements
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            var subChoreography = (BpmnChoreographySubProcess)item;

            var commands = new List<Command>();

            commands.Add(new SetChoreographyLoopTypeCommand(subChoreography, GetLoopType()));
            // OfType drops any picked element that is not a BpmnParticipant. The initiating
            // participant travels in the same command as the participant list.
            commands.Add(new SetChoreographyParticipantsCommand(subChoreography, multiElementReferencePicker.SelectedElements.OfType<BpmnParticipant>().ToList(), GetInitiatingParticipant()));

            // Both changes are packed into one command under the name
            // SetSubChoreographyProperties.
            return new CombinedCommand("SetSubChoreographyProperties", commands);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rebinding each time the list opens keeps the initiating choices in step with any changes
        /// made in the picker since loading.
        /// </summary>
        private void initiatingComboBox_DropDown(object sender, EventArgs e)
        {
            BindInitiatingComboBox();
        }

        private void BindInitiatingComboBox()
        {
            // BeginUpdate and EndUpdate pause redrawing while the items are cleared and re-added.
            initiatingComboBox.BeginUpdate();
            initiatingComboBox.Clear();

            foreach (var element in multiElementReferencePicker.SelectedElements)
            {
                initiatingComboBox.AddItem(element);
            }

            initiatingComboBox.EndUpdate();
        }

        #endregion
    }
}
