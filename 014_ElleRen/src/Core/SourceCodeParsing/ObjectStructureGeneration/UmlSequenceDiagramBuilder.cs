using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using UmlSequenceActionType = ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

/// <summary>
/// Puts a generated sequence on a sequence diagram: the created lifelines to the right of the
/// diagram's lifelines, and the messages one below the other under the context sequence action;
/// without one they start under the lifelines' headers with a found message that brings the
/// operation to the context lifeline (the first created one). All of it is added by one command.
/// </summary>
public class UmlSequenceDiagramBuilder
{
	private const float MessageSpacing = 40;
	private const float SelfMessageHeight = 20;
	private const float LifelineSpacing = 60;
	private const float HeaderHeight = 60;

	private readonly ResolvedSequenceGroup group;
	private readonly List<UmlLifeline> createdLifelines;

	public UmlSequenceDiagramBuilder(ResolvedSequenceGroup group, List<UmlLifeline> createdLifelines)
	{
		this.group = group;
		this.createdLifelines = createdLifelines;
	}

	public Command BuildDiagram(UmlSequenceDiagram diagram, ConcreteUmlSequenceAction contextSequenceAction, OperationField operation)
	{
		var shown = new Dictionary<IModelElement, ConcreteUmlBaseLifeline>();
		foreach (ConcreteUmlBaseLifeline lifeline in diagram.AllElements.OfType<ConcreteUmlBaseLifeline>())
		{
			if (lifeline.ModelElement != null && !shown.ContainsKey(lifeline.ModelElement))
				shown[lifeline.ModelElement] = lifeline;
		}
		float x = shown.Count == 0 ? 50 : shown.Values.Max(l => l.Bounds.Right) + LifelineSpacing;
		float top = shown.Count == 0 ? 50 : shown.Values.Min(l => l.Bounds.Top);
		List<ResolvedSequenceAction> messages = group.Parts.OfType<ResolvedSequenceAction>().ToList();
		float y = contextSequenceAction != null
			? Math.Max(contextSequenceAction.StartPoint.Y, contextSequenceAction.EndPoint.Y) + MessageSpacing
			: top + HeaderHeight + MessageSpacing;
		float bottom = y + (messages.Count + 2) * (MessageSpacing + SelfMessageHeight);

		var elements = new List<IConcreteDiagramElement>();
		foreach (UmlLifeline lifeline in createdLifelines)
		{
			ConcreteUmlLifeline element = lifeline.CreateTypedDiagramElement(RectangleF.Empty);
			RectangleF size = element.GetDefaultBounds();
			element.Bounds = new RectangleF(x, top, size.Width, Math.Max(size.Height, bottom - top));
			element.RefreshLayout();
			shown[lifeline] = element;
			elements.Add(element);
			x += size.Width + LifelineSpacing;
		}

		if (contextSequenceAction == null && operation != null && createdLifelines.Count > 0)
		{
			var found = new UmlFoundMessage(diagram.Project, UmlSequenceActionType.Call, "") { MessageOperation = operation };
			elements.Add(PlaceMessage(found, null, shown[createdLifelines[0]], ref y));
		}
		foreach (ResolvedSequenceAction message in messages)
		{
			if (shown.TryGetValue(message.FromLifeline, out ConcreteUmlBaseLifeline from) && shown.TryGetValue(message.ToLifeline, out ConcreteUmlBaseLifeline to))
				elements.Add(PlaceMessage(message.Action, from, to, ref y));
		}
		return new AddDiagramElementsCommand(diagram, elements);
	}

	/// <summary>
	/// A message across from one lifeline's line to the other's at y, its ends locked there as
	/// the message commands lock them; one to itself loops down. A found message comes from the left.
	/// </summary>
	private static ConcreteUmlSequenceAction PlaceMessage(UmlSequenceAction action, ConcreteUmlBaseLifeline from, ConcreteUmlBaseLifeline to, ref float y)
	{
		var element = (ConcreteUmlSequenceAction)action.CreateDiagramElement(RectangleF.Empty);
		element.FromItem = from;
		element.ToItem = to;
		element.IsSelfMessage = from == to;
		element.StartPointAbsoluteLock = element.EndPointAbsoluteLock = true;
		element.LockedStartPoint = element.LockedEndPoint = true;
		float toX = to.Bounds.X + to.Bounds.Width / 2;
		float fromX = from == null ? toX - 100 : from.Bounds.X + from.Bounds.Width / 2;
		float endY = element.IsSelfMessage ? y + SelfMessageHeight : y;
		element.SetStartAndEndPoint(new PointF(fromX, y), new PointF(toX, endY));
		element.RefreshLayout();
		element.FixPerimeterPositions();
		// A lifeline made here has no layout (no header) until it is drawn, so the border points
		// that FixPerimeterPositions took are put back on the lifelines' lines.
		element.SetStartAndEndPoint(new PointF(fromX, y), new PointF(toX, endY));
		y = endY + MessageSpacing;
		return element;
	}
}
