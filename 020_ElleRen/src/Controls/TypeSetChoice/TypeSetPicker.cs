/*
 * A combo box and a button that let the user pick one of a project's used type sets by name.
 * Setting Project fills the list with the type set names. Choosing an entry, by hand or after the
 * types dialog opened by the button, looks up the matching type set and raises TypeSetChanged.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

#endregion

namespace ElleRen.Controls.TypeSetChoice
{
    public partial class TypeSetPicker : UserControl
    {
        #region Fields (3)

        private Project project;
        private TypeSet typeSet;
        private string typeSetName;

        #endregion Fields

        #region Constructors (1)

        public TypeSetPicker()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Properties (3)

        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                InitializeTypeSets();
            }
        }

        public TypeSet TypeSet
        {
            get { return typeSet; }
            set { typeSet = value; }
        }

        public string TypeSetName
        {
            // Until a selection resolves a type set, the getter returns the name last assigned.
            // After that, the resolved set's own name is returned.
            get { return typeSet == null ? typeSetName : typeSet.Name; }
            set
            {
                typeSetName = value;
                // Set this after Project, because setting Project clears and refills the list.
                typeSetComboBox.SetSelectedValue(typeSetName);
            }
        }

        #endregion Properties

        #region Events and Delegates (1)

        public event TypeSetChangedEventHandler TypeSetChanged;

        protected void OnTypeSetChanged(EventArgs e)
        {
            if (TypeSetChanged != null)
                TypeSetChanged(this, e);
        }

        #endregion Events and Delegates

        #region Methods (3)

        // Private Methods (3) 

        private void chooseButton_Click(object sender, EventArgs e)
        {
            if (project == null)
                return;

            var picker = new Dialogs.Lists.TypesForm(project.TypeManager);
            if (picker.ShowDialog() == DialogResult.OK)
            {
                // The dialog may have changed which type sets are used, so the list is rebuilt
                // before reselecting. If nothing ends up selected, the first entry is chosen,
                // which fires SelectedIndexChanged.
                InitializeTypeSets();
                if (picker.SelectedTypeSet != null)
                    typeSetComboBox.SetSelectedValue(picker.SelectedTypeSet.Name);
                if (typeSetComboBox.SelectedItem == null && typeSetComboBox.Items.Count > 0)
                    typeSetComboBox.SelectedIndex = 0;
            }
        }

        private void InitializeTypeSets()
        {
            if (project == null)
                return;

            typeSetComboBox.Items.Clear();
            typeSetComboBox.Items.AddRange(project.TypeManager.UsedTypeSets.Select(x => x.Name).ToArray());
        }

        private void typeSetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is null when no item is selected, and the lookup below then receives null.
            typeSetName = typeSetComboBox.SelectedItem as string;
            typeSet = project.TypeManager.GetTypeSet(typeSetName);
            OnTypeSetChanged(EventArgs.Empty);
        }

        #endregion Methods
    }
}
