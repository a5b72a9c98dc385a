/*
 * Shows the folders produced by an XMI import in a tree picker. On confirmation it moves those
 * folders and their custom types into the target project and can build a diagram for each folder.
 * BindData puts the folders into a throwaway project that exists only for display.
 * InsertImportedItemsToProject re-homes custom types, folders and elements, then executes one
 * combined add command. Diagram creation recurses through nested folders, picks a diagram kind
 * from the mix of element types, nests owned items inside their owners' shapes, adds relations
 * whose ends are both shown, and lays out containers from the innermost outward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.Base;
using ElleRen.Controls.ProjectTreePicker;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using ElleRen.DiagramControl;
using ElleRen.ProjectTreeCreation;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Importing.Xmi
    {
    /// <summary>
    /// Dialog whose OK and Cancel buttons set the dialog result through the designer code; only the
    /// OK click handler runs the import.
    /// </summary>
    public class XmiImportResultForm : DialogForm
        {
        /// <summary>
        /// Target project that receives the imported folders and custom types, and on which the
        /// combined add command is executed.
        /// </summary>
        Project project;
        /// <summary>
        /// Top-level folders produced by the import; every one is shown in the picker and every one
        /// is inserted into the target project on OK.
        /// </summary>
        List<Folder> folders;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox createDiagramsCheckBox;
        private ProjectTreePicker projectTreePicker;
        List<Diagram> diagrams = new List<Diagram>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run before BindData, because BindData configures the picker
        /// control that InitializeComponent creates.
        /// </summary>
        public XmiImportResultForm(Project project, List<Folder> folders)
            {
            InitializeComponent();
            InitializeScalingAndTheme();
            this.project = project;
            this.folders = folders;
            BindData();
            }

        /// <summary>
        /// Checked on every activation. When the XMI import feature is unavailable, the form
        /// disables itself and closes. Close is posted with BeginInvoke so that it runs after the
        /// activation event has returned, not from inside it.
        /// </summary>
        protected override void OnActivated(EventArgs e)
            {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.XmiImport))
                {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
                }
            }

        private void CloseIt()
            {
            Close();
            }

        /// <summary>
        /// Builds a temporary project that holds the imported folders only to feed the picker. The
        /// picker shows entities, relations, comments and groups as a hierarchical model, collapsed
        /// except for its first level, with every node checked.
        /// </summary>
        void BindData()
            {
            Project proj = new Project("ImportedXmi", null);
            foreach (Folder folder in folders)
                {
                proj.AddFolder(folder);
                }

            projectTreePicker.IncludingEntities = true;
            projectTreePicker.IncludingRelations = true;
            projectTreePicker.IncludingComments = true;
            projectTreePicker.IncludingGroups = true;
            projectTreePicker.TreeType = ProjectTreeViewType.HierarchicalModel;
            projectTreePicker.Project = proj;
            projectTreePicker.CollapseAll();
            projectTreePicker.Expand(1);
            projectTreePicker.CheckAll();
            }

        private void createDiagramsCheckBox_CheckedChanged(Object sender, EventArgs e)
            {

            }

        private void okButton_Click(Object sender, EventArgs e)
            {
            InsertImportedItemsToProject();
            }

        /// <summary>
        /// Order matters here. Custom types are copied first because their source project is read
        /// from the first folder's Project property, which the loop below overwrites with the
        /// target project.
        /// </summary>
        private void InsertImportedItemsToProject()
            {
            List<ElleRen.Core.Commands.Command> commands = new List<ElleRen.Core.Commands.Command>();
            if (folders.Count > 0)
                {
                // All imported folders are treated as sharing one source project. Its custom types
                // are added to the target type manager one at a time.
                Project mPackageProject = folders.FirstOrDefault().Project;
                foreach (UmlType type in mPackageProject.TypeManager.CustomTypes.Types)
                    {
                    // A type that refers to a model element by id is relinked to the element with
                    // that id in the target project, so it points into the project that will own
                    // the imported elements.
                    if (!string.IsNullOrEmpty(type.ReferencedModelElementId))
                        {
                        type.ReferencedElement = project.GetModelElementById(type.ReferencedModelElementId, true);
                        }
                    project.TypeManager.CustomTypes.AddType(type);
                    }
                }
            // Each top-level folder and each element listed in it are repointed at the target
            // project before the add commands are built and executed.
            foreach (Folder folder in folders)
                {
                folder.Project = project;
                foreach (IModelElement elem in folder.Elements)
                    {
                    elem.Repository = project;
                    }
                }

            foreach (Folder folder in folders)
                {
                commands.Add(new AddFolderCommand(project, folder));
                }
            // All folder additions form one combined command, a change of the project tree, so a single undo
            // removes the whole import and the tree follows it. Custom types and created diagrams are outside this command.
            project.Execute(new ElleRen.Core.Commands.CombinedCommand("XmiImport", commands));

            // Diagram creation comes after the folder insertion, so the elements it places already
            // belong to the target project.
            if (createDiagramsCheckBox.Checked)
                {
                CreateDiagramsForModels(folders);
                }
            }

        /// <summary>
        /// Depth-first: each folder's nested folders get their diagrams before the folder itself,
        /// and each diagram is added to the folder it was built from.
        /// </summary>
        void CreateDiagramsForModels(List<Folder> models)
            {
            foreach (Folder model in models)
                {
                CreateDiagramsForModels(model.NestedFolders.ToList());
                // a folder with nothing to show (the program's own export's model of diagrams) gets none
                if (model.Elements.Count > 0)
                    model.AddDiagram(CreateDiagram(model, model.Elements.ToList()));
                }
            }

        /// <summary>
        /// Picks the diagram kind from the folder's element mix. It then places the given elements
        /// using the canvas's common tool settings, or the default settings when there is no
        /// application processor or canvas.
        /// </summary>
        private Diagram CreateDiagram(Folder folder, List<IModelElement> items)
            {
            var result = ChooseAndCreateDiagram(folder);
            
            var settings = project.ApplicationProcessor?.Canvas?.CommonToolSettings ?? ApplicationToolSettings.Default;

            foreach (var item in items)
                {
                // Item references are removed from the folder's repository but stay in the items
                // list. AddElementsToDiagram later replaces each one on the diagram with the
                // element of the same Uid, found across all repositories.
                if (item is ItemReference)
                    {
                    folder.RemoveElementFromRepository(item);
                    }
                }
            AddElementsToDiagram(result, items, settings);            
            
            return result;
            }

        /// <summary>
        /// At the top level, only box elements without an owner are candidates. In recursive calls
        /// (topLevel false) every box element in the list is a candidate. A candidate is skipped
        /// when another item in the list owns it at any depth, because it is reached through that
        /// owner. It is placed only when AllowedContainers is null or contains a null entry.
        /// </summary>
        private void AddElementsToDiagram(Diagram result, List<IModelElement> items, ICommonToolSettings settings, bool topLevel = true)
            {
            foreach (var item in items.Where(x => x.IsBoxElement() && (x.Owner == null || !topLevel)))
                {
                if (!items.Any(x => x.OwnsInAnyLevel(item)))
                    {
                    if (item.AllowedContainers == null || item.AllowedContainers.Contains(null))
                        {
                        IModelElement model = item;
                        // The shape links the referenced element, but owned items are still read
                        // from the reference itself in the call below.
                        if (model is ItemReference) model = project.FindModelElementInAllRepositories(model.Uid);

                        IConcreteDiagramElement concreteDiagramElement = result.AddLinkToElement(model, settings);
                        ProcessOwnedElements(result, item, concreteDiagramElement, settings);

                        // For a typed element whose type resolves to a class, that class's owned
                        // items are also placed inside the element's shape.
                        IUmlTypedElement typedElement = item as IUmlTypedElement;
                        if (typedElement != null)
                            {
                            IUmlClass type = typedElement.Type?.ReferencedElement as IUmlClass;
                            if (type != null)
                                {
                                ProcessOwnedElements(result, (IModelElement)type, concreteDiagramElement, settings);
                                }
                            }
                        }
                    }
                }
            //processing relations in second cycle to display them only if related concrete diagram elements are existing
            foreach (var item in items.Where(x => x.IsRelationElement()))
                {
                var relation = item as IAbstractRelation;
                if (relation.FromItem != null && relation.ToItem != null)
                    {
                    // Endpoints are matched by Uid against every element already on the diagram,
                    // nested ones included. A relation between two nested shapes is therefore
                    // shown as well.
                    if (result.AllElements.Any(x => x.Uid == relation.FromItem.Uid) && result.AllElements.Any(x => x.Uid == relation.ToItem.Uid))
                        {
                        result.AddLinkToElement(relation, settings);
                        }
                    }
                }
            
            // Layout runs at the end of every call, including recursive ones. Nested and sequence
            // or state machine diagrams are therefore arranged as well: from the inside out, each
            // container's nested elements below its header and the container grown round them,
            // then the elements that stand on the diagram itself.
            int Depth(IConcreteDiagramElement element) => element.Container == null ? 0 : 1 + Depth(element.Container);
            // Sorting by descending Depth lays out the deepest containers first, so each container
            // is auto-sized only after its nested containers have their final size. For example,
            // with A holding B and B holding C, B at depth 1 arranges C and grows, then A at depth
            // 0 arranges B and grows. ToList fixes the order before any bounds change.
            foreach (var container in result.AllElements.Where(x => x.HasNestedElements).OrderByDescending(Depth).ToList())
                {
                LayOut(result, container.NestedElements.ToList(), container.GetContainerNestingArea().Location);
                // Resizes the container around the nested elements that were just placed below its
                // header.
                container.Bounds = container.GetAutoSize(DiagramDrawer.MeasureDrawer, true, 0, true);
                }
            // Shapes standing directly on the diagram are laid out last, with no offset.
            LayOut(result, result.AllElements.Where(x => x.Container == null).ToList(), PointF.Empty);
            // Connector endpoints are recomputed after all the moves, because the layouts and
            // offsets have shifted the shapes they attach to.
            foreach (var relation in result.AllElements.OfType<ConcreteRelation>())
                {
                relation.CalculatePerimeterStartPosition();
                relation.CalculatePerimeterEndPosition();
                }
            }

        /// <summary>
        /// Lays the shapes out with the connectors between them, then moves them by the offset.
        /// </summary>
        private static void LayOut(Diagram diagram, List<IConcreteDiagramElement> elements, PointF offset)
            {
            // Relations in the given list are dropped. In their place, every relation on the
            // diagram whose two ends are among these shapes is passed to the layout, so the layout
            // sees the connections between these shapes.
            var shapes = elements.Where(x => !(x is ConcreteRelation)).ToList();
            var relations = diagram.AllElements.OfType<ConcreteRelation>().Where(x => shapes.Contains(x.FromItem) && shapes.Contains(x.ToItem));
            new EnhancedSmartLayoutMaker().ApplyLayout(shapes.Concat(relations).ToList());
            foreach (var shape in shapes)
                {
                // Only shapes are moved. For example, a shape laid out at (20, 0) with a nesting
                // area at (5, 30) ends at (25, 30). The caller refreshes connector ends
                // afterwards.
                shape.Location = new PointF(shape.Location.X + offset.X, shape.Location.Y + offset.Y);
                }
            }

        /// <summary>
        /// Does nothing for an element with no owned items. Without a container shape
        /// (AddLinkToElement can return none), the owned items are placed as separate elements
        /// through a non-top-level AddElementsToDiagram call. Otherwise they are nested inside the
        /// container.
        /// </summary>
        private void ProcessOwnedElements(Diagram result, IModelElement element, IConcreteDiagramElement container,ICommonToolSettings settings)
            {
            if (element.OwnedItems.Count > 0)
                {
                if (container == null) AddElementsToDiagram(result, element.OwnedItems.ToList(), settings, false);
                else AddOwnedItems(result, container, element, settings);
                }
            }

        /// <summary>
        /// Walks the ownership roles of the item's base that are exclusively owned and whose model
        /// is a box element. Only items that no other collected item owns at any depth are handled
        /// here. Deeper items are reached by the recursive call on their owner.
        /// </summary>
        private void AddOwnedItems(Diagram diagram, IConcreteDiagramElement container, IModelElement item, ICommonToolSettings settings)
            {
            var ownedItemsRecursively = item.Base.OwnedItems.Where(x => x.IsExclusivelyOwned && x.ModelElementBase.Model.IsBoxElement()).ToList();
            foreach (var ownedRole in ownedItemsRecursively)
                {
                var ownedItem = ownedRole.ModelElementBase.Model;
                //if any other item in inner collection owns current item, we don't want to process it
                if (!ownedItemsRecursively.Any(x=>x.ModelElementBase.Model.OwnsInAnyLevel(ownedItem)))
                    {
                    // When the container accepts the item, the item becomes a nested shape, its
                    // own owned items are nested in turn, and the owned items of a class it is
                    // typed by are nested too. When AddLinkToElement returns no shape, the item
                    // and its subtree are skipped.
                    if (container.CanBeUsedAsContainerFor(ownedItem))
                        {
                        IConcreteDiagramElement elem = diagram.AddLinkToElement(ownedItem, settings);
                        if (elem != null)
                            {
                            container.AddNestedElement(elem, false);
                            if (ownedItem.OwnedItems.Count > 0)
                                {
                                AddOwnedItems(diagram, elem, ownedItem, settings);
                                }
                            if (ownedItem is IUmlTypedElement)
                                {
                                IUmlClass type = (ownedItem as IUmlTypedElement).Type?.ReferencedElement as IUmlClass;
                                if (type != null)
                                    {
                                    ProcessOwnedElements(diagram, (IModelElement)type, elem, settings);
                                    }
                                }
                            }
                        }
                    else
                        {
                        // For items the container cannot hold, an interaction or a state machine
                        // gets its own diagram nested in the container's model element, filled
                        // with its owned items and laid out by that call. Anything else is placed
                        // beside the container on the same diagram, unless it is already there.
                        if (ownedItem is UmlInteraction)
                            {
                            Diagram sequenceDiagram = new UmlSequenceDiagram(container.ModelElement);
                            container.ModelElement.AddNestedDiagram(sequenceDiagram);
                            AddElementsToDiagram(sequenceDiagram, ownedItem.OwnedItems.ToList(), settings, false);
                            }
                        else if (ownedItem is UmlStateMachine)
                            {
                            UmlStateMachineDiagram smDiagram = new UmlStateMachineDiagram(container.ModelElement);
                            // A UmlProtocolStateMachine gets the protocol kind; every other state
                            // machine gets the ordinary kind.
                            smDiagram.Kind = ownedItem is UmlProtocolStateMachine
                                                 ? StateMachineKind.ProtocolStateMachine
                                                 : StateMachineKind.StateMachine;
                            container.ModelElement.AddNestedDiagram(smDiagram);
                            AddElementsToDiagram(smDiagram, ownedItem.OwnedItems.ToList(), settings, false);
                            }
                        else
                            {
                            if (!diagram.Contains(ownedItem)) AddElementsToDiagram(diagram, new List<IModelElement> { ownedItem }, settings, false);
                            }
                        
                        }
                    }
                }
            }

        /// <summary>
        /// Counts the folder's elements by exact runtime type, then tests the diagram kinds in a
        /// fixed order and returns the first whose listed types form a majority. The order decides
        /// shared types: UmlComponent appears in both the component and deployment lists, and
        /// UmlDecision and UmlMerge in both the activity and state lists, so the kind tested
        /// earlier wins.
        /// </summary>
        private Diagram ChooseAndCreateDiagram(Folder folder)
            {
            Dictionary<Type, int> folderTypes = new Dictionary<Type, int>();
            foreach (IModelElement element in folder.Elements)
                {
                Type type = element.GetType();
                if (!folderTypes.ContainsKey(type))
                    {
                    folderTypes.Add(type, 0);
                    }
                folderTypes[type]++;
                }
            // For example, 3 use cases, 2 actors and 4 classes give 5 of 9 non-relation elements;
            // 5/9 is about 0.56, which is above 0.5, so a use case diagram is created.
            if (AreMajorElements(folderTypes, new List<Type>
                                               {
                                                   typeof(UmlUseCase),
                                                   typeof(UmlActor),
                                                   typeof(UmlInclude),
                                                   typeof(UmlExtend),
                                                   typeof(UmlSystemBoundary),
                                               }))
                {
                return new UmlUseCaseDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                                               {
                                                   typeof(UmlPackage)
                                               }))
                {
                return new UmlPackageDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                                 {
                                     typeof(UmlSwimlane),
                                     typeof(UmlAction),
                                     typeof(UmlActivity),
                                     typeof(UmlInitialNode),
                                     typeof(UmlActivityFinalNode),
                                     typeof(UmlActivityParameterNode),
                                     typeof(UmlActivityRegion),
                                     typeof(UmlDecision),
                                     typeof(UmlMerge),
                                     typeof(UmlFork),
                                     typeof(UmlJoin),
                                     typeof(UmlLoopNode),
                                     typeof(UmlExpansionNode),
                                     typeof(UmlExpansionRegion)
                                 }))
                {
                return new UmlActivityDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                                 {
                                     typeof(UmlState),
                                     typeof(UmlDecision),
                                     typeof(UmlMerge),
                                     typeof(UmlForkJoin),
                                     typeof(UmlProtocolTransition),
                                     typeof(UmlJunction),
                                     typeof(UmlStateRegion),                                     
                                 }))
                {
                return new UmlStateMachineDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                                 {
                                     typeof(UmlLifeline),
                                     typeof(UmlSequenceAction),
                                     typeof(UmlFoundMessage),
                                     typeof(UmlFragment),
                                     typeof(UmlFrame),
                                     typeof(UmlGate),
                                     typeof(UmlLostMessage),
                                     typeof(UmlDurationConstraint),
                                     typeof(UmlDurationMessage),
                                     typeof(UmlDestroy),
                                 }))
                {
                return new UmlSequenceDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                                 {
                                     typeof(UmlComponent),
                                     typeof(UmlPort),
                                     typeof(UmlInterface),
                                     typeof(UmlRequiredInterfaceConnector),
                                 }))
                {
                return new UmlComponentDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                                 {
                                     typeof(UmlNode),
                                     typeof(UmlArtifact),
                                     typeof(UmlComponent),
                                 }))
                {
                return new UmlDeploymentDiagram(folder);
                }
            if (AreMajorElements(folderTypes, new List<Type>
                               {
                                     typeof(UmlPart),
                                     typeof(UmlPort),
                                     typeof(UmlClass),
                               }))
                {
                return new UmlCompositeStructureDiagram(folder);
                }
            // Fallback, also reached when the folder holds only relations or when no listed group
            // forms a majority.
            return new UmlClassDiagram(folder);
            }

        /// <summary>
        /// Types implementing IAbstractRelation are left out of both counts, so relations neither
        /// help nor hurt a kind. Matching uses exact type equality, so subclasses of a listed type
        /// are not counted. The share must be strictly above half: 2 of 4 gives 0.5 and fails.
        /// </summary>
        private bool AreMajorElements(Dictionary<Type, int> counters, List<Type> types)
            {
            int relevantCount = 0;
            int classesCount = 0;

            foreach (var counter in counters)
                {
                if (!ObjectUtils.HasInterface(counter.Key, typeof(IAbstractRelation)))
                    {
                    foreach (var type in types)
                        {
                        if (counter.Key == type)
                            {
                            relevantCount += counter.Value;
                            break;
                            }
                        }
                    classesCount += counter.Value;
                    }
                }
            // With no non-relation elements both counts are 0. The float division 0/0 gives NaN,
            // and NaN > 0.5 is false, so the result is false.
            if ((float)relevantCount / (float)classesCount > 0.5)
                {
                return true;
                }
            else
                {
                return false;
                }
            }

        /// <summary>
        /// Returns a fixed key string equal to the form's Name.
        /// </summary>
        public override string LocalizedFormName
            {
            get { return "XmiImportResultForm"; }
            }

        private void importedTreeView_AfterCheck(object sender, TreeViewEventArgs e)
            {
            TreeViewUtils.SetNestedCheckBoxes(e.Node, e.Node.Checked);
            }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            if( disposing && components != null )
                {
                components.Dispose();
                }
            base.Dispose( disposing );
            }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.createDiagramsCheckBox = new System.Windows.Forms.CheckBox();
            this.projectTreePicker = new ElleRen.Controls.ProjectTreePicker.ProjectTreePicker();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(339, 391);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "%%Buttons.OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(420, 391);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // createDiagramsCheckBox
            // 
            this.createDiagramsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.createDiagramsCheckBox.AutoSize = true;
            this.createDiagramsCheckBox.Checked = true;
            this.createDiagramsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createDiagramsCheckBox.Location = new System.Drawing.Point(12, 395);
            this.createDiagramsCheckBox.Name = "createDiagramsCheckBox";
            this.createDiagramsCheckBox.Size = new System.Drawing.Size(115, 17);
            this.createDiagramsCheckBox.TabIndex = 3;
            this.createDiagramsCheckBox.Text = "##CreateDiagrams";
            this.createDiagramsCheckBox.UseVisualStyleBackColor = true;
            this.createDiagramsCheckBox.CheckedChanged += new System.EventHandler(this.createDiagramsCheckBox_CheckedChanged);
            // 
            // projectTreePicker
            // 
            this.projectTreePicker.AllowReorder = false;
            this.projectTreePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectTreePicker.ButtonPanelPosition = ElleRen.Controls.ProjectTreePicker.PanelPosition.Bottom;
            this.projectTreePicker.IncludingComments = true;
            this.projectTreePicker.IncludingEntities = true;
            this.projectTreePicker.IncludingGroups = true;
            this.projectTreePicker.IncludingRelations = true;
            this.projectTreePicker.Location = new System.Drawing.Point(12, 12);
            this.projectTreePicker.Name = "projectTreePicker";
            this.projectTreePicker.Project = null;
            this.projectTreePicker.Size = new System.Drawing.Size(483, 373);
            this.projectTreePicker.TabIndex = 4;
            this.projectTreePicker.TreeType = ElleRen.ProjectTreeCreation.ProjectTreeViewType.Hierarchical;
            // 
            // XmiImportResultForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(507, 426);
            this.Controls.Add(this.projectTreePicker);
            this.Controls.Add(this.createDiagramsCheckBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XmiImportResultForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Result";
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion
        }
    }
