/*
 * Shows a tree of the diagram types in the MetaModel singleton, each with child nodes for the
 * element types allowed in it, and returns the user's choice through SelectedTypes. OnLoad calls
 * BindData, which pre-checks children whose type is already in SelectedTypes, so callers set that
 * list before showing the form. Clicking OK replaces the list with the checked element types in
 * multi-selection mode, or with the selected node's type otherwise. An element type allowed in
 * several diagram types gets a node under each of them.
 */
using ElleRen.Core.MetaModel;
using GarreTix.Controls.Base;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace ElleRen.Dialogs.Pickers
{
    public class ElementTypePickerForm: DialogForm

    {
        private Button cancelButton;
        private Button okButton;
        private GarreTix.Controls.FastTree.FastTree typesTree;
        /// <summary>
        /// Defaults to true to match ShowCheckboxes = true in InitializeComponent; the property
        /// setter keeps the two in step.
        /// </summary>
        private bool allowMultiSelection = true;
        /// <summary>
        /// Serves as input before load (which children start checked) and as output after OK.
        /// </summary>
        private List<ElementType> selectedTypes = new List<ElementType>();
        private System.ComponentModel.IContainer components = null;

        #region constructors
        public ElementTypePickerForm()
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            this.SetMinimumSize(197, 204);
        }


        #endregion

        #region event handlers
        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            // Binding after base.OnLoad means any SelectedTypes assigned before the form is shown
            // is reflected in the check marks.
            this.BindData();

        }
        #endregion

        #region localization

        public override string LocalizedFormName
        {
            get
            {
                return "ElementTypePicker";
            }
        }

        #endregion

        #region properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowMultiSelection
        {
            get { return this.allowMultiSelection; }
            set
            {
                allowMultiSelection = value;
                // Checkboxes appear only in multi-selection mode, matching the OK handler, which
                // reads checked nodes in that mode and the selected node otherwise.
                typesTree.ShowCheckboxes = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ElementType> SelectedTypes
        {
            get { return this.selectedTypes; }
            // Stores the caller's list as given, but OK replaces it with a new list, so the
            // caller's list object is not filled in.
            set { this.selectedTypes = value; }
        }
        #endregion

        #region logic

        public void BindData()
        {
            // Clearing first keeps a second BindData call from duplicating nodes.
            this.typesTree.Clear();
            Dictionary<string, DiagramType> diagramTypes = MetaModel.Instance.DiagramTypes;
            List<ElementType> eTypes = MetaModel.Instance.ElementTypes;

            foreach (KeyValuePair<string, DiagramType> kp in diagramTypes)
            {
                DiagramType dtype = kp.Value;
                var node = new GarreTix.Controls.FastTree.FastTreeNode(dtype.Name) { Tag = dtype };
                node.ImageKey = dtype.Type.Name; ;
                this.typesTree.AddNode(node);
                // An element type whose AllowedInDiagrams contains none of the diagram types gets
                // no node and cannot be picked.
                List<ElementType> elements = eTypes.Where(x => x.AllowedInDiagrams.Contains(dtype)).ToList();
                foreach (ElementType type in elements)
                {
                    var child = new GarreTix.Controls.FastTree.FastTreeNode(type.Name) { Tag = type };
                    child.ImageKey = type.Type.Name;
                    node.AddNode(child);
                    // Only element-type children are pre-checked; diagram-type parent nodes are
                    // never checked here.
                    if (selectedTypes.Contains(type))
                        child.IsChecked = true;
                }
             
            }
            // The image list is assigned after the nodes exist; their ImageKey values are the
            // names of dtype.Type and type.Type.
            this.typesTree.ImageList = ElleRen.Core.Icons.ProjectTreeIcons.ImageList;
            this.typesTree.RefreshTree(true);

        }
        #endregion

        #region event handlers
        private void OkButton_Click(object sender, EventArgs e)
        {
            // A fresh list each time OK is clicked; with nothing checked or selected,
            // SelectedTypes ends up empty. Cancel does not run this, so the earlier list is kept.
            this.selectedTypes = new List<ElementType>();

            if (this.allowMultiSelection)
            {
                var typeNodes = typesTree.GetCheckedNodes();
                foreach (var node in typeNodes)
                {
                    // Diagram-type nodes carry a DiagramType tag, so the cast yields null and they
                    // are skipped even when checked. One element type checked under two diagram
                    // types is added twice.
                    var type = node.Tag as ElementType;
                    if (type != null)
                    {
                      this.selectedTypes.Add(type);
                    }
                }
            }
            else
            {
                // With no selected node the null-conditional gives null and the list stays empty.
                var type = typesTree.SelectedNode?.Tag as ElementType;
                if (type != null)
                {
                    this.selectedTypes.Add(type);
                }
            }

        }
        #endregion




        #region window
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.typesTree = new GarreTix.Controls.FastTree.FastTree();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(332, 322);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(251, 322);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // typesTree
            // 
            this.typesTree.AllowDragNode = true;
            this.typesTree.AllowDrop = true;
            this.typesTree.AllowRename = false;
            this.typesTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.typesTree.BackColor = System.Drawing.SystemColors.Window;
            this.typesTree.DefaultNodeIcon = null;
            this.typesTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.typesTree.ImageList = null;
            this.typesTree.ItemHeight = 20;
            this.typesTree.LevelOffset = 20;
            this.typesTree.Location = new System.Drawing.Point(12, 12);
            this.typesTree.Name = "typesTree";
            this.typesTree.SelectedNode = null;
            this.typesTree.ShowCheckboxes = true;
            this.typesTree.ShowSearchBox = true;
            this.typesTree.Size = new System.Drawing.Size(395, 304);
            this.typesTree.TabIndex = 7;
            // 
            // ElementTypePickerForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(419, 357);
            this.Controls.Add(this.typesTree);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElementTypePickerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ElementTypePickerForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
