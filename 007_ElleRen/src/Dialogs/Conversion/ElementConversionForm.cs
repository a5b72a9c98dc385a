/*
 * Lets the user pick a target element type from a tree and converts the given model elements to
 * it. The constructor stores the project, diagram and elements, then BindTypes fills the tree. If
 * the first element is a relation, only relation types are listed; otherwise only non-relation
 * types are. The types are grouped under every diagram type that allows them, and types with no
 * allowed diagram go under "(Other)". Clicking OK runs PerformConversion, which wraps a
 * ConvertElementCommand and either executes it directly or hands it to the project.
 * ElementTypeListItem is a separate list item that draws an element type and shades it when it is
 * not highlighted.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Lists;
using GarreTix.Common.Utils;
using GarreTix.Controls.FastTree;
using ElleRen.Core;
using ElleRen.Core.Commands.Model;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Icons;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;

namespace ElleRen.Dialogs.Conversion
{
    /// <summary>
    /// Form for converting project elements into another element type.
    /// </summary>
    public class ElementConversionForm : DialogForm
    {
        Project project;
        Diagram diagram;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label typeLabel;
        private GarreTix.Controls.FastTree.FastTree typesTree;

        /// <summary>
        /// Makes the focus move in OnPaint happen once, on the first paint only.
        /// </summary>
        bool firstPaint = true;

        /// <summary>
        /// Gets the localized name of the form, for the purpose of loading and saving its previous location and size.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "ElementConversionForm"; }
        }

        /// <summary>
        /// Set only when PerformConversion finds an ElementType on the selected node. It stays null
        /// if a group node is selected, yet the dialog still closes, because okButton carries
        /// DialogResult.OK.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElementType ChosenElementType { get; private set; }
        /// <summary>
        /// Gets or sets whether to immediately execute the converted changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImmediateExecution { get; set; } = false;

        /// <summary>
        /// The constructor replaces this list with its argument, so the initializer only matters
        /// until then.
        /// </summary>
        List<IModelElement> elements = new List<IModelElement>();

        public ElementConversionForm(Project project, Diagram diagram, List<IModelElement> elements)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(300, 200);

            this.project = project;
            this.diagram = diagram;
            this.elements = elements;

            typesTree.ImageList = ProjectTreeIcons.ImageList;
            // Must come after the fields are assigned, because BindTypes reads elements and
            // diagram.
            BindTypes();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        private void BindTypes()
        {
            ElementType[] types;
            // Only the first element decides the family of types. An empty list gives null here,
            // so non-relation types are shown.
            if (elements.FirstOrDefault() is IAbstractRelation)
                types = MetaModel.Instance.ElementTypes.Where(x => x.Type.HasInterface(typeof(IAbstractRelation))).OrderBy(x => x.Name).ToArray();
            else
                types = MetaModel.Instance.ElementTypes.Where(x => !x.Type.HasInterface(typeof(IAbstractRelation))).OrderBy(x => x.Name).ToArray();

            Dictionary<DiagramType, List<ElementType>> diagramMapping = new Dictionary<DiagramType, List<ElementType>>();
            var noDiagramTypes = new List<ElementType>();

            foreach (ElementType type in types)
            {
                // A type allowed in several diagrams is added under each of those groups, so it
                // can appear more than once in the tree.
                if (type.AllowedInDiagrams.Count > 0)
                {
                    foreach (DiagramType diagram in type.AllowedInDiagrams)
                    {
                        if (!diagramMapping.ContainsKey(diagram))
                            diagramMapping.Add(diagram, new List<ElementType>());
                        diagramMapping[diagram].Add(type);
                    }
                }
                else
                {
                    noDiagramTypes.Add(type);
                }
            }

            //Gather usage stats
            var usageStats = diagramMapping.ToDictionary(x => x, y => diagram.Elements.Count(e => y.Value.Any(x => x.Id == e.TypeName)));

            //Sort the array (from MetaModel - Alphabetically) related to the number of elements each diagram has of that type
            foreach (var kvp in diagramMapping.OrderByDescending(x => x.Key.Id == diagram.TypeName).ThenByDescending(x=>usageStats[x]).ThenBy(x=>x.Key.Name))
            {
                // Groups are ordered with the current diagram's own type first, then by usage
                // count, then by name. Usage is the number of diagram elements whose TypeName
                // equals the Id of any type in the group. For example, if the diagram holds 3
                // elements of group A's types and 1 of group B's, A comes before B.
                var rootNode = typesTree.AddNode(new FastTreeNode(kvp.Key.Name) { Tag = kvp.Key, ImageKey = kvp.Key.Type.Name });

                foreach (ElementType t in kvp.Value)
                {
                    rootNode.AddNode(new FastTreeNode(t.Name) { Tag = t, ImageKey = t.IconKey });
                }
                // usageStats is keyed by these same pairs, so the lookup always succeeds. Groups
                // already used in the diagram start expanded.
                if (usageStats.ContainsKey(kvp) && usageStats[kvp] > 0)
                    rootNode.IsExpanded = true;
            }
            var rootNode2 = typesTree.AddNode(new FastTreeNode("(Other)"));
            // Distinct drops repeated types. The Id is added to the label to tell apart entries
            // with the same name.
            foreach (var type in noDiagramTypes.Distinct())
            {
                rootNode2.AddNode(new FastTreeNode(type.Name + " (" + type.Id + ")") { Tag = type, ImageKey = type.IconKey });
            }
            // Preselects the UmlClass entry. Because the tree allows multiple selection and a type
            // may appear under several groups, more than one node can be selected.
            typesTree.SelectNodes(x => ((x.Tag as ElementType)?.Type == typeof(UmlClass)));
            // "(Other)" is always added, so First() has a node to expand: the top-ranked diagram
            // group, or "(Other)" if there are no groups.
            typesTree.Nodes.First().Expand();
            typesTree.RefreshTree(true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (firstPaint)
            {
                // Puts the cursor in the tree's search box so the user can start typing a type
                // name right away.
                typesTree.Focus();
                typesTree.FocusSearch();
                firstPaint = false;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            PerformConversion();
        }

        /// <summary>
        /// Actually performs the conversion
        /// </summary>
        private void PerformConversion()
        {
            // Diagram group nodes carry a DiagramType tag, so the cast gives null and nothing is
            // converted.
            ElementType elementType = (typesTree.SelectedNode?.Tag as ElementType);
            if (elementType == null)
                return;
            ChosenElementType = elementType;
            Type type = elementType.Type;

            List<Command> commands = new List<Command>();
            // Only elements that are ModelElementBase are passed on; any others in the list are
            // left out.
            ConvertElementCommand command = new ConvertElementCommand(elements.OfType<ModelElementBase>().ToList(), type);
            commands.Add(command);

            // With ImmediateExecution, each command runs by itself instead of through
            // project.Execute as one named group.
            if (ImmediateExecution)
            {
                foreach (var c in commands)
                    c.Execute();
            }
            else
            {
                // The group is named "ConvertTo" plus the chosen type's name.
                CombinedCommand group = new CombinedCommand("ConvertTo" + elementType.Name, commands);
                project.Execute(group);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            typeLabel = new System.Windows.Forms.Label();
            typesTree = new GarreTix.Controls.FastTree.FastTree();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(393, 253);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(312, 253);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // typeLabel
            // 
            typeLabel.AutoSize = true;
            typeLabel.Location = new System.Drawing.Point(12, 15);
            typeLabel.Name = "typeLabel";
            typeLabel.Size = new System.Drawing.Size(45, 15);
            typeLabel.TabIndex = 0;
            typeLabel.Text = "##Type";
            // 
            // typesTree
            // 
            typesTree.AllowDragNode = true;
            typesTree.AllowDrop = true;
            typesTree.AllowMultipleNodesSelection = true;
            typesTree.AllowRename = false;
            typesTree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            typesTree.BackColor = System.Drawing.SystemColors.Window;
            typesTree.CheckAlsoNestedNodes = false;
            typesTree.DefaultNodeIcon = null;
            typesTree.ForeColor = System.Drawing.SystemColors.WindowText;
            typesTree.ImageList = null;
            typesTree.ItemHeight = 20;
            typesTree.LevelOffset = 20;
            typesTree.Location = new System.Drawing.Point(12, 33);
            typesTree.Name = "typesTree";
            typesTree.SelectedNode = null;
            typesTree.ShowCheckboxes = false;
            typesTree.ShowHorizontalScrollbar = true;
            typesTree.ShowSearchBox = true;
            typesTree.Size = new System.Drawing.Size(456, 205);
            typesTree.TabIndex = 1;
            // 
            // ElementConversionForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(480, 288);
            MinimumSize = new System.Drawing.Size(300, 200);
            Controls.Add(typeLabel);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(typesTree);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ElementConversionForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ElementConversionForm";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Item for the list of element types
    /// </summary>
    public class ElementTypeListItem : GarreTix.Controls.EnhancedList.IconListItem
    {
        /// <summary>
        /// When false, DrawContent shades the item's background.
        /// </summary>
        bool isHiglighted = false;
        public ElementType ElementType
        {
            get { return Tag as ElementType; }
        }

        public ElementTypeListItem(ElementType elementType, bool isHiglighted)
        {
            Tag = elementType;
            Text = elementType.ToString();
            this.isHiglighted = isHiglighted;
        }
        /// <summary>
        /// Overrides DrawContent to shade the background of items that are not highlighted.
        /// </summary>
        /// <param name="g">A Graphics object to render onto.</param>
        /// <param name="isHover">True is the item is being hovered.</param>
        /// <param name="isSelected">True if the item is selected.</param>
        /// <param name="bounds">A Rectangle representing where on the target graphics to render to.</param>
        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            if (!isHiglighted)
            {
                // Draws a translucent fill (alpha 80 of 255) in the text colour picked to contrast
                // with the list background. It is drawn before the base content, so the text and
                // icon stay on top of the shade.
                g.FillRectangle(new SolidBrush(Color.FromArgb(80, GarreTix.Common.Drawing.DrawingUtils.GetContrastTextColor(GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.ListBackgroundColor))), bounds);
            }
            base.DrawContent(g, isHover, isSelected, bounds);
        }

        protected override Image GetIcon(float zoom)
        {
            int size = GetIconSize(zoom);
            // The icon is looked up by the CLR type's name, not by the element type's IconKey.
            return ProjectTreeIcons.ImageList.GetImage(ElementType.Type.Name, size, Owner.DeviceDpi, null);
        }

        protected override int GetIconSize(float zoom)
        {
            // Without an owner, the icon is 16 scaled by zoom. With one, it follows the row height
            // instead: an ItemHeight of 24 gives 20.
            int size = GarreTix.Common.Gui.Rendering.ApplicationRenderer.Scale(16, zoom);
            if (Owner != null)
                size = Owner.ItemHeight - 4;
            return size;
        }

        protected override bool IsDisposableIcon()
        {
            // Icons come from the shared ProjectTreeIcons image list, so they are reported as not
            // disposable.
            return false;
        }
    }
}
