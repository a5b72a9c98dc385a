/*
 * Applies the user's edit of the fast-editor text to every selected element. The first element
 * showing a model element gets the edited text as is. Every other model element gets its own text
 * with the same line changes merged in. Parsers are chosen in the same type order as
 * FastPropertiesBuilder, so each one reads text of the form its builder makes. All parser commands
 * are run through the project as one combined command, and then the layout of each selected
 * element is invalidated.
 */
using System;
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
        
        /// <summary>
        /// Does nothing if the project is null, if no non-null element is selected, or if none of
        /// them has a model element.
        /// </summary>
        public void ParseToElement( List<IConcreteDiagramElement> diagramElements, string text )
        {
            if( project == null )
                return;

            List<IConcreteDiagramElement> selectedElements = diagramElements?.Where( de => de != null ).ToList();
            if( selectedElements == null || selectedElements.Count == 0 )
                return;

            // Each selected model element (once, though several selected elements show it) is
            // edited by a parser of its type; the selected elements are handed to each parser.
            // The text is the first element's; another gets the user's edit of it in its own text.
            IConcreteDiagramElement first = selectedElements.FirstOrDefault( x => x.ModelElement != null );
            if( first == null )
                return;
            var builder = new FastPropertiesBuilder();
            // The baseline text the edit is compared against. It is rebuilt from the first element
            // rather than passed in.
            string shown = builder.GetItemDefinition( first, first.ModelElement );
            // Grouping by model element means each one is parsed once. The first group's own
            // element is the one shown by the first element.
            var texts = selectedElements.Where( x => x.ModelElement != null ).GroupBy( x => x.ModelElement ).ToDictionary( x => x.Key,
                x => x.Key == first.ModelElement ? text : WithEdit( builder.GetItemDefinition( x.First(), x.Key ), shown, text ) );
            // The context diagram is taken from the first element that has a parent diagram. If
            // none has one, the parsers keep their own default.
            Diagram contextDiagram = selectedElements.FirstOrDefault( de => de?.ParentDiagram != null )?.ParentDiagram;
            var commands = new List<Command>();
            foreach( IModelElement element in texts.Keys )
            {
                ElementParsers.ElementParser parser;
                // Same type order as FastPropertiesBuilder.GetItemDefinition.
                if( element is UmlEnumeration )
                    parser = new ElementParsers.EnumerationParser( project, (UmlEnumeration) element );
                else if( element is UmlComment )
                    parser = new ElementParsers.CommentParser( project, (UmlComment) element );
                else if( element is UmlSequenceAction )
                    parser = new ElementParsers.SequenceActionParser( project, (UmlSequenceAction) element );
                else if( element is ErdEntity )
                    parser = new ElementParsers.ErdEntityParser( project, (ErdEntity) element );
                else if( element is CrcCard )
                    parser = new ElementParsers.CrcCardParser( project, (CrcCard) element );
                else if( element is UmlInstanceSpecification )
                    parser = new ElementParsers.ObjectParser( project, (UmlInstanceSpecification) element );
                else if( element is IUmlClassifier )
                    parser = new ElementParsers.ClassifierParser( project, (IUmlClassifier) element );
                else if( element is IDataSummaryElement )
                    parser = new ElementParsers.DataSummaryParser( project, (IDataSummaryElement) element );
                else if( element is ISysMLElement )
                    parser = new ElementParsers.SysML2Parser( project, (ISysMLElement)element );
                else if( element is MindMapStart )
                    parser = new ElementParsers.MindMapParser( project, (MindMapStart) element );
                else
                    parser = new ElementParsers.ElementParser( project, element) {IsMultiPartition = false};
            
                if( contextDiagram != null )
                    parser.ContextDiagram = contextDiagram;

                // Each parser gets every selected element, not only those showing its own model
                // element.
                parser.SelectedElements.AddRange( selectedElements );
                parser.Parse( texts[element] );
                commands.AddRange( parser.Commands );
            }
            // Commands from all parsers are gathered and executed by the project as a single
            // command.
            CombinedCommand command = new CombinedCommand( "FastEditorChanges", commands );
            project.Execute( command );

            // Every selected element is invalidated, whether or not its model element changed.
            foreach( IConcreteDiagramElement diagramElement in selectedElements )
                diagramElement.InvalidateLayoutOfAllInstances();
        }

        /// <summary>
        /// An element's own text with the user's edit of the shown text: in each part (the parts end at a separator
        /// line) the lines taken out are taken out and the lines put in are added; in the first part only the
        /// stereotype lines, put in ahead of the name, which stays the element's own.
        /// </summary>
        private static string WithEdit( string own, string shown, string edited )
        {
            // Splits text into trimmed, non-empty lines grouped into parts. A line made only of
            // '-' or only of '_' starts a new part and is dropped itself. A line of spaces
            // survives the split and trims to "". The length check keeps it from counting as a
            // separator, because All is true on an empty string.
            List<List<string>> Parts( string text )
            {
                var parts = new List<List<string>> { new List<string>() };
                foreach( string line in text.Split( new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries ).Select( x => x.Trim() ) )
                {
                    if( line.Length > 0 && ( line.All( c => c == '-' ) || line.All( c => c == '_' ) ) )
                        parts.Add( new List<string>() );
                    else
                        parts[parts.Count - 1].Add( line );
                }
                return parts;
            }
            List<List<string>> ownParts = Parts( own ), shownParts = Parts( shown ), editedParts = Parts( edited );
            // Runs to the larger part count of the shown and edited texts. The own parts are
            // padded with empty lists to match.
            for( int i = 0; i < Math.Max( shownParts.Count, editedParts.Count ); i++ )
            {
                List<string> before = i < shownParts.Count ? shownParts[i] : new List<string>();
                List<string> after = i < editedParts.Count ? editedParts[i] : new List<string>();
                if( i == 0 )
                {
                    // In the first part only lines shaped like <<...>> are compared, so each
                    // element keeps its own name and other lines there.
                    before = before.Where( x => x.StartsWith( "<<" ) && x.EndsWith( ">>" ) ).ToList();
                    after = after.Where( x => x.StartsWith( "<<" ) && x.EndsWith( ">>" ) ).ToList();
                }
                while( ownParts.Count <= i )
                    ownParts.Add( new List<string>() );
                // An own line is dropped only if it was in the shown part and is missing from the
                // edited part. Comparison is by exact text, so every copy of such a line goes.
                var kept = ownParts[i].Where( x => !before.Contains( x ) || after.Contains( x ) );
                var added = after.Where( x => !before.Contains( x ) );
                // Example for a later part: shown is [x, y], edited is [x, z] and own is [x, w,
                // y]. Kept is x and w, added is z, so the result is [x, w, z]. In the first part,
                // added stereotypes go in front instead.
                ownParts[i] = ( i == 0 ? added.Concat( kept ) : kept.Concat( added ) ).ToList();
            }
            // Parts are rejoined with "___" separator lines. Padded parts that stay empty still
            // produce a separator.
            return string.Join( Environment.NewLine + "___" + Environment.NewLine, ownParts.Select( x => string.Join( Environment.NewLine, x ) ) );
        }
    }
}
