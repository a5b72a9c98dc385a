using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.DiagramItems.UmlObjects;
using UmlInstanceSpecification = ElleRen.Core.DiagramItems.UmlObjects.UmlObject;

namespace ElleRen.FastEditor
{
    /// <summary>
    /// Reads edited fast-editor text back into the selected elements and applies every resulting
    /// change as one undoable command on the project.
    /// </summary>
    public class FastPropertiesParser
    {
        private Project project;
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public FastPropertiesParser( Project project )
        {
            this.project = project;
        }
        
        public void ParseToElement( List<IConcreteDiagramElement> diagramElements, string text )
        {
            if( project == null )
                return;

            // Null entries are dropped first, so later loops and the layout invalidation never
            // meet a null element.
            List<IConcreteDiagramElement> selectedElements = diagramElements?.Where( de => de != null ).ToList();
            if( selectedElements == null || selectedElements.Count == 0 )
                return;

            // The parser type comes only from the first element that has a model element. The
            // other selected elements are still handed to that parser as they are.
            IModelElement firstElement = selectedElements.FirstOrDefault( x => x?.ModelElement != null )?.ModelElement;
            if( firstElement == null )
                return;

            ElementParsers.ElementParser parser;
            // This mirrors the type order in FastPropertiesBuilder.GetItemDefinition, so text
            // produced by one builder is read back by the matching parser. Specific types must
            // stay ahead of IUmlClassifier.
            if( firstElement is UmlEnumeration )
                parser = new ElementParsers.EnumerationParser( project, (UmlEnumeration) firstElement );
            else if( firstElement is UmlComment )
                parser = new ElementParsers.CommentParser( project, (UmlComment) firstElement );
            else if( firstElement is UmlSequenceAction )
                parser = new ElementParsers.SequenceActionParser( project, (UmlSequenceAction) firstElement );
            else if( firstElement is ErdEntity )
                parser = new ElementParsers.ErdEntityParser( project, (ErdEntity) firstElement );
            else if( firstElement is CrcCard )
                parser = new ElementParsers.CrcCardParser( project, (CrcCard) firstElement );
            else if( firstElement is UmlInstanceSpecification )
                parser = new ElementParsers.ObjectParser( project, (UmlInstanceSpecification) firstElement );
            else if( firstElement is IUmlClassifier )
                parser = new ElementParsers.ClassifierParser( project, (IUmlClassifier) firstElement );
            else if( firstElement is IDataSummaryElement )
                parser = new ElementParsers.DataSummaryParser( project, (IDataSummaryElement) firstElement );
            else if( firstElement is ISysMLElement )
                parser = new ElementParsers.SysML2Parser( project, (ISysMLElement)firstElement );
            else if( firstElement is MindMapStart )
                parser = new ElementParsers.MindMapParser( project, (MindMapStart) firstElement );
            else
                parser = new ElementParsers.ElementParser( project, firstElement) {IsMultiPartition = false};
            
            // The context diagram is taken from the first element that has a parent diagram. If
            // none has one, the parser keeps its own default.
            Diagram contextDiagram = selectedElements.FirstOrDefault( de => de?.ParentDiagram != null )?.ParentDiagram;
            if( contextDiagram != null )
                parser.ContextDiagram = contextDiagram;

            parser.SelectedElements.AddRange( selectedElements );
            parser.Parse( text );

            // All parser commands are wrapped in a single combined command, so one undo reverts
            // the whole edit.
            CombinedCommand command = new CombinedCommand( "FastEditorChanges", parser.Commands );
            project.Execute( command );

            // Layout is invalidated after the command runs, so every instance is redrawn with the
            // new content.
            foreach( IConcreteDiagramElement diagramElement in selectedElements )
                diagramElement.InvalidateLayoutOfAllInstances();
        }
    }
}
