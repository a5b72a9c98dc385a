/*
 * Copies, pastes, duplicates and opens properties for whatever is selected in the project tree.
 * Copy acts only when every selected node's Tag is the same kind of item: concrete diagram
 * element, diagram, folder or field. Paste takes one result from DiagramClipboardUtils and sends
 * it to exactly one handler, picked by the first non-empty category. Folder and diagram pastes
 * take the children out of the pasted objects and build commands that add them back in
 * parent-first order. Those commands then run through Project.Execute as a single CombinedCommand.
 */
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Duplication;
using ElleRen.Core.Helpers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.DiagramControl;
using ElleRen.Dialogs.Clipboard;
using ElleRen.Dialogs.Diagrams;
using ElleRen.Dialogs.Folders;
using ElleRen.Dialogs.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Utils;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Sidebars.ProjectTree {
	public partial class ProjectTreeSidebar : BaseSidebar, ILocalizable {

		/// <summary>
		/// The kinds are tested in a fixed order, and a mixed selection (say a diagram plus a
		/// folder) matches no branch and copies nothing. An empty selection satisfies All and takes
		/// the first branch with an empty list.
		/// </summary>
		private void CopySelected() {
			List<FastTreeNode> list = projectTree.SelectedNodes.ToList();
			if (list.All(x => x.Tag is IConcreteDiagramElement)) {
				var items = list.Select(x => x.Tag as IConcreteDiagramElement).ToList();
				ClipboardHelper.Copy(items, ParentForm.Handle, Settings.Default.RelationshipRenderingOrder);
			} else if (list.All(x => x.Tag is Diagram)) {
				var diagrams = list.Select(x => x.Tag as Diagram).ToList();
				DiagramClipboardUtils.CopyDiagrams(diagrams);
			} else if (list.All(x => x.Tag is Folder)) {
				var folders = list.Select(x => x.Tag as Folder).ToList();
				DiagramClipboardUtils.CopyProjectFolders(folders);
			} else if (list.All(x => x.Tag is BaseField)) {
				var fields = list.Select(x => x.Tag as BaseField).ToList();
				DiagramClipboardUtils.CopyToClipboard(fields, true, true, this.Capture, this.Capture, ParentForm.Handle, Settings.Default.RelationshipRenderingOrder);
			}
		}

		/// <summary>
		/// Accepts the same four kinds as CopySelected, after dropping null nodes. It returns false
		/// only when the tree is missing or the kinds are mixed.
		/// </summary>
		private bool CanBeSelectionCopied()
		{
			if (projectTree == null)
				return false;
			List<FastTreeNode> list = projectTree.SelectedNodes.Where(x => x != null).ToList();
			if (list.All(x => x.Tag is IConcreteDiagramElement))
				return true;
			if (list.All(x => x.Tag is Diagram))
				return true;
			if (list.All(x => x.Tag is Folder))
				return true;
			if (list.All(x => x.Tag is BaseField))
				return true;
			return false;
		}

		private void PasteMenuItem_Click(object sender, EventArgs e) {
			Paste();
		}

		/// <summary>
		/// A null paste result returns before the tree and diagram are refreshed. Elements go to
		/// the context diagram only when one exists. With no diagram, a result that holds only
		/// elements matches no branch, but both refreshes still run.
		/// </summary>
		private void Paste() {
			var folder = MainForm.ApplicationProcessor.GetOrCreateContextFolder();
			var diagram = GetContextDiagram();
			var pasteResult = DiagramClipboardUtils.Paste(diagram);
			if (pasteResult == null)
				return;
			if (pasteResult.PastedElements.Count > 0 && diagram != null) {
				PasteDiagramElements(diagram, pasteResult.PastedElements, pasteResult.OriginalIds);
			} else if (pasteResult.PastedDiagrams.Count > 0) {
				PasteDiagrams(folder, pasteResult.PastedDiagrams, pasteResult.OriginalIds);
			} else if (pasteResult.PastedFolders.Count > 0) {
				PasteFolders(folder, pasteResult.PastedFolders, pasteResult.OriginalIds);
			} else if (pasteResult.PastedFields.Count > 0) {
				PasteFields(GetSelectedElement(), pasteResult.PastedFields, pasteResult.OriginalIds);
			}
			RefreshProjectTree();
			MainForm.RefreshDiagram();
		}

		/// <summary>
		/// The target comes from the current selection. A concrete diagram element receives the
		/// fields on its model element, a bare model element receives them directly, and any other
		/// target is ignored.
		/// </summary>
		private void PasteFields(IIdentifiableProjectItem target, IReadOnlyList<BaseField> pastedFields, IReadOnlyDictionary<IModelElement, string> originalIds)
		{
			if (target is ConcreteDiagramElement cde) {
				PasteFieldsTo(cde.ModelElement, pastedFields, originalIds);
			} else if (target is ModelElement me) {
				PasteFieldsTo(me, pastedFields, originalIds);
			}
		}
		
		private void PasteFieldsTo(IModelElement modelElement, IReadOnlyList<BaseField> pastedFields, IReadOnlyDictionary<IModelElement, string> originalIds){
			// The dictionary is passed twice: once as the list of its keys and once whole.
			DiagramClipboardUtils.PasteFieldsTo(modelElement, pastedFields, originalIds.Keys.ToList(), originalIds);
		}
		
		/// <summary>
		/// The paste dialog is always shown here, unlike PasteDiagrams, which honours the
		/// ShowPasteDialog setting. Cancelling adds nothing.
		/// </summary>
		private void PasteFolders(Folder targetFolder, IReadOnlyList<Folder> pastedFolders, IReadOnlyDictionary<IModelElement, string> originalIds) {
			using (var frm = new PasteForm()) {
				frm.Owner = ParentForm;
				frm.ShowDialog(ParentForm);
				if (frm.DialogResult == DialogResult.OK) {
					var commands = new List<Command>();
					foreach (var folder in pastedFolders) {
						Command addFolder;
						// With no target folder, the pasted folder is added at the project root.
						if (targetFolder != null)
							addFolder = new AddNestedFolderCommand(targetFolder, folder);
						else
							addFolder = new AddFolderCommand(Project, folder);
						commands.Add(addFolder);
						// Each folder's add command comes before the commands for its children, so
						// every child is added to a parent that already exists.
						if (folder.NestedFolders.Any())
							commands.AddRange(GetPasteNestedFoldersCommands(folder, frm.Result, originalIds));
						commands.AddRange(GetPasteFolderDiagramsCommand(folder, frm.Result, originalIds));
						commands.AddRange(GetPasteFolderResourceItemsCommand(folder, frm.Result));
					}
					Project.Execute(new CombinedCommand("PasteModel", commands));
				}
			}
		}


		private void PasteDiagrams(Folder targetFolder, IReadOnlyList<Diagram> pastedDiagrams, IReadOnlyDictionary<IModelElement, string> originalIds) {
			// Starts from the saved paste choice, which the dialog replaces when it is shown and
			// confirmed.
			PasteType type = Settings.Default.PasteDialogChoice;
			var canceled = false;
			if (Settings.Default.ShowPasteDialog)
			{
				using (var frm = new PasteForm()) {
					frm.Owner = ParentForm;
					frm.ShowDialog(ParentForm);
					if (frm.DialogResult != DialogResult.OK)
						canceled = true;
					else
						type = frm.Result;
				}
			}
			if (!canceled) {
				if (pastedDiagrams != null) {
					var commands = new List<Command>();
					foreach (Diagram diagram in pastedDiagrams) {
						commands.AddRange(GetPasteDiagramCommands(targetFolder, diagram, type, originalIds));
					}
					Project.Execute(new CombinedCommand("PasteDiagram", commands));
				}
			}
		}

		/// <summary>
		/// The selected node, if it is a concrete diagram element, is passed as the paste anchor;
		/// otherwise the anchor is null. After pasting, the view navigates to the diagram and
		/// selects the pasted items.
		/// </summary>
		private void PasteDiagramElements(Diagram diagram, IReadOnlyList<IConcreteDiagramElement> pastedItems, IReadOnlyDictionary<IModelElement, string> originalIds) {
			using (var f = new PasteForm()) {
				f.Owner = ParentForm;
				f.ShowDialog(ParentForm);
				if (f.DialogResult == DialogResult.OK) {
					DiagramClipboardUtils.PasteItems(diagram, GetSelectedElement() as IConcreteDiagramElement, new PasteResult(pastedItems, originalIds), f.Result);
					MainForm.NavigateToFolderOrDiagram(diagram.Uid, false);
					MainForm.SelectElements(pastedItems);
				}
			}
		}

		private IEnumerable<Command> GetPasteFolderResourceItemsCommand(Folder pastedFolder, PasteType pasteType) {
			List<Command> commands = new List<Command>();

			// The items are copied into a list before the folder is cleared. The
			// AddResourceItemCommand for each item then puts it back, so every item goes into the
			// folder through a command.
			var items = new List<ResourceItem>(pastedFolder.ResourceItems);
			pastedFolder.ClearResourceItems();
			foreach (var item in items) {
				commands.AddRange(GetPasteResourceItemCommands(pastedFolder, item, pasteType));
			}
			return commands;
		}

		/// <summary>
		/// Uses the same snapshot-then-empty pattern: each diagram is removed from the pasted
		/// folder and re-added through GetPasteDiagramCommands.
		/// </summary>
		private IEnumerable<Command> GetPasteFolderDiagramsCommand(Folder pastedFolder, PasteType pasteType, IReadOnlyDictionary<IModelElement, string> originalIds) {
			List<Command> commands = new List<Command>();

			var diagrams = new List<Diagram>(pastedFolder.Diagrams);
			pastedFolder.DeleteAllDiagrams();
			foreach (var diagram in diagrams) {
				commands.AddRange(GetPasteDiagramCommands(pastedFolder, diagram, pasteType, originalIds));
			}
			// The folder's own elements are refreshed with an empty list of diagram elements,
			// because the diagrams were detached just above.
			foreach (var item in pastedFolder.Elements)
				item.UpdateAfterDeserialization(new List<IConcreteDiagramElement>());
			return commands;
		}

		/// <summary>
		/// Recursion is depth-first. For folder A holding B, which holds C, the commands are: add B
		/// to A, add C to B, C's diagrams, then B's diagrams.
		/// </summary>
		private IEnumerable<Command> GetPasteNestedFoldersCommands(Folder parentFolder, PasteType pasteType, IReadOnlyDictionary<IModelElement, string> originalIds) {
			List<Command> commands = new List<Command>();
			var nestedFolders = new List<Folder>(parentFolder.NestedFolders);
			parentFolder.DeleteAllNestedModels();
			foreach (var nestedFolder in nestedFolders) {
				var addNestedFolder = new AddNestedFolderCommand(parentFolder, nestedFolder);
				commands.Add(addNestedFolder);
				if (nestedFolder.NestedFolders.Any())
					commands.AddRange(GetPasteNestedFoldersCommands(nestedFolder, pasteType, originalIds));
				commands.AddRange(GetPasteFolderDiagramsCommand(nestedFolder, pasteType, originalIds));
			}

			return commands;
		}

		private IEnumerable<Command> GetPasteResourceItemCommands(Folder targetFolder, ResourceItem newResourceItem, PasteType pasteType) {
			List<Command> commands = new List<Command>();
			var addResourceItem = new AddResourceItemCommand(targetFolder, newResourceItem);
			commands.Add(addResourceItem);
			return commands;
		}

		/// <summary>
		/// Builds the command sequence for one pasted diagram, with the add-diagram command first.
		/// </summary>
		private IEnumerable<Command> GetPasteDiagramCommands(Folder targetFolder, Diagram newDiagram, PasteType pasteType, IReadOnlyDictionary<IModelElement, string> originalIds) {
			List<Command> commands = new List<Command>();

			var addDiagram = new AddNewDiagramCommand(targetFolder, newDiagram, false);
			commands.Add(addDiagram);

			// This snapshot of every element is the lookup set that both update passes below
			// resolve references against.
			var clonedDiagramElements = newDiagram.AllElements.ToList();
			
			// The first pass refreshes only the top-level elements. The second pass refreshes
			// every element with the project, the copy flag and the original ids.
			foreach (var element in newDiagram.Elements)
				element.UpdateAfterDeserialization(clonedDiagramElements);
			
			foreach (var element in clonedDiagramElements)
				element.UpdateAfterDeserialization(clonedDiagramElements, Project, pasteType == PasteType.Copy, originalIds);

			//We're adding diagram items in layers.
			DiagramLayer currentLayer = newDiagram.CurrentLayer;

			// Each layer's items are captured, then the layer is emptied and made active, so the
			// insert command puts the items back into that layer. A diagram with two layers yields
			// six commands: add, two pairs of set-active and insert, and the final restore.
			foreach (var layer in newDiagram.Layers) {
				var layeredItems = layer.Elements.ToList();
				layer.Clear();
				var setActiveLayer = new Core.Commands.SetActiveLayerCommand(newDiagram, layer);
				commands.Add(setActiveLayer);

				var addItems = DiagramClipboardUtils.GetInsertItemsCommand(Project, newDiagram, layeredItems, pasteType, originalIds);
				commands.Add(addItems);
			}
			//Restore active layer.
			var setActiveLayerFinal = new Core.Commands.SetActiveLayerCommand(newDiagram, currentLayer);
			commands.Add(setActiveLayerFinal);
			return commands;
		}

		private void AddResourceButton_Click(object sender, EventArgs e) {
			MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddResourceItem);
		}

		/// <summary>
		/// The context item is matched in order: diagram, folder, concrete diagram element, model
		/// element, field, then the string "Project". The first match opens its editor, and a null
		/// item or one that matches none of these does nothing.
		/// </summary>
		private void PropertiesMenuItem_Click(object sender, EventArgs e) {
			if (contextNodeItem != null) {
				Diagram diagram = contextNodeItem as Diagram;
				if (diagram != null) {
					using (var f = new DiagramPropertiesForm(diagram)) {
						f.Owner = ParentForm;
						f.ShowDialog(ParentForm);
					}
				} else {
					Folder folder = contextNodeItem as Folder;
					if (folder != null) {
						using (var f = new FolderPropertiesForm(folder)) {
							f.Owner = ParentForm;
							f.ShowDialog(ParentForm);
						}
					} else {
						IConcreteDiagramElement p = contextNodeItem as IConcreteDiagramElement;
						if (p != null) {
							using (var f = new ItemPropertiesForm(Project, p)) {
								f.Owner = ParentForm;
								f.ShowDialog(ParentForm);
							}
						} else {
							ModelElement m = contextNodeItem as ModelElement;
							if (m != null) {
								using (var f = new ItemPropertiesForm(Project, m)) {
									f.Owner = ParentForm;
									f.ShowDialog(ParentForm);
								}
							} else {
								BaseField baseField = contextNodeItem as BaseField;
								if (baseField != null) {
									// The model passed in is null when the field has no owner
									// element.
									FieldEditorDialogs.ShowEditorFor(baseField, baseField.OwnerElement?.Model, MainForm);
								} else if (contextNodeItem as string == "Project")
								{
									MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ProjectProperties);
								}
							}
						}
					}
				}
			}
		}

		private void DuplicateIndependentModelMenuItem_Click(object sender, EventArgs e) {
			var list = projectTree.SelectedNodes.ToList();
			// Duplication runs only when every selected node is a diagram, and the tree is
			// refreshed after the command executes.
			if (list.All(x => x.Tag is Diagram)) {
				var diagrams = list.Select(x => x.Tag as Diagram).ToList();
				Project.Execute(Duplicator.GenerateCommandFor(Project, diagrams));
				RefreshProjectTree();
			}
		}

		private void SelectActiveDiagramButton_Click(object sender, EventArgs e) {
			var activeDiagram = MainForm.ApplicationProcessor.ContextDiagram;
			if (activeDiagram != null) {
				// Nodes are matched by reference to the active diagram. The first match becomes
				// the focused node before the tree expands and scrolls to it. With no active
				// diagram, nothing changes.
				projectTree.SelectNodes(x => x.Tag == activeDiagram);
				projectTree.SelectedNode = projectTree.SelectedNodes.FirstOrDefault();
				projectTree.ExpandToSelected();
				projectTree.ScrollToSelected();
			}
		}
	}
}
