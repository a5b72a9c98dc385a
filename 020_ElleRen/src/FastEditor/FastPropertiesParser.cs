/*
 * Applies fast-editor text back to a model element. A parser is picked from the element's runtime
 * type, the text is parsed into commands, and all of them are executed through the project as one
 * CombinedCommand. A null element is ignored.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.FastEditor.ElementParsers;

namespace ElleRen.FastEditor
{
	public class FastPropertiesParser
	{
		Project project;
		public Project Project
		{
			get { return project; }
			set { project = value; }
		}

		public FastPropertiesParser(Project project)
		{
			this.project = project;
		}

		public void ParseToElement(IModelElement diagramItem, string text)
		{
			if (diagramItem == null)
				return;

			// Same type order as FastPropertiesBuilder; the first match wins, and anything else
			// gets the generic ElementParser.
			ElementParser parser;

			if (diagramItem is UmlClass)
				parser = new ClassParser(project, (UmlClass)diagramItem);
			else if (diagramItem is UmlComment)
				parser = new CommentParser(project, (UmlComment)diagramItem);
			else if (diagramItem is UmlSequenceAction)
				parser = new SequenceActionParser(project, (UmlSequenceAction)diagramItem);
			else if (diagramItem is ErdEntity)
				parser = new ErdEntityParser(project, (ErdEntity)diagramItem);
			else if (diagramItem is CrcCard)
				parser = new CrcCardParser(project, (CrcCard)diagramItem);
			else if (diagramItem is UmlObject)
				parser = new ObjectParser(project, (UmlObject)diagramItem);
			else
				parser = new ElementParser(project, diagramItem);

			parser.Parse(text);

			// The commands are gathered first and only then executed together, so no part of the
			// model changes while parsing is still going on.
			var combinedCommand = new CombinedCommand("FastEditorChanges", parser.Commands);

			project.Execute(combinedCommand);
		}
	}
}
