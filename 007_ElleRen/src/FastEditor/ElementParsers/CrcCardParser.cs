/*
 * Turns the edited text of a CRC card into commands that set its superclass, subclasses,
 * responsibilities and collaborators. The first partition holds class relations and
 * responsibilities, and the second holds one collaborator per line. Each name is looked up among
 * the project's classifiers and kept as plain text when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using IClassifier = ElleRen.Core.DiagramItems.IClassifier;

namespace ElleRen.FastEditor.ElementParsers;
public class CrcCardParser : ElementParser
{
	public CrcCard Card
	{
		get { return (CrcCard)Element; }
		set { Element = value; }
	}

	public CrcCardParser(Project project, CrcCard crcCard) : base(project, crcCard)
	{
		// The card's subclass, responsibility and collaborator lists are cleared directly when the
		// parser is built, not through a command.
		crcCard.ClearSubClasses();
		crcCard.ClearResponsibilities();
		crcCard.ClearCollaborators();
	}

	public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
	{
		switch (partitionIndex)
		{
			case 0:
				ParseCrcParts(texts);
				break;
			case 1:
				ParseCollaborators(texts);
				break;
		}
	}

	private void ParseCollaborators(List<string> texts)
	{
		List<CrcCollaborator> collaborators = [];
		foreach (string text in texts)
		{
			collaborators.Add(ParseCollaborator(text));
		}
		Commands.Add(new ChangeCrcCollaboratorsCommand(Card, collaborators));
	}

	private void ParseCrcParts(List<string> texts)
	{
		List<CrcCollaborator> superClasses = [];
		List<CrcCollaborator> subClasses = [];
		List<CrcResponsibility> responsibilities = [];
		foreach (string text in texts)
		{
			string tempText = text.Trim();
			// A line starting with > names the superclass and one starting with < names a
			// subclass; any other line is a responsibility. Example: "> Shape" becomes a
			// superclass collaborator for Shape.
			if (text.StartsWith(">"))
				superClasses.Add(ParseSuperClass(tempText));
			else if (text.StartsWith("<"))
				subClasses.Add(ParseSubClass(tempText));
			else
				responsibilities.Add(ParseResponsibilities(tempText));
		}

		// Only the first superclass line is used; with none, null is passed.
		Commands.Add(new SetCrcSuperClassCommand(Card, superClasses.FirstOrDefault()));
		Commands.Add(new SetCrcSubClassesCommand(Card, subClasses));
		Commands.Add(new ChangeCrcResponsibilitiesCommand(Card, responsibilities));
	}

	private CrcCollaborator ParseSuperClass(string text)
	{
		string className = text.Substring(1).Trim();
		// A name without a matching classifier still produces a collaborator holding just the
		// name.
		IClassifier? classifier = this.Project.GetModelElementByName(className, typeof(IClassifier)) as IClassifier;
		if (classifier == null)
			return new CrcCollaborator(this.Card, className);
		else
			return new CrcCollaborator(this.Card, classifier);
	}

	private CrcCollaborator ParseSubClass(string text)
	{
		string className = text.Substring(1).Trim();
		IClassifier? classifier = this.Project.GetModelElementByName(className, typeof(IClassifier)) as IClassifier;
		if (classifier == null)
			return new CrcCollaborator(this.Card, className);
		else
			return new CrcCollaborator(this.Card, classifier);
	}

	private CrcResponsibility ParseResponsibilities(string text)
	{
		return new CrcResponsibility(Card, text);
	}

	private CrcCollaborator ParseCollaborator(string text)
	{
		IClassifier? classifier = this.Project.GetModelElementByName(text, typeof(IClassifier)) as IClassifier;
		if (classifier == null)
			return new CrcCollaborator(this.Card, text);
		else
			return new CrcCollaborator(this.Card, classifier);
	}
}
