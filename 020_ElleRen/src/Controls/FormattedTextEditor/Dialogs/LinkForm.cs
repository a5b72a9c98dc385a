/*
 * A dialog for picking the target of a link and an optional caption for it. The target is either a
 * project element from a hierarchical tree or a use case flow event from a second tree. The
 * constructors fill both pickers through BindData. OnLoad checks one of the two radio buttons, and
 * UpdateVisiblePanel shows the matching panel. Selecting a node in either tree goes through
 * GetSelectedObject into selectedObject and copies the object's default name into the caption box.
 * The OK click recomputes the selection and stores the caption only when it differs from that
 * default name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.Base;
using GarreTix.Controls.FastTree;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectTreeCreation;
using ElleRen.ProjectTreeCreation.Strategies;
using ElleRen.Lists;

namespace ElleRen.Controls.FormattedTextEditor.Dialogs
{
  public class LinkForm : DialogForm
  {
    #region private _fields
    private Project project;
    private UmlUseCase activeUseCase;
    /// <summary>
    /// Holds the current pick, written by both AfterSelect handlers and by the OK click, and read
    /// back through SelectedObject.
    /// </summary>
    private ILinkableObject selectedObject;
    /// <summary>
    /// Null or empty means "use the object's default name", as the LinkCaption getter does.
    /// </summary>
    private string linkCaption;
    #endregion

    #region Public properties
    /// <summary>
    /// This form's localized name.
    /// </summary>
    public override string LocalizedFormName
    {
      get { return "LinkForm"; }
    }

    public ILinkableObject SelectedObject
    {
      get { return selectedObject; }
      // Matches a node whose Tag is the object itself or a ConcreteDiagramElement whose
      // ModelElement is the object. The first match wins, and with no match the tree selection is
      // left unchanged.
      set
      {
        selectedObject = value;

        // Find tree node which corresponds to this object and select it
        FastTreeNode treeNode =
          elementTree.FindNodes(x => x.Tag == selectedObject || x.Tag is ConcreteDiagramElement && ((ConcreteDiagramElement)x.Tag).ModelElement == SelectedObject).
          FirstOrDefault();
        if (treeNode != null)
        {
          elementTree.SelectNode(treeNode, true);
          elementTree.ExpandToSelected();
          elementTree.ScrollToSelected();
        }
      }
    }

    public string LinkCaption
    {
      get
      {
        // With no selected object this returns linkCaption as stored, which may be null. With an
        // object and an empty caption it falls back to the object's default name.
        if (selectedObject != null && string.IsNullOrEmpty(linkCaption))
        {
          return selectedObject.GetName(LinkableObjectNameFormat.Default);
        }

        return linkCaption;
      }
      set
      {
        linkCaption = value;
        // Also pushes the value into the text box, so the box and the field agree until the user
        // edits the box.
        captionTextBox.Text = linkCaption;
      }
    }
    #endregion

    #region constructors
    public LinkForm(Project project, bool showUseCaseFlowEvents)
    {
      InitializeComponent();
      this.project = project;
      // Hiding linkedObjectTypePanel removes both radio buttons, so the user cannot switch away
      // from the mode that OnLoad picks.
      if (showUseCaseFlowEvents)
      {
        flowEventRadioButton.Visible = true;
        linkedObjectTypePanel.Visible = true;
      }
      else
      {
        flowEventRadioButton.Visible = false;
        linkedObjectTypePanel.Visible = false;
      }

      BindData();
    }

    public LinkForm(Project project, UmlUseCase activeUseCase):this(project, true)
    {
      this.activeUseCase = activeUseCase;
    }

    public LinkForm(Project project, bool showUseCaseFlowEvents, IModelElement activeElement):this(project, showUseCaseFlowEvents)
    {
      // Only a use case is kept. Any other element leaves activeUseCase null, so OnLoad starts in
      // element mode.
      if (activeElement is UmlUseCase)
      {
        this.activeUseCase = activeElement as UmlUseCase;
      }
    }
    #endregion

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Checking a radio button raises CheckedChanged, but UpdateVisiblePanel is still called
      // directly afterwards.
      if (activeUseCase != null)
      {
        flowEventRadioButton.Checked = true;
      }
      else
      {
        elementRadioButton.Checked = true;
      }

      UpdateVisiblePanel();
    }

    private void BindData()
    {
      BindElements();
      BindUseCases();
    }

    private void BindUseCases()
    {
      // The lambda keeps only UmlUseCase instances. The combo box then shows them, and selecting
      // one fires useCaseComboBox_SelectedIndexChanged, which fills the flow event tree.
      IModelElement[] useCases = project.GetElements(true, true, true, x => x is UmlUseCase).ToArray();
      useCaseComboBox.Items.AddRange(useCases);
      useCaseComboBox.SelectedItem = activeUseCase;
    }

    private void BindElements()
    {
      // The tree holds diagrams, entities and relations, and excludes element details, groups and
      // comments.
      ProjectTreeCreationBase treeCreationStrategy = new HierarchicalProjectTreeStrategy(elementTree);
      treeCreationStrategy.IncludingDiagrams = true;
      treeCreationStrategy.IncludingElementDetails = false;
      treeCreationStrategy.IncludingEntities = true;
      treeCreationStrategy.IncludingGroups = false;
      treeCreationStrategy.IncludingRelations = true;
      treeCreationStrategy.IncludingComments = false;

      treeCreationStrategy.FillTreeView(project);
      // Collapses everything first, so that Expand(2, true) starts from a fully collapsed tree.
      elementTree.CollapseAll(false);
      elementTree.Expand(2, true);

      elementTree.ImageList = ProjectTreeIcons.ImageList;
    }

    private void elementTree_Paint(object sender, PaintEventArgs e)
    {
    }

    private void stepRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      UpdateVisiblePanel();
    }

    private void elementRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      UpdateVisiblePanel();
    }

    /// <summary>
    /// Both radio handlers route here. The two buttons share linkedObjectTypePanel, so checking one
    /// unchecks the other and at most one content panel is visible.
    /// </summary>
    private void UpdateVisiblePanel()
    {
      stepPanel.Visible = flowEventRadioButton.Checked;
      elementPanel.Visible = elementRadioButton.Checked;
    }

    private void useCaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A null or non-use-case item leaves the flow event tree as it is.
      UmlUseCase useCase = useCaseComboBox.SelectedItem as UmlUseCase;
      if (useCase != null)
      {
        BindUseCase(useCase);
      }
    }

    private void BindUseCase(UmlUseCase useCase)
    {
      // Clearing first keeps nodes from a previously chosen use case out of the tree. The root
      // node gets no Tag, so selecting it yields no linkable object.
      flowEventsFastTree.Clear();
      FastTreeNode useCaseNode = new FastTreeNode(useCase.Name);
      flowEventsFastTree.AddNode(useCaseNode);

      BindFlowEvents(useCaseNode, useCase.FlowEvents);
      flowEventsFastTree.RefreshTree();
      flowEventsFastTree.Expand(1, false);
    }

    private void BindFlowEvents(FastTreeNode parentNode, IEnumerable<UmlUseCaseFlowEvent> flowEvents)
    {
      foreach (UmlUseCaseFlowEvent flowEvent in flowEvents)
      {
        // For example, CustomID "2.1", Name "Login" and description text "User enters" give "2.1:
        // Login - User enters". The Tag holds the event that GetSelectedObject returns.
        FastTreeNode node = new FastTreeNode(flowEvent.CustomID + ": " + flowEvent.Name + " - " + flowEvent.Description.Text);
        node.Tag = flowEvent;
        parentNode.AddNode(node);

        if (flowEvent.SubEvents.Count > 0)
        {
          // Recursion mirrors the SubEvents nesting, one tree level per sub-event level.
          BindFlowEvents(node, flowEvent.SubEvents);
        }
      }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      // okButton has DialogResult.OK, so the form closes after this handler stores the final pick.
      selectedObject = GetSelectedObject();

      // If the text equals the default name, null is stored and the getter recomputes that name.
      // An empty box stores an empty string, which the getter also treats as "use the name".
      if (selectedObject != null && captionTextBox.Text != selectedObject.GetName(LinkableObjectNameFormat.Default))
      {
        linkCaption = captionTextBox.Text;
      }
      else
      {
        linkCaption = null;
      }
    }

    private ILinkableObject GetSelectedObject()
    {
      // Only the tree of the checked mode is consulted, so a selection left in the hidden tree is
      // ignored.
      if (flowEventRadioButton.Checked)
      {
        if (flowEventsFastTree.SelectedNode != null)
        {
          return flowEventsFastTree.SelectedNode.Tag as ILinkableObject;
        }
      }
      else if (elementRadioButton.Checked)
      {
        if (elementTree.SelectedNode != null)
        {
          // A Tag that is neither linkable nor a concrete diagram element returns null. For a
          // diagram element, its ModelElement is returned.
          if (elementTree.SelectedNode.Tag is ILinkableObject)
          {
            return elementTree.SelectedNode.Tag as ILinkableObject;
          }
          else if (elementTree.SelectedNode.Tag is IConcreteDiagramElement)
          {
            return ((IConcreteDiagramElement)elementTree.SelectedNode.Tag).ModelElement;
          }
        }
      }

      return null;
    }

    private void elementTree_AfterSelect(object sender, NodeEventArgs e)
    {
      // A new selection overwrites whatever the user typed into the caption box.
      selectedObject = GetSelectedObject();
      if (selectedObject != null)
      {
        captionTextBox.Text = selectedObject.GetName(LinkableObjectNameFormat.Default);
      }
    }

    private void flowEventsFastTree_AfterSelect(object sender, NodeEventArgs e)
    {
      // This mirrors elementTree_AfterSelect. GetSelectedObject reads from this tree only while
      // the flow event radio button is checked.
      selectedObject = GetSelectedObject();
      if (selectedObject != null)
      {
        captionTextBox.Text = selectedObject.GetName(LinkableObjectNameFormat.Default);
      }
    }

    #region Designer
    #region Fields
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private Button okButton;
    private Button cancelButton;
    private RadioButton flowEventRadioButton;
    private RadioButton elementRadioButton;
    private FastTree flowEventsFastTree;
    private ComboBox useCaseComboBox;
    private Label useCaseLabel;
    private Panel stepPanel;
    private Panel linkedObjectTypePanel;
    private Panel panel2;
    private Panel elementPanel;
    private FastTree elementTree;
    private Label captionLabel;
    private TextBox captionTextBox;
    #endregion

    #region Clean up
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed only on explicit disposal. The base class then releases
      // the form's own resources.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Initialize
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      okButton = new System.Windows.Forms.Button();
      cancelButton = new System.Windows.Forms.Button();
      flowEventRadioButton = new System.Windows.Forms.RadioButton();
      elementRadioButton = new System.Windows.Forms.RadioButton();
      flowEventsFastTree = new GarreTix.Controls.FastTree.FastTree();
      useCaseComboBox = new System.Windows.Forms.ComboBox();
      useCaseLabel = new System.Windows.Forms.Label();
      stepPanel = new System.Windows.Forms.Panel();
      linkedObjectTypePanel = new System.Windows.Forms.Panel();
      panel2 = new System.Windows.Forms.Panel();
      captionLabel = new System.Windows.Forms.Label();
      captionTextBox = new System.Windows.Forms.TextBox();
      elementPanel = new System.Windows.Forms.Panel();
      elementTree = new GarreTix.Controls.FastTree.FastTree();
      stepPanel.SuspendLayout();
      linkedObjectTypePanel.SuspendLayout();
      panel2.SuspendLayout();
      elementPanel.SuspendLayout();
      SuspendLayout();
      // 
      // okButton
      // 
      okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      okButton.Location = new System.Drawing.Point(233, 36);
      okButton.Name = "okButton";
      okButton.Size = new System.Drawing.Size(75, 23);
      okButton.TabIndex = 3;
      okButton.Text = "%%Buttons.Ok";
      okButton.UseVisualStyleBackColor = true;
      okButton.Click += new System.EventHandler(okButton_Click);
      // 
      // cancelButton
      // 
      cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      cancelButton.Location = new System.Drawing.Point(314, 36);
      cancelButton.Name = "cancelButton";
      cancelButton.Size = new System.Drawing.Size(75, 23);
      cancelButton.TabIndex = 4;
      cancelButton.Text = "%%Buttons.Cancel";
      cancelButton.UseVisualStyleBackColor = true;
      // 
      // flowEventRadioButton
      // 
      flowEventRadioButton.AutoSize = true;
      flowEventRadioButton.Location = new System.Drawing.Point(174, 0);
      flowEventRadioButton.Name = "flowEventRadioButton";
      flowEventRadioButton.Size = new System.Drawing.Size(132, 17);
      flowEventRadioButton.TabIndex = 1;
      flowEventRadioButton.TabStop = true;
      flowEventRadioButton.Text = "##UseCaseFlowEvent";
      flowEventRadioButton.UseVisualStyleBackColor = true;
      flowEventRadioButton.CheckedChanged += stepRadioButton_CheckedChanged;
      // 
      // elementRadioButton
      // 
      elementRadioButton.AutoSize = true;
      elementRadioButton.Location = new System.Drawing.Point(0, 0);
      elementRadioButton.Name = "elementRadioButton";
      elementRadioButton.Size = new System.Drawing.Size(77, 17);
      elementRadioButton.TabIndex = 0;
      elementRadioButton.TabStop = true;
      elementRadioButton.Text = "##Element";
      elementRadioButton.UseVisualStyleBackColor = true;
      elementRadioButton.CheckedChanged += elementRadioButton_CheckedChanged;
      // 
      // flowEventsFastTree
      // 
      flowEventsFastTree.AllowDragNode = true;
      flowEventsFastTree.AllowDrop = true;
      flowEventsFastTree.AllowRename = false;
      flowEventsFastTree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      flowEventsFastTree.BackColor = System.Drawing.SystemColors.Window;
      flowEventsFastTree.DefaultNodeIcon = null;
      flowEventsFastTree.ForeColor = System.Drawing.SystemColors.WindowText;
      flowEventsFastTree.ImageList = null;
      flowEventsFastTree.ItemHeight = 20;
      flowEventsFastTree.LevelOffset = 20;
      flowEventsFastTree.Location = new System.Drawing.Point(0, 30);
      flowEventsFastTree.Name = "flowEventsFastTree";
      flowEventsFastTree.SelectedNode = null;
      flowEventsFastTree.ShowCheckboxes = false;
      flowEventsFastTree.ShowSearchBox = true;
      flowEventsFastTree.Size = new System.Drawing.Size(389, 240);
      flowEventsFastTree.TabIndex = 2;
      flowEventsFastTree.AfterSelect += flowEventsFastTree_AfterSelect;
      // 
      // useCaseComboBox
      // 
      useCaseComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      useCaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      useCaseComboBox.FormattingEnabled = true;
      useCaseComboBox.Location = new System.Drawing.Point(108, 3);
      useCaseComboBox.Name = "useCaseComboBox";
      useCaseComboBox.Size = new System.Drawing.Size(281, 21);
      useCaseComboBox.TabIndex = 1;
      useCaseComboBox.SelectedIndexChanged += useCaseComboBox_SelectedIndexChanged;
      // 
      // useCaseLabel
      // 
      useCaseLabel.AutoSize = true;
      useCaseLabel.Location = new System.Drawing.Point(-3, 6);
      useCaseLabel.Name = "useCaseLabel";
      useCaseLabel.Size = new System.Drawing.Size(64, 13);
      useCaseLabel.TabIndex = 0;
      useCaseLabel.Text = "##UseCase";
      // 
      // stepPanel
      // 
      stepPanel.Controls.Add(flowEventsFastTree);
      stepPanel.Controls.Add(useCaseLabel);
      stepPanel.Controls.Add(useCaseComboBox);
      stepPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      stepPanel.Location = new System.Drawing.Point(12, 40);
      stepPanel.Name = "stepPanel";
      stepPanel.Size = new System.Drawing.Size(389, 270);
      stepPanel.TabIndex = 2;
      stepPanel.Visible = false;
      // 
      // linkedObjectTypePanel
      // 
      linkedObjectTypePanel.Controls.Add(elementRadioButton);
      linkedObjectTypePanel.Controls.Add(flowEventRadioButton);
      linkedObjectTypePanel.Dock = System.Windows.Forms.DockStyle.Top;
      linkedObjectTypePanel.Location = new System.Drawing.Point(12, 12);
      linkedObjectTypePanel.Name = "linkedObjectTypePanel";
      linkedObjectTypePanel.Size = new System.Drawing.Size(389, 28);
      linkedObjectTypePanel.TabIndex = 10;
      // 
      // panel2
      // 
      panel2.Controls.Add(captionLabel);
      panel2.Controls.Add(captionTextBox);
      panel2.Controls.Add(cancelButton);
      panel2.Controls.Add(okButton);
      panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel2.Location = new System.Drawing.Point(12, 310);
      panel2.Name = "panel2";
      panel2.Size = new System.Drawing.Size(389, 59);
      panel2.TabIndex = 10;
      // 
      // captionLabel
      // 
      captionLabel.AutoSize = true;
      captionLabel.Location = new System.Drawing.Point(3, 10);
      captionLabel.Name = "captionLabel";
      captionLabel.Size = new System.Drawing.Size(57, 13);
      captionLabel.TabIndex = 6;
      captionLabel.Text = "##Caption";
      // 
      // captionTextBox
      // 
      captionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      captionTextBox.Location = new System.Drawing.Point(90, 7);
      captionTextBox.Name = "captionTextBox";
      captionTextBox.Size = new System.Drawing.Size(299, 20);
      captionTextBox.TabIndex = 5;
      // 
      // elementPanel
      // 
      elementPanel.Controls.Add(elementTree);
      elementPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      elementPanel.Location = new System.Drawing.Point(12, 40);
      elementPanel.Name = "elementPanel";
      elementPanel.Size = new System.Drawing.Size(389, 270);
      elementPanel.TabIndex = 11;
      // 
      // elementTree
      // 
      elementTree.AllowDragNode = true;
      elementTree.AllowDrop = true;
      elementTree.AllowRename = false;
      elementTree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      elementTree.BackColor = System.Drawing.SystemColors.Window;
      elementTree.DefaultNodeIcon = null;
      elementTree.ForeColor = System.Drawing.SystemColors.WindowText;
      elementTree.ImageList = null;
      elementTree.ItemHeight = 20;
      elementTree.LevelOffset = 20;
      elementTree.Location = new System.Drawing.Point(0, 0);
      elementTree.Name = "elementTree";
      elementTree.SelectedNode = null;
      elementTree.ShowCheckboxes = false;
      elementTree.ShowSearchBox = true;
      elementTree.Size = new System.Drawing.Size(389, 270);
      elementTree.TabIndex = 10;
      elementTree.AfterSelect += elementTree_AfterSelect;
      // 
      // LinkForm
      // 
      AcceptButton = okButton;
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      CancelButton = cancelButton;
      ClientSize = new System.Drawing.Size(413, 381);
      Controls.Add(elementPanel);
      Controls.Add(stepPanel);
      Controls.Add(linkedObjectTypePanel);
      Controls.Add(panel2);
      Location = new System.Drawing.Point(0, 0);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "LinkForm";
      Padding = new System.Windows.Forms.Padding(12);
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "LinkForm";
      stepPanel.ResumeLayout(false);
      stepPanel.PerformLayout();
      linkedObjectTypePanel.ResumeLayout(false);
      linkedObjectTypePanel.PerformLayout();
      panel2.ResumeLayout(false);
      panel2.PerformLayout();
      elementPanel.ResumeLayout(false);
      ResumeLayout(false);
    }
    #endregion
    #endregion
  }
}
