/*
 * A user control for choosing one project item, either a diagram or a model element, from a combo
 * box or from a picker dialog, or for naming a new model element by typing text. Setting Project
 * or Filter refills the list, but only once both are non-null. The chosen item is kept in the
 * combo box's Tag, and SelectedReference prefers an element made by Confirm. Confirm builds a new
 * element of NewElementType only when no item is in Tag and the text is not blank.
 * ReferenceSelected fires on list selection, on focused typing and after a dialog pick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;
namespace ElleRen.Controls.ReferencePicker {
    public partial class ElementReferenceBox : UserControl, ILocalizableControl {
        #region Members
        /// <summary>
        /// Shared by the list refill and the picker dialog, so both offer the same items.
        /// </summary>
        Func<IProjectItem, bool> filter;
        Type newElementType;
        Project project;
        /// <summary>
        /// Set only by Confirm and never cleared here, so once set it wins over Tag in
        /// SelectedReference.
        /// </summary>
        public IModelElement createdElement;
        #endregion
        #region Public Properties
        /// <summary>
        /// Hidden keeps the designer from writing this delegate into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IProjectItem, bool> Filter {
            get { return filter; }
            set {
                filter = value;
                UpdateComboBox();
            }
        }
        /// <summary>
        /// The type Confirm instantiates; while it is null, Confirm never creates anything.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type NewElementType {
            get { return newElementType; }
            set { newElementType = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project {
            get { return project; }
            set {
                project = value;
                UpdateComboBox();
            }
        }

        /// <summary>
        /// A created element takes precedence over whatever the combo box holds.
        /// </summary>
        public IProjectItem SelectedReference {
            get {
                if (createdElement != null) {
                    return createdElement;
                }
                return referenceComboBox.Tag as IProjectItem;
            }
            set {
                // Text is set before Tag because setting Text can raise TextChanged, which may
                // overwrite Tag; writing Tag last makes the given value stick.
                if (value == null) {
                    referenceComboBox.Text = "";
                }
                else {
                    referenceComboBox.Text = value.Name;
                }
                referenceComboBox.Tag = value;
            }
        }
        public string Label {
            get { return nameLabel.Text; }
            set { nameLabel.Text = value; }
        }
        /// <summary>
        /// Moves the box's left edge and resizes it to leave an 8 px gap before the button, e.g.
        /// button at 264 and offset 115 gives width 264 - 8 - 115 = 141.
        /// </summary>
        public int ReferenceBoxOffset {
            get { return referenceComboBox.Left; }
            set {
                referenceComboBox.Left = value;
                referenceComboBox.Width = chooseButton.Left - 8 - referenceComboBox.Left;
            }
        }
        #endregion
        #region Events
        public delegate void ReferenceSelectedHandler(object sender, EventArgs e);
        
        public string LocalizationKey {
            get { return null; }
        }

        public event ReferenceSelectedHandler ReferenceSelected;
        protected void OnReferenceSelected(EventArgs e) {
            if (ReferenceSelected != null) {
                ReferenceSelected(this, e);
            }
        }
        #endregion
        #region Constructors
        public ElementReferenceBox() {
            InitializeComponent();
            
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Does nothing unless both project and filter are set; the list items are replaced, and
        /// their names are added to the autocomplete source.
        /// </summary>
        void UpdateComboBox() {
            if (project != null && filter != null) {
                List<Diagram> diagrams = project.FindDiagrams(delegate(Diagram x) {
                    return filter(x);
                });
                List<IModelElement> modelItems = project.FindModelElements(filter);
                // Diagrams come first, then at most 500 model elements; Union drops any item
                // already present, by default equality.
                IProjectItem[] components = diagrams.Cast<IProjectItem>().Union(modelItems.Take(500)).ToArray();
                referenceComboBox.Items.Clear();
                referenceComboBox.Items.AddRange(components);
                referenceComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                referenceComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                referenceComboBox.AutoCompleteCustomSource.AddRange(components.Select(delegate(IProjectItem x) {
                    return x.Name;
                }).ToArray());
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Opens the picker with the same filter; on OK, Text is set before Tag for the same reason
        /// as in SelectedReference, and then the event is raised.
        /// </summary>
        private void chooseButton_Click(object sender, EventArgs e) {
            ElementPickerForm picker = new ElementPickerForm(Project, false);
            picker.Filter = delegate(IModelElement x) {
                return filter(x);
            };
            if (picker.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                referenceComboBox.Text = picker.SelectedModelElement.Name;
                referenceComboBox.Tag = picker.SelectedModelElement;
                OnReferenceSelected(EventArgs.Empty);
            }
        }
        #endregion
        #region Public Methods
        public void Localize(string localized){}
        /// <summary>
        /// Returns an AddModelElementsCommand for a new element named by the typed text, or null
        /// when an item is selected, the text is blank or no type is set.
        /// </summary>
        public Command Confirm(){
            if(referenceComboBox.Tag == null && !string.IsNullOrWhiteSpace(referenceComboBox.Text) && newElementType != null){
                var name = referenceComboBox.Text;
                ModelElement element;
                try{
                    // The (project, name) constructor is tried first; any exception sends it to
                    // the fallback below.
                    element = (ModelElement)Activator.CreateInstance(newElementType,project,name);
                }
                catch{
                    // The true argument allows a non-public parameterless constructor, after which
                    // the name is set directly.
                    element = (ModelElement)Activator.CreateInstance(newElementType,true);
                    element.Name = referenceComboBox.Text;
                }
                
                createdElement = element;
                return new AddModelElementsCommand(project, new List<IModelElement>(){element});
            }

            return null;
        }
        #endregion

        /// <summary>
        /// A pick from the list puts that item, or null, into Tag.
        /// </summary>
        private void referenceComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            referenceComboBox.Tag = referenceComboBox.SelectedItem as IProjectItem;
            OnReferenceSelected(EventArgs.Empty);
        }

        /// <summary>
        /// Only user typing counts: Text set from code while unfocused leaves Tag alone. Tag
        /// follows SelectedItem, which may be null for typed text, and Confirm treats a null Tag as
        /// a request to create.
        /// </summary>
        private void referenceComboBox_TextChanged(object sender, EventArgs e) {
            if (referenceComboBox.Focused) {
                referenceComboBox.Tag = referenceComboBox.SelectedItem as IProjectItem;
                OnReferenceSelected(EventArgs.Empty);
            }
        }

    }
}
