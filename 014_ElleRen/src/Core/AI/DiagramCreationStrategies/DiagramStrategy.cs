using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.AI.DiagramCreationStrategies;

/// <summary>
/// What the AI diagram generation may build for one diagram type: the element types of its
/// boxes (with the field types each may hold) and of its connectors, all named by the meta
/// model's ids.
/// </summary>
public class DiagramStrategy
{
	private readonly List<BoxElementType> boxElementTypes;
	private readonly List<string> connectorElementTypes;

	/// <summary>
	/// The meta model's id of the diagram type.
	/// </summary>
	public string DiagramTypeId { get; }

	/// <summary>
	/// The diagram type as the prompt names it.
	/// </summary>
	public string DiagramType { get; }

	public DiagramStrategy(string diagramTypeId, string diagramType, IEnumerable<BoxElementType> boxElementTypes, IEnumerable<string> connectorElementTypes)
	{
		DiagramTypeId = diagramTypeId;
		DiagramType = diagramType;
		this.boxElementTypes = boxElementTypes.ToList();
		this.connectorElementTypes = connectorElementTypes.ToList();
	}

	public IReadOnlyList<BoxElementType> GetBoxElementTypes()
	{
		return boxElementTypes;
	}

	public IReadOnlyList<string> GetConnectorElementTypes()
	{
		return connectorElementTypes;
	}

	/// <summary>
	/// The strategies of every diagram type that the generation offers.
	/// </summary>
	public static IEnumerable<DiagramStrategy> GetAllStrategies()
	{
		yield return new DiagramStrategy("uml-class", "UML class diagram",
			new[]
			{
				new BoxElementType("class", "attribute", "operation"),
				new BoxElementType("uml-interface", "operation"),
				new BoxElementType("enumeration"),
				new BoxElementType("package"),
				new BoxElementType("comment"),
			},
			new[] { "relationship", "generalization", "realization", "dependency", "comment-connector" });
		yield return new DiagramStrategy("uml-usecase", "UML use case diagram",
			new[] { new BoxElementType("actor"), new BoxElementType("use-case"), new BoxElementType("comment") },
			new[] { "relationship", "include", "extend", "generalization", "comment-connector" });
		yield return new DiagramStrategy("uml-activity", "UML activity diagram",
			new[] { new BoxElementType("initial-node"), new BoxElementType("action"), new BoxElementType("decision"), new BoxElementType("activity-final-node") },
			new[] { "control-flow" });
		yield return new DiagramStrategy("uml-statechart", "UML state machine diagram",
			new[] { new BoxElementType("initial-state"), new BoxElementType("state"), new BoxElementType("final-state") },
			new[] { "general-transition" });
		yield return new DiagramStrategy("entity-relationship", "entity relationship diagram",
			new[] { new BoxElementType("erd-entity", "erd-entity-attribute") },
			new[] { "erd-relationship" });
		yield return new DiagramStrategy("mind-map", "mind map",
			new[] { new BoxElementType("mind-map-start"), new BoxElementType("mind-map-node") },
			new[] { "mind-map-edge" });
	}
}

/// <summary>
/// A box's element type and the field types it may hold.
/// </summary>
public class BoxElementType
{
	public string Name { get; }

	public IReadOnlyList<string> FieldTypes { get; }

	public BoxElementType(string name, params string[] fieldTypes)
	{
		Name = name;
		FieldTypes = fieldTypes;
	}
}
