/*
 * Dialog that lists each meta-model element type in a tree and shows the stored handwriting
 * definitions for the selected type, with a preview of the chosen one. Selecting a node rebuilds
 * the list from DefinitionDatabase.DefaultDatabase, and selecting a list entry repaints the
 * preview from that definition's bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.MetaModel;
using ElleRen.Drawing;

namespace ElleRen.HandwritingRecognition.Dialogs
{
    public partial class DefinitionsForm : Form
    {
        public DefinitionsForm()
        {
            InitializeComponent();
            BindData();
        }

        /// <summary>
        /// Builds one root node with a child per element type, then binds definitions; nothing is
        /// selected yet at this point, so that first call returns early.
        /// </summary>
        private void BindData()
        {
            var root = objectsTreeView.Nodes.Add("Elements");

            var elementTypes = MetaModel.Instance.ElementTypes;

            foreach (ElementType type in elementTypes)
            {
                var node = new TreeNode();
                node.Text = type.Name;
                node.Tag = type.Id;

                root.Nodes.Add(node);
            }

            BindDefinitions();
        }

        /// <summary>
        /// Rebuilds the list for the selected node; with no selection, or on the root node (which
        /// has no Tag), the old list is left as it is.
        /// </summary>
        private void BindDefinitions()
        {
            if (objectsTreeView.SelectedNode == null)
            {
                return;
            }
            else if (objectsTreeView.SelectedNode.Tag == null)
            {
                return;
            }

            StereotypedType type = (StereotypedType)objectsTreeView.SelectedNode.Tag;

            // Entries are numbered from 1 in database order among matching definitions only, e.g.
            // the third match for a type shows as "Definition 3".
            int count = 1;

            definitionsListBox.Items.Clear();

            foreach (ElementDefinition definition in DefinitionDatabase.DefaultDatabase.Definitions)
            {
                if (definition.ElementType.Equals(type))
                {
                    definitionsListBox.Items.Add(new ObjectComboItem("Definition " + count.ToString(), definition));
                    count++;
                }
            }
        }

        private void objectsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            BindDefinitions();
        }

        private void definitionsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The picture box draws nothing until asked, so a new selection forces a Paint that
            // reads the selected item.
            previewPictureBox.Invalidate();
        }

        private void previewPictureBox_Paint(object sender, PaintEventArgs e)
        {
            ObjectComboItem item = (ObjectComboItem)definitionsListBox.SelectedItem;

            if (item != null)
            {
                ElementDefinition definition = (ElementDefinition)item.ObjectItem;

                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Stretches the 40×40 definition bitmap over the whole picture box; with no
                // selection the box stays blank.
                g.DrawImage(definition.Bitmap, new Rectangle(0, 0, previewPictureBox.Width, previewPictureBox.Height));
            }
        }
    }
}
