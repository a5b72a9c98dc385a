/*
 * Produces the fast-editor text for a model element by choosing a builder from its runtime type. A
 * null element gives an empty string.
 */
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Extensions;
using ElleRen.Core.Projecting;
using ElleRen.FastEditor.ElementBuilders;

namespace ElleRen.FastEditor
{
	public class FastPropertiesBuilder
	{
		internal string GetItemDefinition(IModelElement diagramItem)
		{
			if (diagramItem == null)
				return "";

			ElementBuilder builder = null;

			// Tests run in order and the first match wins, so a type matching several tests gets
			// the earliest builder. Types not listed fall back to the generic ElementBuilder. This
			// order matches the parser selection in FastPropertiesParser.
			if (diagramItem is UmlClass)
				builder = new ClassBuilder((UmlClass)diagramItem);
			else if (diagramItem is UmlComment)
				builder = new CommentBuilder((UmlComment)diagramItem);
			else if (diagramItem is UmlSequenceAction)
				builder = new SequenceActionBuilder((UmlSequenceAction)diagramItem);
			else if (diagramItem is ErdEntity)
				builder = new ErdEntityBuilder((ErdEntity)diagramItem);
			else if (diagramItem is CrcCard)
				builder = new CrcCardBuilder((CrcCard)diagramItem);
			else if (diagramItem is UmlObject)
				builder = new ObjectBuilder((UmlObject)diagramItem);
			else
				builder = new ElementBuilder(diagramItem);

			return builder.Build();
		}
	}
}
