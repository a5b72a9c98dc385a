/*
 * Shows the imported folders and elements as a tree and, on OK, adds them to the project and can
 * build diagrams for them. The constructor fills the tree from the models list. The OK handler
 * adds every top-level folder through one combined command. If the checkbox is set, it then walks
 * the folder hierarchy and gives each folder one diagram, whose kind is picked by which element
 * types make up more than half of the folder's non-relation elements. On activation, the form
 * closes itself when the CreateAndConvert feature is unavailable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Layouts;
using ElleRen.Core.Commands;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Importing.Xmi
{
    public partial class XmiImportResultForm : GarreTix.Controls.Base.DialogForm
    {
        private Project project;
        /// <summary>
        /// Top-level folders produced by the import; the same list feeds both the tree display and
        /// the insertion into the project.
        /// </summary>
        private List<Folder> models;

        public XmiImportResultForm(Project project, List<Folder> models)
        {
            InitializeComponent();
            this.project = project;
            this.models = models;
            // BindData reads models, so both fields must be assigned before this call.
            BindData();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Runs on every activation, not just the first. The form is disabled at once and Close
            // is queued with BeginInvoke, so it runs after the activation handling has returned
            // rather than inside it.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CreateAndConvert))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            }
        }

        private void CloseIt()
        {
            Close();
        }

        private void BindData()
        {
            // Synthetic root with no Tag; each imported top-level folder becomes a child of it.
            TreeNode root = importedTreeView.Nodes.Add("(Imported Items)");
            foreach (Folder item in models)
            {
                InsertFolder(root, item);
            }
            importedTreeView.ExpandAll();
        }

        private void InsertFolder(TreeNode parent, Folder folder)
        {
            TreeNode node = new TreeNode();
            node.Text = folder.Name;
            node.Tag = folder;
            // Subfolders are built before this node is attached and before its elements are added,
            // so nested folders always appear ahead of elements under the same node.
            foreach (Folder item in folder.NestedFolders)
            {
                InsertFolder(node, item);
            }
            parent.Nodes.Add(node);
            foreach (IModelElement item in folder.Elements)
            {
                InsertItem(node, item);
            }
        }

        private void InsertItem(TreeNode parent, IModelElement item)
        {
            TreeNode node = new TreeNode();
            // Every element is cast to INamedItem for its label; an element that does not
            // implement it throws InvalidCastException here.
            node.Text = ((INamedItem)item).Name;
            node.Tag = item;
            parent.Nodes.Add(node);
        }

        private void createDiagramsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            InsertImportedItemsToProject();
        }

        private void InsertImportedItemsToProject()
        {
            List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();
            foreach (Folder folder in models)
            {
                commands.Add(new AddFolderCommand(project, folder));
            }
            // All folder additions run as one command named "XmiImport"; diagram creation below
            // runs after it and is not part of that command.
            project.Execute(new CombinedCommand("XmiImport", commands));
            if (createDiagramsCheckBox.Checked)
            {
                CreateDiagramsForModels(models);
            }
        }

        /// <summary>
        /// Depth-first: a folder's subfolders get their diagrams before the folder itself does. An
        /// empty folder still gets a diagram, which falls through to a class diagram.
        /// </summary>
        private void CreateDiagramsForModels(List<Folder> models)
        {
            foreach (Folder model in models)
            {
                CreateDiagramsForModels(model.NestedFolders.ToList());
                model.AddDiagram(CreateDiagram(model, model.Elements.ToList()));
            }
        }

        private Diagram CreateDiagram(Folder folder, List<IModelElement> items)
        {
            // The diagram kind is chosen before ItemReference entries are removed, so references
            // still count toward the type majority.
            Diagram diagram = ChooseAndCreateDiagram(folder);
            // items is a copied list, so removing references from the folder's repository does not
            // disturb the loops below.
            foreach (IModelElement item in items)
            {
                if (item is ItemReference)
                {
                    folder.RemoveElementFromRepository(item);
                }
            }
            // Only top-level non-relation elements (no Owner) are placed directly. Owned elements
            // are nested under their container by AddOwnedItems, and references are resolved by
            // Uid to the real element across all repositories.
            foreach (IModelElement item in items.Where(x => !(x is IAbstractRelation) && x.Owner == null))
            {
                IModelElement itemize = item;
                if (itemize is ItemReference)
                {
                    itemize = project.FindModelElementInAllRepositories(((IIdentifiable)itemize).Uid);
                }
                IConcreteDiagramElement de = diagram.AddLinkToElement(itemize);
                if (item.OwnedItems.Count > 0)
                {
                    AddOwnedItems(diagram, de, item);
                }
            }
            // A relation's end elements are added first if they are not yet on the diagram, so the
            // relation always has both endpoints to link to.
            foreach (IAbstractRelation item in items.Where(x => x is IAbstractRelation))
            {
                if (diagram.GetFirstElement(item.FromItemId) == null)
                {
                    diagram.AddLinkToElement(item.FromItem);
                }
                if (diagram.GetFirstElement(item.ToItemId) == null)
                {
                    diagram.AddLinkToElement(item.ToItem);
                }
                diagram.AddLinkToElement((IModelElement)item);
            }
            // Owned-item lists are cleared only after all nesting has been placed, because
            // AddOwnedItems reads them.
            foreach (IModelElement item in items)
            {
                item.ClearOwnedItems();
            }
            new EnhancedSmartLayoutMaker().ApplyLayout(diagram);
            return diagram;
        }

        private void AddOwnedItems(Diagram diagram, IConcreteDiagramElement container, IModelElement item)
        {
            // Relations among owned items are skipped. Non-relation owned items are nested
            // recursively to any depth.
            foreach (IModelElement owned in item.OwnedItems.Where(x => !(x is IAbstractRelation)))
            {
                IConcreteDiagramElement de = diagram.AddLinkToElement(owned);
                container.AddNestedItem(de, false);
                if (owned.OwnedItems.Count > 0)
                {
                    AddOwnedItems(diagram, de, owned);
                }
            }
        }

        private Diagram ChooseAndCreateDiagram(Folder folder)
        {
            // Counts use exact runtime types, so a subclass is not counted as its base type.
            Dictionary<Type, int> counters = new Dictionary<Type, int>();
            foreach (IModelElement cls in folder.Elements)
            {
                Type type = cls.GetType();
                if (!counters.ContainsKey(type))
                {
                    counters.Add(type, 0);
                }
                counters[type]++;
            }
            // The checks run in a fixed order and the first match wins. For example, 3 UmlUseCase,
            // 1 UmlActor and 2 UmlClass give 4 of 6 > 0.5, so a use-case diagram is chosen. Types
            // listed twice, such as UmlDecision and UmlMerge in the activity and state lists,
            // favour the earlier list.
            if (AreMajorElements(counters, new List<Type>() { typeof(UmlUseCase), typeof(UmlActor), typeof(UmlInclude), typeof(UmlExtend), typeof(UmlSystemBoundary) }))
            {
                return new UmlUseCaseDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() { typeof(UmlPackage) }))
            {
                return new UmlPackageDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() { 
                typeof(UmlSwimlane), typeof(UmlAction), typeof(UmlActivity), typeof(UmlInitialNode), typeof(UmlActivityFinalNode)
                , typeof(UmlActivityParameterNode), typeof(UmlActivityRegion), typeof(UmlDecision), typeof(UmlMerge), typeof(UmlFork)
                , typeof(UmlJoin), typeof(UmlLoopNode), typeof(UmlExpansionNode), typeof(UmlExpansionRegion) }))
            {
                return new UmlActivityDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() { 
                typeof(UmlState), typeof(UmlDecision), typeof(UmlMerge), typeof(UmlForkJoin), typeof(UmlProtocolTransition)
                , typeof(UmlJunction), typeof(UmlStateRegion) }))
            {
                return new UmlStateMachineDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() { 
                typeof(UmlLifeline), typeof(UmlSequenceAction), typeof(UmlFoundMessage), typeof(UmlFragment), typeof(UmlFrame)
                , typeof(UmlGate), typeof(UmlLostMessage), typeof(UmlDurationConstraint), typeof(UmlDurationMessage), typeof(UmlDestroy) }))
            {
                return new UmlSequenceDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() { 
                typeof(UmlComponent), typeof(UmlPort), typeof(UmlInterface), typeof(UmlRequiredInterfaceConnector) }))
            {
                return new UmlComponentDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() {
                 typeof(UmlNode), typeof(UmlArtifact), typeof(UmlComponent) }))
            {
                return new UmlDeploymentDiagram(folder);
            }
            else if (AreMajorElements(counters, new List<Type>() {
                 typeof(UmlPart), typeof(UmlPort), typeof(UmlClass) }))
            {
                return new UmlCompositeStructureDiagram(folder);
            }
            return new UmlClassDiagram(folder);
        }

        private bool AreMajorElements(Dictionary<Type, int> counters, List<Type> types)
        {
            int major = 0;
            int total = 0;
            foreach (KeyValuePair<Type, int> pair in counters)
            {
                // Relation types are left out of both the numerator and the denominator.
                if (!ObjectUtils.HasInterface(pair.Key, typeof(IAbstractRelation)))
                {
                    foreach (Type type in types)
                    {
                        if (pair.Key == type)
                        {
                            major += pair.Value;
                            break;
                        }
                    }
                    total += pair.Value;
                }
            }
            // The test is strictly greater than half: 2 of 4 gives 0.5 and fails. With no
            // non-relation elements, 0/0 is NaN, which compares false, so every check fails.
            if ((float)major / (float)total > 0.5)
            {
                return true;
            }
            return false;
        }

        public override string LocalizedFormName
        {
            get
            {
                return "XmiImportResultForm";
            }
        }

        /// <summary>
        /// Setting Checked on a TreeNode from code raises AfterCheck again, so each nested node
        /// changed by the helper re-enters this handler.
        /// </summary>
        private void importedTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeViewUtils.SetNestedCheckBoxes(e.Node, e.Node.Checked);
        }
    }
}
