using System.ComponentModel;
using GarreTix.Common.Commands;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Localization;
using ElleRen.Core;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.Dialogs.Pickers;
using ElleRen.Dialogs.Properties.Fields;
using ElleRen.ProjectTreeCreation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Controls.ReferencePicker
{
	public partial class ElementReferenceBox : UserControl, ILocalizableControl
    {
        #region Events and Event Handlers
        #region Event delegates
        public delegate void ReferenceSelectedHandler(object sender, System.EventArgs e);
        #endregion
        #region Events
        public event ReferenceSelectedHandler ReferenceSelected;
        protected void OnReferenceSelected(System.EventArgs e)
        {
            if (ReferenceSelected != null)
            {
                ReferenceSelected(this, e);
            }
        }
        #endregion
        #endregion

        #region Fields
        bool updateStarted = false;
        bool invalidatedData = false;
        bool wasChanged = false;
        List<IIdentifiableProjectItem> references = new List<IIdentifiableProjectItem>();
        Func<IIdentifiableProjectItem, bool> filter;
        Type newElementType;
        Project project;
        IModelElement createdElement;
        UmlType typeFilter;
        /// <summary>
        /// By default, a name that matches no item is created as a new element of NewElementType
        /// when Confirm is called.
        /// </summary>
        UnknownElementBehavior unknownElementBehavior = UnknownElementBehavior.CreateNewElement;
        ProjectTreeViewType viewMode = ProjectTreeViewType.Hierarchical;
        ReferencedElementType elementType;
        bool allowRemoveReference = true;
        #endregion

        #region Construction
        public ElementReferenceBox()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            new ThemeApplicator(this).Apply();
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            UpdateComboBox();
        }
        bool updating = false;
        /// <summary>
        /// Rebuilds the list only when a source property marked the data invalid. It does nothing
        /// while BeginUpdate is in effect or while a rebuild is already running. Sources are tried
        /// in priority order: the explicit References list, then TypeFilter default values, then
        /// Filter over the project.
        /// </summary>
        private void UpdateComboBox()
        {
            if (updateStarted) return;
            if (updating) return;
            if (!invalidatedData) return;
            // The flag is cleared before the work starts. If a rebuild fails partway, it is not
            // retried until a source property is set again.
            invalidatedData = false;
            updating = true;

            referenceComboBox.ItemCreationFunc = x => new ElementListItem((IIdentifiableProjectItem)x);
            if (references != null && references.Count > 0)
            {
                referenceComboBox.BeginUpdate();
                // Items with a blank name sort last, because false sorts before true. The rest are
                // ordered by name.
                referenceComboBox.SetItems(references
                    .OrderBy(x => string.IsNullOrWhiteSpace(x.Name))
                    .ThenBy(x => x.Name)
                );
                referenceComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                referenceComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // Unlike the Filter branch below, this branch does not clear the custom source
                // first. Repeated rebuilds from References add to the existing entries.
                referenceComboBox.AutoCompleteCustomSource.AddRange(
                    references.Select(x => x.Name).Where(x => x != null).Distinct().OrderBy(x => (string)x).ToArray());
                referenceComboBox.EndUpdate();
            }
            else if (project != null && typeFilter != null)
            {
                referenceComboBox.BeginUpdate();
                referenceComboBox.Clear();
                if (typeFilter != null)
                {
                    new DefaultValueListLoader(typeFilter, project).SetValuesTo(referenceComboBox);
                }
                referenceComboBox.EndUpdate();
            }
            else if (project != null && filter != null)
            {
                List<Diagram> diagrams = new List<Diagram>();
                if (filter != null) diagrams = project.FindDiagrams(x => filter(x));
                List<IIdentifiableProjectItem> elements = new List<IIdentifiableProjectItem>();
                if (filter != null) elements = project.FindModelElements(filter).Cast<IIdentifiableProjectItem>().Union(
                    project.FindDiagramElements(filter).Cast<IIdentifiableProjectItem>()).ToList();
                // Only the first 500 matching elements are listed, while all matching diagrams are
                // always included. Union also removes items that appear both as a model element
                // and as a diagram element.
                var values = diagrams.Cast<IIdentifiableProjectItem>().Union(elements.Take(500))
                    .OrderBy(x => string.IsNullOrWhiteSpace(x.Name))
                    .ThenBy(x => x.Name).ToArray();

                referenceComboBox.BeginUpdate();

                referenceComboBox.SetItems(values);
                if (referenceComboBox.AutoCompleteMode != AutoCompleteMode.SuggestAppend)
                    referenceComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                if (referenceComboBox.AutoCompleteSource != AutoCompleteSource.CustomSource)
                    referenceComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                referenceComboBox.AutoCompleteCustomSource.Clear();
                referenceComboBox.AutoCompleteCustomSource.AddRange(
                    values.Select(x => x.Name).Where(x => x != null).Distinct().OrderBy(x => (string)x).ToArray());

                referenceComboBox.EndUpdate();
            }
            updating = false;
        }

        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Clearing does not reset createdElement. An element already made by Confirm is still
            // returned by SelectedReference.
            referenceComboBox.Text = "";
            referenceComboBox.Tag = null;
            OnReferenceSelected(EventArgs.Empty);
            // Clearing counts as a change, but with empty text Confirm still creates nothing.
            wasChanged = true;
        }
        private void ChooseButton_Click(object sender, System.EventArgs e)
        {
            using (var ePicker = new ElementPickerForm(Project, false))
            {
                ePicker.Owner = ParentForm;
                ePicker.ViewMode = this.ViewMode;

                // Fields are offered in the dialog either when ElementType asks for fields or when
                // the type to be created derives from BaseField.
                ePicker.IncludeFields = elementType == ReferencedElementType.Field || newElementType?.IsSubclassOf(typeof(BaseField)) == true;
                if (filter != null)
                {
                    // The dialog may pass null, and the caller's filter is never given a null
                    // item.
                    ePicker.Filter = x => x == null ? false : filter(x);
                }
                else if (typeFilter?.ReferencedElement != null)
                    ePicker.Filter = x => x is UmlObject instance && (object)instance.ClassifierReference == typeFilter.ReferencedElement;

                if (ePicker.ShowDialog() == DialogResult.OK)
                {
                    referenceComboBox.Text = ePicker.SelectedElement?.Name;
                    referenceComboBox.Tag = ePicker.SelectedElement;

                    OnReferenceSelected(EventArgs.Empty);
                    wasChanged = true;
                }
            }
        }

        void UpdateSize()
        {
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateSize();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateSize();
        }

        #endregion

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IIdentifiableProjectItem> References
        {
            get { return references; }
            set 
            { 
                references = value;
                invalidatedData = true;
                UpdateComboBox();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IIdentifiableProjectItem, bool> Filter
        {
            get { return filter; }
            set 
            { 
                filter = value;
                invalidatedData = true;
                UpdateComboBox();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type NewElementType
        {
            get { return newElementType; }
            set { newElementType = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set 
            { 
                project = value;
                invalidatedData = true;
                UpdateComboBox();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IIdentifiableProjectItem SelectedReference
        {
            // An element made by Confirm takes precedence over the combo box's Tag. When neither
            // holds an item, the result is null and UnresolvedText gives back the typed text.
            get { return (IIdentifiableProjectItem)createdElement ?? referenceComboBox.Tag as IIdentifiableProjectItem; }
            set 
            {
                if (value == null) referenceComboBox.Text = "";
                else
                {
                    referenceComboBox.Text = value.Name;
                }
                referenceComboBox.Tag = value;
                referenceComboBox.SelectedValue = value;
            }
        }

        public string UnresolvedText
        {
            get
            {
                if (SelectedReference == null) return referenceComboBox.Text;
                else return null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ReferenceName
        {
            get { return referenceComboBox.Text; }
            set { referenceComboBox.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public UnknownElementBehavior UnknownElementBehavior
        {
            get { return unknownElementBehavior; }
            set { unknownElementBehavior = value; }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Label
        {
            get { return nameLabel.Text; }
            set 
            { 
                nameLabel.Text = value;
                nameLabel.Visible = !string.IsNullOrEmpty(value);
                AdjustReferenceBox();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ReferenceBoxOffset
        {
            get { return nameLabel.Width; }
            set 
            { 
                nameLabel.AutoSize = false;
                nameLabel.Width = value;
                AdjustReferenceBox();
            }
        }

        public string LocalizationKey
        {
            get { return null; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UmlType TypeFilter
        {
            get { return typeFilter; }
            set 
            { 
                typeFilter = value;
                invalidatedData = true;
                UpdateComboBox();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ProjectTreeViewType ViewMode
        {
            get { return viewMode; }
            set { viewMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReferencedElementType ElementType
        {
            get { return elementType; }
            set { elementType = value; }
        }

        System.Windows.Forms.Control.ControlCollection ILocalizableControl.Controls
        {
            get { return Controls; }
        }

        internal Button InspectorBrowseButton => chooseButton;

        internal Button InspectorClearButton => deleteButton;

        internal ThemedComboBox InspectorComboBox => referenceComboBox;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowRemoveReference
        {
            get { return allowRemoveReference; }
            set
            {
                allowRemoveReference = value;
                deleteButton.Visible = allowRemoveReference;
            }
        }
        #endregion

        /// <summary>
        /// Only acts when the text changed since load or the last pick, and the text names no
        /// picked item (Tag is null) and is not blank. Returns null when nothing is to be created,
        /// so the caller must treat null as "no command to run". The created element is kept in
        /// createdElement so SelectedReference returns it after this call.
        /// </summary>
        public Command Confirm()
        {
            if (wasChanged)
            {
                if (referenceComboBox.Tag == null && !string.IsNullOrWhiteSpace(referenceComboBox.Text))
                {
                    if (unknownElementBehavior == UnknownElementBehavior.CreateNewElement || unknownElementBehavior == UnknownElementBehavior.CreateGlueAndElement)
                    {
                        if (newElementType != null)
                        {
                            var name = referenceComboBox.Text;
                            ModelElement newItem = null;
                            try
                            {
                                // First tries a constructor taking (project, name). If that
                                // throws, it falls back to the parameterless constructor,
                                // non-public ones included, and sets Name afterwards. If both
                                // throw, newItem stays null and the method returns null without
                                // creating anything.
                                newItem = (ModelElement)Activator.CreateInstance(newElementType, project, name);
                            }
                            catch
                            {
                                try
                                {
                                    newItem = (ModelElement)Activator.CreateInstance(newElementType, true);
                                    newItem.Name = referenceComboBox.Text;
                                }
                                catch
                                {
                                }
                            }
                            createdElement = newItem;
                            if (createdElement == null) return null;
                            // The element is only built here. It is not added to the project until
                            // the caller runs the returned command, so the add can be undone.
                            return new AddModelElementsCommand(project,
                                new List<IModelElement>() { newItem });
                        }
                    }
                }
            }
            return null;
        }

        private void ReferenceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps createdElement only while the combo box still shows that same object. Any
            // other selection drops it, so SelectedReference does not keep returning an element
            // the user has moved away from.
            if (referenceComboBox.SelectedValue != createdElement)
            {
                createdElement = null;
            }
            referenceComboBox.Tag = referenceComboBox.SelectedValue as IIdentifiableProjectItem;
            OnReferenceSelected(EventArgs.Empty);
            wasChanged = true;
        }

        private void ReferenceComboBox_TextChanged(object sender, EventArgs e)
        {
            wasChanged = true;
        }

        private void AdjustReferenceBox()
        {
            // Button widths and gaps are given at 96 DPI and scaled to the control's current DPI,
            // for example 25 becomes 50 at 200%.
            chooseButton.Width = ApplicationRenderer.Scale(25, this);
            deleteButton.Width = ApplicationRenderer.Scale(25, this);
            panel.Width = ApplicationRenderer.Scale(54, this);
            if (string.IsNullOrEmpty(nameLabel.Text))
            {
                referenceComboBox.Left = 0;
                // The combo box ends a scaled 8-pixel gap to the left of the button panel.
                referenceComboBox.Width = panel.Left - referenceComboBox.Left - ApplicationRenderer.Scale(8, this);
            }
            else
            {
                referenceComboBox.Width = panel.Left - ApplicationRenderer.Scale(8, this) - referenceComboBox.Left;
            }
        }

        private void ReferenceComboBox_Leave(object sender, EventArgs e)
        {
            Choose();
        }

        void Choose()
        {
            // Same rule as in SelectedIndexChanged. Leaving the box or pressing Enter turns the
            // current SelectedValue into the Tag. This means free text with no matching item
            // clears the Tag, and Confirm then treats the text as a new name.
            if (referenceComboBox.SelectedValue != createdElement)
            {
                createdElement = null;
            }
            referenceComboBox.Tag = referenceComboBox.SelectedValue as IIdentifiableProjectItem;
            OnReferenceSelected(EventArgs.Empty);
        }

        private void ReferenceComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Choose();
            }
        }

        /// <summary>
        /// While an update is open, setting the source properties only marks the data invalid.
        /// EndUpdate then does a single rebuild that uses all the new values.
        /// </summary>
        public void BeginUpdate()
        {
            updateStarted = true;
        }

        public void EndUpdate()
        {
            updateStarted = false;
            UpdateComboBox();
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            AdjustReferenceBox();
        }
#endif

        /// <summary>
        /// When the clear button is hidden, the panel only keeps room for the browse button and the
        /// gap.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (allowRemoveReference)
            {
                panel.Width = deleteButton.Width + ApplicationRenderer.Scale(8, this) + chooseButton.Width;
            }
            else
            {
                panel.Width = chooseButton.Width + ApplicationRenderer.Scale(8, this);
            }
        }
    }
}
