/*
 * Contract for a page of a properties dialog that loads a concrete or abstract diagram item and
 * builds a save Command for it.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties
{
	internal interface IPropertiesEditorPage
	{
		bool Load( ConcreteDiagramItem item );
        bool Load( AbstractDiagramItem item );
		Command GetSaveCommand( ref ConcreteDiagramItem item );
        Command GetSaveCommand( ref AbstractDiagramItem item );
	}
}
