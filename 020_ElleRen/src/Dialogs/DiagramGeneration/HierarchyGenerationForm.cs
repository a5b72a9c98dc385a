/*
 * Builds a new diagram from indented text. When OK is clicked, okButton_Click creates a diagram of
 * the chosen type in the folder passed to the constructor. ParseHierarchy turns the text's
 * indentation into a tree of HierarchyNode objects under a root that has no text of its own.
 * HierarchyLayout then positions that tree and adds it to the diagram, using the chosen box type,
 * connector type and direction. The caller reads the diagram from DiagramResult after the dialog
 * closes. If the HierarchyImportRuleEditor feature is unavailable, the form disables itself and
 * closes as soon as it is activated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.Layouts.Hierarchy;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.DiagramGeneration
{
    public partial class HierarchyGenerationForm : EnhancedForm
    {
        private bool directionFromParentToChild = true;

        /// <summary>
        /// Folder the generated diagram is created in; it also supplies the unique id for that
        /// diagram.
        /// </summary>
        private Folder folder;

        /// <summary>
        /// Creates new instance of <see cref="HierarchyGenerationForm"/>.
        /// </summary>
        /// <param name="folder">Folder for new diagram.</param>
        public HierarchyGenerationForm(Folder folder)
        {
            this.InitializeComponent();

            this.folder = folder;

            // Runs after InitializeComponent because the combo boxes exist only once it has run;
            // these calls preselect flowchart types as the defaults.
            this.diagramTypeComboBox.SelectDiagramType("flowchart");
            this.boxTypeComboBox.SelectElementType("flowchart-process");
            this.relationshipTypeComboBox.SelectElementType("flowchart-flow");
        }

        /// <summary>
        /// Gets form name.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "HierarchyGenerationForm"; }
        }

        /// <summary>
        /// Gets or sets generator result - the diagram.
        /// </summary>
        public Diagram DiagramResult { get; set; }

        /// <summary>
        /// Handles activation of form.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Close is posted with BeginInvoke so it runs from the message queue after activation
            // handling has returned, and Enabled = false blocks input until then.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.HierarchyImportRuleEditor))
            {
                this.Enabled = false;
                this.BeginInvoke(new MethodInvoker(this.CloseIt));
            }
        }

        /// <summary>
        /// Closes form.
        /// </summary>
        private void CloseIt()
        {
            this.Close();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Read from the radio button at click time, so the field's initial value of true is
            // replaced before it is passed on below.
            this.directionFromParentToChild = this.fromParentToChildRadioButton.Checked;

            // Create diagram.
            this.DiagramResult = Diagram.CreateDiagramByTypeName(this.diagramTypeComboBox.SelectedDiagramType.Id, this.folder, this.folder.GenerateUniqueId());

            // Parse indented input as hierarchy.
            var root = this.ParseHierarchy(this.inputTextBox.Text);

            // Calculate hierarchy level positions.
            HierarchyLayout.LayoutHierarchy(root, 0, 0);

            // Add hierarchy to diagram.
            HierarchyLayout.AddHierarchyToDiagram(this.DiagramResult, root, this.boxTypeComboBox.SelectedElementType.Type, this.relationshipTypeComboBox.SelectedElementType.Type, null, this.directionFromParentToChild);
        }

        /// <summary>
        /// Takes text with indented lines and returns hierarchify result.
        /// </summary>
        /// <param name="text">Text to hierarchify.</param>
        /// <returns>Hierarchify results.</returns>
        private HierarchyNode ParseHierarchy(string text)
        {
            // Empty entries are kept here and skipped inside the loop.
            var lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            // The indent symbol is detected once from all lines, and each line's level is then
            // counted in units of that symbol.
            var indentSymbol = GarreTix.Common.Utils.StringUtils.IdentifyIndentSymbol(lines);

            // stack holds the parents of the enclosing levels, last is the node new lines are
            // added under, and lastContainer is the node most recently returned by Add, which
            // becomes the parent if the next line is deeper.
            var stack = new Stack<HierarchyNode>();

            var root = new HierarchyNode(null);

            var last = root;
            var lastContainer = (HierarchyNode)null;

            var currentIndent = 0;

            foreach (var line in lines)
            {
                var cleared = GarreTix.Common.Utils.StringUtils.RemoveIndentSymbols(line, indentSymbol).Trim();
                // Lines that are empty after the indent is removed are skipped and do not change
                // the current level.
                if (cleared.Length == 0)
                {
                    continue;
                }

                var indent = GarreTix.Common.Utils.StringUtils.GetIndentLevel(line, indentSymbol);
                // Any increase in indent pushes exactly one level. For example, with lines A then
                // a one-level-indented B, B has indent 1: root is pushed, A becomes last, and B is
                // added under A. If nothing has been added yet, lastContainer is null, so last
                // becomes null.
                if (currentIndent < indent)
                {
                    stack.Push(last);
                    last = lastContainer;

                    currentIndent = indent;
                }
                else if (currentIndent > indent)
                {
                    // Pops one entry per level of difference, bounded by the stack size. For lines
                    // A, indented B, indented C, then D: D at indent 0 pops once, restoring root
                    // as last, so D becomes a sibling of A. With an empty stack, currentIndent
                    // stays unchanged.
                    if (stack.Count > 0)
                    {
                        for (var i = 0; i < currentIndent - indent; ++i)
                        {
                            if (stack.Count > 0)
                            {
                                last = stack.Pop();
                            }
                        }

                        currentIndent = indent;
                    }
                }

                // last is null only after stepping deeper before any node was added; such lines
                // are not added.
                if (last != null)
                {
                    lastContainer = last.Add(cleared);
                }
            }

            // Top-level lines of the text are the root's direct children.
            return root;
        }

        private void HierarchyGenerationForm_Load(object sender, EventArgs e)
        {

        }

        private void fromChildToParentRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
