/*
 * Reorders selected diagram elements within their layers as an undoable command. Execute picks one
 * of five strategies from OrderType, and each one handles every layer that holds a selected item.
 * Each strategy splits that layer's elements into the selected items and the rest, keeping the
 * rest in their current OrderedElements order. It then builds a map from each element to its new
 * position and hands it to layer.SetElementOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class OrderCommand : MementoCommand, IBoundsCommand
	{
		public Diagram Diagram { get; set; }
		
		public OrderType OrderType { get; set; }
		
		/// <summary>
		/// Read only when OrderType is MoveAboveIndex, which only the second constructor sets.
		/// </summary>
		public int AboveIndex { get; set; }
		
		public List<IConcreteDiagramElement> Items
		{
			get { return items; }
			private set { items = value; }
		}
		
		private List<IConcreteDiagramElement> items = new List<IConcreteDiagramElement>();
		
		public OrderCommand(Diagram diagram, List<IConcreteDiagramElement> items, OrderType orderType)
			: base(diagram)
		{
			Diagram = diagram;
			// The caller's list is stored as given, not copied, so later changes to it change what
			// Execute reorders.
			this.items = items;
			OrderType = orderType;
		}
		
		public OrderCommand(Diagram diagram, List<IConcreteDiagramElement> items, int aboveIndex)
			: base(diagram)
		{
			Diagram = diagram;
			this.items = items;
			// The chosen OrderType is fixed here, so this constructor always produces a
			// move-above-index command.
			OrderType = OrderType.MoveAboveIndex;
			AboveIndex = aboveIndex;
		}
		
		public override Command Execute()
		{
			base.Execute();
			// An OrderType value with no case below leaves every layer untouched and still returns
			// this.
			switch (OrderType)
			{
				case OrderType.BringToFront:
					BringToFront();
					break;
				case OrderType.BringToBack:
					BringToBack();
					break;
				case OrderType.BackOne:
					BackOne();
					break;
				case OrderType.ForwardOne:
					ForwardOne();
					break;
				case OrderType.MoveAboveIndex:
					MoveAboveIndex(AboveIndex);
					break;
			}
			return this;
		}
		
		private void ForwardOne()
		{
			MoveBy(1);
		}

		/// <summary>
		/// Selected items below aboveIndex get consecutive slots starting at aboveIndex, and the
		/// others keep their OrderIndex. For example, with A,B,C,D at 0..3, items [A] and
		/// aboveIndex 2, A wants slot 2 and the unselected B,C,D fill 0, 1 and 3, giving B,C,A,D.
		/// </summary>
		private void MoveAboveIndex(int aboveIndex)
		{
			var layers = items.Select(x=>x.Layer).ToList();
			foreach (var layer in layers)
			{
				var layerItems = items.Where(x=>x.Layer == layer).Select(x=>x).ToList();
				var layerItemsIndices = new List<int>(layerItems.Count);
				
				var notLayerItems = layer.OrderedElements.Where(x=>!layerItems.Contains(x)).Select(x=>x).ToList();

				var layerElements = new Dictionary<IConcreteDiagramElement, int>(layer.Elements.Count);
				foreach (var layerItem in layerItems)
				{
					// aboveIndex is a local copy, so bumping it here spreads several moved items
					// over successive slots without changing the AboveIndex property.
					if (layerItem.OrderIndex < aboveIndex)
					{
						layerItemsIndices.Add(aboveIndex);
						aboveIndex++;
					}
					else
					{
						layerItemsIndices.Add(layerItem.OrderIndex);
					}
				}
				// The scan starts at 0, or lower if a wanted slot is negative, so each target slot
				// is visited in ascending order.
				var minIndex = Math.Min(layerItemsIndices.Min(),0);
				var j = 0;
				// Each pass over slot minIndex places the selected items that want it, or else the
				// next unselected element. The loop runs until every layer element has a position.
				while(layerElements.Count != layer.Elements.Count)
				{
				
					 // Several selected items may want the same slot; IndexOf with a start offset
					 // adds each of them in list order.
					 if (layerItemsIndices.Contains(minIndex))
					 {
						var index = layerItemsIndices.IndexOf(minIndex);
						while (index != -1)
						{
							layerElements.Add(layerItems[index], layerElements.Count);
							index = layerItemsIndices.IndexOf(minIndex, index+1);
						}
					 }
					 else
					 {
					 	if (j<notLayerItems.Count)
						{
					 		layerElements.Add(notLayerItems[j], layerElements.Count);
							j++;
						}
					 }
					 minIndex++;
				}
				layer.SetElementOrder(layerElements);
			}		
		}
		
		/// <summary>
		/// Shifts each selected item's wanted slot by step and merges the result with the
		/// unselected elements in the same way as MoveAboveIndex. For example, with A,B,C at
		/// OrderIndex 0,1,2 and items [B], step 1 wants slot 2 and gives A,C,B, while step -1 wants
		/// slot 0 and gives B,A,C.
		/// </summary>
		private void MoveBy(int step)
		{
			var layers = items.Select(x=>x.Layer).ToList();
			foreach (var layer in layers)
			{
				var layerItems = items.Where(x=>x.Layer == layer).Select(x=>x).ToList();
				var layerItemsIndices = new List<int>(layerItems.Count);

				var notLayerItems = layer.OrderedElements.Where(x=>!layerItems.Contains(x)).Select(x=>x).ToList();

				var layerElements = new Dictionary<IConcreteDiagramElement, int>(layer.Elements.Count);
				foreach (var item in layerItems)
				{
					layerItemsIndices.Add(item.OrderIndex+step);
				}
				var minIndex = Math.Min(layerItemsIndices.Min(),0);
				var j = 0;
				while(layerElements.Count != layer.Elements.Count)
				{
					
					 if (layerItemsIndices.Contains(minIndex))
					 {
						var index = layerItemsIndices.IndexOf(minIndex);
						while (index != -1)
						{
							layerElements.Add(layerItems[index], layerElements.Count);
							index = layerItemsIndices.IndexOf(minIndex, index+1);
						}
					 }
					 else
					 {
					 	if (j<notLayerItems.Count)
						{
					 		layerElements.Add(notLayerItems[j], layerElements.Count);
 							j++;
						}
					 }
					 minIndex++;
				}
				layer.SetElementOrder(layerElements);
			}

		}
		
		private void BackOne()
		{
			MoveBy(-1);
		}
		
		/// <summary>
		/// Selected items take positions 0 upward in the order of the items list, followed by the
		/// unselected elements in their current order.
		/// </summary>
		private void BringToBack()
		{
			var layers = items.Select(x=>x.Layer).ToList();
			foreach (var layer in layers)
			{
				var layerItems = items.Where(x=>x.Layer == layer).Select(x=>x).ToList();
				var notLayeritems = layer.OrderedElements.Where(x=>!layerItems.Contains(x)).Select(x=>x).ToList();
				var layerElements = new Dictionary<IConcreteDiagramElement, int>(layer.Elements.Count);
				foreach (var layerItem in layerItems)
				{
					layerElements.Add(layerItem, layerElements.Count);
				}
				foreach (var notLayerItem in notLayeritems)
				{
					layerElements.Add(notLayerItem, layerElements.Count);
				}
				layer.SetElementOrder(layerElements);
			}	
		}
		
		/// <summary>
		/// Unselected elements take the lowest positions in their current order, and the selected
		/// items follow them at the top in the order of the items list.
		/// </summary>
		private void BringToFront()
		{
			var layers = items.Select(x=>x.Layer).ToList();
			foreach (var layer in layers)
			{
				var layerItems = items.Where(x=>x.Layer == layer).Select(x=>x).ToList();
				var notLayeritems = layer.OrderedElements.Where(x=>!layerItems.Contains(x)).Select(x=>x).ToList();
						var layerElements = new Dictionary<IConcreteDiagramElement, int>(layer.Elements.Count);
						foreach (var notLayerItem in notLayeritems)
						{
							layerElements.Add(notLayerItem, layerElements.Count);
						}
						foreach (var layerItem in layerItems)
						{
							layerElements.Add(layerItem, layerElements.Count);
						}
				layer.SetElementOrder(layerElements);
			}
		}
		
		public override string ToString()
		{
			return "Order - " + OrderType.ToString();
		}
	}
}
