using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Layouts.Hierarchy;
using ElleRen.Core.Commands;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Layouts;

namespace ElleRen.FastEditor.ElementParsers {
	/// <summary>
	/// Syncs a mind map with typed text: the existing tree is rebuilt from the diagram, compared
	/// with the parsed tree position by position, and every difference becomes a command rather
	/// than an immediate change.
	/// </summary>
	public class MindMapParser : ElementParser {
		private readonly HierarchyParser _hierarchyParser;
		private IConcreteDiagramElement container;

		public MindMapParser(Project project, MindMapStart startElement) : base(project, startElement) {
			_hierarchyParser = new HierarchyParser();
		}

		public override void Parse(string text) {
			// Commands from an earlier parse are dropped, so each parse yields the full set of
			// changes for the current text only.
			Commands.Clear();

			// Parse the text into a hierarchy structure
			var parser = new HierarchyParser();
			// Only the first top-level line of the text is used as the root; any further top-level
			// lines are ignored.
			var root = parser.ParseHierarchy(text).SubNodes.FirstOrDefault();
			var v = this.SelectedElements.OfType<ConcreteMindMapStart>().FirstOrDefault();

			// Saved in a field so the helper methods can assign new nodes and their model owners
			// to the same container.
			container = v.Container;

			var allBlocks = ContextDiagram.AllElements.OfType<IConcreteEntity>().ToList();
			
			var hierarchy = GetHierarchy(v, allBlocks, 0);

			// New edges copy the line style of the root's last mind map edge, so added links match
			// the existing ones; with no edges, Orthogonal is used.
			LineStyle defaultLineStyle = v.Relationships.OfType<ConcreteMindMapEdge>().LastOrDefault()?.LineStyle ?? LineStyle.Orthogonal;

			// Update the diagram blocks based on the hierarchy
			UpdateDiagram(hierarchy, root, Commands, allBlocks, defaultLineStyle);

			if (Commands.Count > 0) {
				// The map, the new nodes with it, is laid out again as adding a node by its command lays it out.
				Commands.Add(new LayoutCommand(ContextDiagram.AllElements.Concat(Commands.OfType<CreateCommand>().Select(x => x.DiagramElement)).ToList(), new MindMapLayoutMaker()));
				// Resize the container to fit its content
				if (container != null) {
					Commands.Add(new InflateContainerByContentCommand(container));
					Commands.Add(new InflateContainerByContentCommand(container));
				}
			}
		}

		/// <summary>
		/// Children are matched by index, not by name: if a line is inserted in the middle, later
		/// siblings get renamed and a new node is added at the end, instead of one node being
		/// inserted.
		/// </summary>
		private void UpdateDiagram(HierarchyNode sourceNode, HierarchyNode targetNode, List<Command> commands, List<IConcreteEntity> allBlocks, LineStyle defaultLineStyle) {
			// A null source node means this branch has no counterpart in the diagram, so no rename
			// is made and new children get no link to a parent.
			var sourceBlock = sourceNode?.Tag as IConcreteEntity;
			var newBlockText = targetNode.Text;

			if (sourceBlock != null && sourceBlock.Name != newBlockText) {
				var renameCommand = new RenameCommand(sourceBlock, sourceBlock, newBlockText);
				commands.Add(renameCommand);
			}

			var sourceNodes = sourceNode?.SubNodes ?? new List<HierarchyNode>();
			var targetNodes = targetNode.SubNodes;

			// Process target nodes (to create new blocks or modify existing ones)
			for (int i = 0; i < Math.Max(sourceNodes.Count, targetNodes.Count); i++) {
				if (i >= sourceNodes.Count) {
					var newTargetNode = targetNodes[i];
					var newBlockTextToAdd = newTargetNode.Text;

					var newMindMapElement = new MindMapNode(Project, newBlockTextToAdd);
					newMindMapElement.Owner = container?.ModelElement;


					// A new node takes the size of the last existing sibling, then of its parent,
					// and 100 by 100 if neither exists. It starts to the right of its parent, the
					// side the map's layout then keeps it on.
					HierarchyNode lookupNode = sourceNodes.LastOrDefault();

					var newBlock = newMindMapElement.CreateDiagramElement(new RectangleF(sourceBlock?.Bounds.Right + 50 ?? 0, sourceBlock?.Bounds.Y ?? 0, lookupNode?.Width ?? sourceBlock?.Width ?? 100, lookupNode?.Height ?? sourceBlock?.Height ?? 100)) as ConcreteMindMapNode;
					// The container is set on the diagram element as well as on the model owner,
					// so the new node is placed inside the same container as the rest of the map.
					newBlock.Container = container;

					var createCommand = new CreateCommand(newBlock, ContextDiagram);
					commands.Add(createCommand);

					// Add relation between source and target blocks
					if (sourceBlock != null) {
						var newRelation = new MindMapEdge(Project, "");
						newRelation.FromItem = sourceBlock.ModelElement;
						newRelation.ToItem = newMindMapElement;

						var newRelationBlock = newRelation.CreateTypedDiagramElement();
						newRelationBlock.FromItem = sourceBlock;
						newRelationBlock.ToItem = newBlock;
						newRelationBlock.LineStyle = defaultLineStyle;

						var relationCommand = new CreateCommand(newRelationBlock, ContextDiagram);
						commands.Add(relationCommand);
					}

					// Recursively process the children of the new block
					AddNewHierarchyToDiagram(newBlock, targetNodes[i], commands, defaultLineStyle);
				}
				else if (i >= targetNodes.Count) {
					// Delete the block if it's not in the target hierarchy
					var blockToRemove = sourceNodes[i].Tag as IConcreteEntity;
					// The removed block, its links and every descendant with their links are
					// deleted by one command, so a single undo brings back the whole subtree.
					var deletingElements = new List<IConcreteDiagramElement>();
					deletingElements.Add(blockToRemove);
					deletingElements.AddRange(blockToRemove.Relationships); // Add all relationships of the block being deleted
					deletingElements.AddRange(GetAllNestedElements(blockToRemove, allBlocks));

					var deleteCommand = new SmartDeleteCommand(deletingElements, ContextDiagram);
					commands.Add(deleteCommand);
				} else {
					// Recursively process the children
					UpdateDiagram(sourceNodes[i], targetNodes[i], commands, allBlocks, defaultLineStyle);
				}
			}
		}

		/// <summary>
		/// Collects every descendant of a block, following relationships in the direction that
		/// makes a block the parent; an inverted relationship counts from its target end. A cycle
		/// in the relationships would make this recursion never end.
		/// </summary>
		private List<IConcreteDiagramElement> GetAllNestedElements(IConcreteEntity block, List<IConcreteEntity> allBlocks) {
			List<IConcreteDiagramElement> result = new List<IConcreteDiagramElement>();
			var childBlocks = allBlocks.Where(b => b.Relationships.Any(r => (!r.HasInvertedDirection() && r.FromItem == block) || (r.HasInvertedDirection() && r.ToItem == block)) && b != block);
			foreach (var childBlock in childBlocks) {
				result.Add(childBlock);
				result.AddRange(childBlock.Relationships);
				result.AddRange(GetAllNestedElements(childBlock, allBlocks));
			}
			return result;
		}

		/// <summary>
		/// Only the direct children of the given node are created here; deeper lines under those
		/// children are not added.
		/// </summary>
		private void AddNewHierarchyToDiagram(ConcreteMindMapNode parentBlock, HierarchyNode hierarchyNode, List<Command> commands, LineStyle defaultLineStyle) {
			foreach (var childNode in hierarchyNode.SubNodes) {
				var newBlockText = childNode.Text;

				var newMindMapElement = new MindMapNode(Project, newBlockText);
				newMindMapElement.Owner = container?.ModelElement;

				// New children are sized like their parent block, and 100 by 100 when there is no
				// parent; they start to its right.
				var newBlock = newMindMapElement.CreateDiagramElement(new RectangleF(parentBlock?.Bounds.Right + 50 ?? 0, parentBlock?.Bounds.Y ?? 0, parentBlock?.Width ?? 100, parentBlock?.Height ?? 100));
				newBlock.Container = container;
				
				var createCommand = new CreateCommand(newBlock, ContextDiagram);
				commands.Add(createCommand);

				// Add relation between parent block and new block (if they exist)
				if (parentBlock != null) {
					var newRelation = new MindMapEdge(Project, "");
					newRelation.FromItem = parentBlock.ModelElement;
					newRelation.ToItem = newMindMapElement;

					var newRelationBlock = newRelation.CreateTypedDiagramElement();
					newRelationBlock.FromItem = parentBlock;
					newRelationBlock.ToItem = newBlock;
					newRelationBlock.LineStyle = defaultLineStyle;

					var relationCommand = new CreateCommand(newRelationBlock, ContextDiagram);
					commands.Add(relationCommand);
				}
			}
		}

		private HierarchyNode GetHierarchy(List<IConcreteEntity> allBlocks) {
			// Create a root node for the hierarchy
			HierarchyNode rootNode = new HierarchyNode(null);

			// Get all concrete entities that have no parent (root entities)
			var rootBlocks = allBlocks.Where(block => !allBlocks.Any(b => b.Relationships.Any(r => (!r.HasInvertedDirection() && r.ToItem == block) || (r.HasInvertedDirection() && r.FromItem == block))));

			foreach (var block in rootBlocks) {
				rootNode.Add(GetHierarchy(block, allBlocks, 0));
			}

			return rootNode;
		}

		/// <summary>
		/// The level is passed down but not used for anything else. Each child node keeps its
		/// diagram block in Tag, which is how the comparison step finds the block to rename or
		/// delete.
		/// </summary>
		private HierarchyNode GetHierarchy(IConcreteEntity block, List<IConcreteEntity> allBlocks, int level) {
			// Create the hierarchy node for the current block
			HierarchyNode node = new HierarchyNode(block.Name) { Tag = block, Width = block.Width, Height = block.Height };

			// Find all child blocks (entities with a relationship to this block where this block is the parent),
			// in the order that MindMapBuilder writes them (top to bottom, then left to right), as they are matched by index
			var childBlocks = allBlocks.Where(b => b.Relationships.Any(r => (!r.HasInvertedDirection() && r.FromItem == block) || (r.HasInvertedDirection() && r.ToItem == block)) && b != block)
				.OrderBy(b => b.Bounds.Y).ThenBy(b => b.Bounds.X);

			// Recursively add child blocks to the hierarchy
			foreach (var childBlock in childBlocks) {
				var childNode = GetHierarchy(childBlock, allBlocks, level + 1);
				node.Add(childNode);
			}

			return node;
		}
	}
}
