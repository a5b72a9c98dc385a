/*
 * Parses fast-editor text for a CRC card into commands. Partition 0 holds superclass lines (">"),
 * subclass lines ("<") and responsibilities; partition 1 holds collaborators. Each name is looked
 * up as a classifier in the project; when none is found, a collaborator holding only the name is
 * created. The constructor empties the card's subclasses, responsibilities and collaborators
 * directly, without a command.
 */
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.FastEditor.ElementParsers
{
	public class CrcCardParser : ElementParser
	{
		public CrcCard Card
		{
			get { return (CrcCard)Element; }
			set { Element = value; }
		}

		public CrcCardParser(Project project, CrcCard crcCard)
			: base(project, crcCard)
		{
			crcCard.ClearSubClasses();
			crcCard.ClearResponsibilities();
			crcCard.ClearCollaborators();
		}

		/// <summary>
		/// Partitions other than 0 and 1 are ignored.
		/// </summary>
		public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
		{
			if (partitionIndex == 0)
				ParseCrcParts(texts);
			if (partitionIndex == 1)
				ParseCollaborators(texts);
		}

		private void ParseCollaborators(List<string> texts)
		{
			var collaborators = new List<CrcCollaborator>();
			foreach (var text in texts)
			{
				collaborators.Add(ParseCollaborator(text));
			}

			Commands.Add(new ChangeCrcCollaboratorsCommand(Card, collaborators));
		}

		/// <summary>
		/// The prefix is tested on the untrimmed line. Any line without a prefix becomes a
		/// responsibility. Example: lines "&gt;Base", "&lt;Child", "stores data" give one
		/// superclass, one subclass and one responsibility.
		/// </summary>
		private void ParseCrcParts(List<string> texts)
		{
			var superClasses = new List<CrcCollaborator>();
			var subClasses = new List<CrcCollaborator>();
			var responsibilities = new List<CrcResponsibility>();
			foreach (var text in texts)
			{
				string trimmed = text.Trim();
				if (text.StartsWith(">"))
				{
					superClasses.Add(ParseSuperClass(trimmed));
					continue;
				}
				if (text.StartsWith("<"))
				{
					subClasses.Add(ParseSubClass(trimmed));
					continue;
				}

				responsibilities.Add(ParseResponsibilities(trimmed));
			}

			// Only the first ">" line is used; if none is given, null is passed.
			Commands.Add(new SetCrcSuperClassCommand(Card, superClasses.FirstOrDefault()));
			Commands.Add(new SetCrcSubClassesCommand(Card, subClasses));
			Commands.Add(new ChangeCrcResponsibilitiesCommand(Card, responsibilities));
		}

		private CrcCollaborator ParseSuperClass(string text)
		{
			// Drops the ">" marker and the spaces after it.
			var name = text.Substring(1).Trim();
			var classifier = Project.GetModelElementByName(name, typeof(IClassifier)) as IClassifier;
			if (classifier == null)
				return new CrcCollaborator(Card, name);
			return new CrcCollaborator(Card, classifier);
		}

		private CrcCollaborator ParseSubClass(string text)
		{
			var name = text.Substring(1).Trim();
			var classifier = Project.GetModelElementByName(name, typeof(IClassifier)) as IClassifier;
			if (classifier == null)
				return new CrcCollaborator(Card, name);
			return new CrcCollaborator(Card, classifier);
		}

		private CrcResponsibility ParseResponsibilities(string text)
		{
			return new CrcResponsibility(Card, text);
		}

		private CrcCollaborator ParseCollaborator(string text)
		{
			var classifier = Project.GetModelElementByName(text, typeof(IClassifier)) as IClassifier;
			if (classifier == null)
				return new CrcCollaborator(Card, text);
			return new CrcCollaborator(Card, classifier);
		}
	}
}
