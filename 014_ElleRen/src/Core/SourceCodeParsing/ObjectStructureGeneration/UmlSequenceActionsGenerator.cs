using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.SourceCodeParsing.EnhancedParser;
using UmlSequenceActionType = ElleRen.Core.DiagramItems.Uml.UmlSequenceActionType;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

/// <summary>
/// Makes sequence messages of the calls in parsed method statements, in the order the code runs
/// them (the calls in a call's parts first): a call of each method invocation and a create
/// message of each instance creation, sent from the context lifeline (the receiver of the context
/// sequence action, else a lifeline of the context classifier) to a lifeline of the called
/// classifier. The classifier follows from the call's target: none, "this" or "base" is the
/// context classifier, an attribute of the context classifier or a variable declared before gives
/// its type, else a classifier of the target's name (in the folder first, then in the project).
/// A target that names no classifier gets a lifeline of its own name. The lifelines that the
/// context action's diagram lacks are created.
/// </summary>
public class UmlSequenceActionsGenerator
{
	private static readonly string[] SelfTargets = { "", "this", "base", "self", "super", "me", "mybase" };

	private readonly Project project;
	private readonly Folder folder;
	private readonly ParsedFile[] files;
	private readonly StringComparison comparison;
	private readonly Dictionary<string, string> variableTypes = new Dictionary<string, string>();
	private readonly Dictionary<string, IModelElement> lifelines = new Dictionary<string, IModelElement>();
	private IModelElement contextLifeline;

	/// <param name="language">The language definition's name; a case-insensitive language matches names so.</param>
	public UmlSequenceActionsGenerator(string language, Project project, Folder folder, ParsedFile[] files)
	{
		this.project = project;
		this.folder = folder;
		this.files = files;
		comparison = SourceCodeLanguages.Default.GetLanguageById(language)?.Definition?.IsCaseInsensitive == true
			? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
	}

	/// <summary>The classifier that owns the parsed operation; null where none was found.</summary>
	public IUmlClassifier ContextClassifier { get; set; }

	/// <summary>The message whose operation was parsed; its receiver sends the new messages.</summary>
	public ConcreteUmlSequenceAction ContextSequenceAction { get; set; }

	/// <summary>
	/// The lifelines that Generate made, which no diagram shows yet; without a context sequence
	/// action the context lifeline is the first.
	/// </summary>
	public List<UmlLifeline> CreatedLifelines { get; } = new List<UmlLifeline>();

	public ResolvedSequenceGroup Generate()
	{
		CreatedLifelines.Clear();
		lifelines.Clear();
		variableTypes.Clear();
		contextLifeline = ContextSequenceAction?.ToItem?.GetLifeline()?.ModelElement;
		if (contextLifeline != null && ContextClassifier != null)
			lifelines[ContextClassifier.Uid] = contextLifeline;
		contextLifeline ??= GetLifeline("", ContextClassifier);

		var group = new ResolvedSequenceGroup(SequenceGroupType.Root);
		foreach (ParsedFile file in files)
			ReadParts(file.Parts, group);
		return group;
	}

	private void ReadParts(IEnumerable<ParsedPart> parts, ResolvedSequenceGroup group)
	{
		foreach (ParsedPart part in parts)
		{
			ReadParts(part.SubParts, group);
			switch (part.Type)
			{
				case UnitType.MethodInvocation:
					AddCall(part.Text.Trim(), group);
					break;
				case UnitType.CreateInstance:
					string created = StripNew(part.Text);
					string typeName = NamePath(created);
					IUmlClassifier classifier = FindClassifier(typeName);
					AddMessage(UmlSequenceActionType.Create, created, typeName, GetLifeline("", classifier, typeName), classifier, group);
					break;
				case UnitType.VariableDeclaration:
					string type = part.GetSubText(UnitType.Type).Trim();
					if (type.Length == 0 || type == "var")
						type = NamePath(StripNew(part.GetSubText(UnitType.CreateInstance)));
					string name = part.GetSubText(UnitType.Name).Trim();
					if (name.Length > 0 && type.Length > 0)
						variableTypes[name] = type;
					break;
			}
		}
	}

	/// <summary>"repo.Find(id)": the method is the last name before the argument list, the target the name before it.</summary>
	private void AddCall(string text, ResolvedSequenceGroup group)
	{
		string path = NamePath(text);
		int dot = path.LastIndexOf('.');
		string method = path.Substring(dot + 1);
		string target = dot < 0 ? "" : path.Substring(0, dot);
		if (target.StartsWith("this.", StringComparison.OrdinalIgnoreCase) || target.StartsWith("self.", StringComparison.OrdinalIgnoreCase))
			target = target.Substring(5);

		IUmlClassifier classifier;
		IModelElement lifeline;
		if (SelfTargets.Any(x => string.Equals(x, target, StringComparison.OrdinalIgnoreCase)))
		{
			classifier = ContextClassifier;
			lifeline = contextLifeline;
		}
		else
		{
			string typeName = (ContextClassifier?.Attributes.FirstOrDefault(x => string.Equals(x.Name, target, comparison)) is AttributeField attribute
				? attribute.Type.ReferencedElement?.Name ?? attribute.Type.Name : null)
				?? variableTypes.FirstOrDefault(x => string.Equals(x.Key, target, comparison)).Value;
			classifier = FindClassifier(typeName ?? target);
			lifeline = classifier != null && classifier == ContextClassifier ? contextLifeline
				: GetLifeline(typeName != null ? target : "", classifier, target);
		}
		AddMessage(UmlSequenceActionType.Call, text.Substring(path.Length - method.Length), method, lifeline, classifier, group);
	}

	private void AddMessage(UmlSequenceActionType type, string text, string operationName, IModelElement target, IUmlClassifier classifier, ResolvedSequenceGroup group)
	{
		var action = new UmlSequenceAction(project, type, "") { MessageText = text };
		action.MessageOperation = (classifier as IElementWithOperations)?.Operations.FirstOrDefault(x => string.Equals(x.Name, operationName, comparison));
		group.Add(new ResolvedSequenceAction(action, contextLifeline, target));
	}

	/// <summary>
	/// The lifeline of the classifier, or of the name where there is no classifier: one made
	/// before, one on the context action's diagram, else a new one.
	/// </summary>
	private IModelElement GetLifeline(string name, IUmlClassifier classifier, string unresolvedName = "")
	{
		string key = classifier?.Uid ?? "name:" + unresolvedName;
		if (lifelines.TryGetValue(key, out IModelElement found))
			return found;
		Diagram diagram = ContextSequenceAction == null ? null : project.GetDiagramOfItem(ContextSequenceAction);
		found = diagram?.AllElements.OfType<ConcreteUmlBaseLifeline>().Select(x => x.ModelElement).OfType<IUmlLifeline>()
			.FirstOrDefault(x => classifier != null ? x.ClassifierReference?.Uid == classifier.Uid
				: x.ClassifierReference == null && string.Equals(x.Name, unresolvedName, comparison));
		if (found == null)
		{
			var lifeline = new UmlLifeline(project, classifier == null ? unresolvedName : name)
			{
				ClassifierReference = classifier as IClassifier,
				ClassifierName = classifier?.Name
			};
			CreatedLifelines.Add(lifeline);
			found = lifeline;
		}
		lifelines[key] = found;
		return found;
	}

	private IUmlClassifier FindClassifier(string typeName)
	{
		string name = typeName?.Split('<', '[', '?', '{', '(', ' ')[0].Trim();
		if (string.IsNullOrEmpty(name))
			return null;
		name = name.Substring(name.LastIndexOf('.') + 1);
		Func<IModelElement, bool> match = x => x is IUmlClassifier && string.Equals(x.Name, name, comparison);
		return (IUmlClassifier)(folder?.Elements.FirstOrDefault(match) ?? project.FindModelElements(match).FirstOrDefault());
	}

	/// <summary>The text before the call's argument list ("a.B().C" of "a.B().C(x)").</summary>
	private static string NamePath(string text)
	{
		text = text.Trim();
		int depth = 0;
		for (int i = text.Length - 1; i >= 0; i--)
		{
			if (text[i] == ')')
				depth++;
			else if (text[i] == '(' && --depth == 0)
				return text.Substring(0, i).Trim();
		}
		return text;
	}

	private static string StripNew(string text)
	{
		text = text.Trim();
		return text.StartsWith("new ", StringComparison.OrdinalIgnoreCase) ? text.Substring(4).Trim() : text;
	}
}
