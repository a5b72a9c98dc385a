/*
 * Bundles working state for handling one class: a StringBuilder for produced text, created per
 * instance, an integer nesting level that starts at 0, and the UmlClass being processed, which is
 * null until assigned. All three are settable, so code using a context can swap the builder or
 * reset the level between steps.
 */
using System.Text;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Relations;
using ElleRen.Core.DiagramItems.ModelElements;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Commands;
using ElleRen.Core;
using ElleRen;
using ElleRen.Tools;
using ElleRen.Types;

namespace ElleRen.SourceCodeParsing.ObjectStructureGeneration
{
    public class ClassParserContext
    {
        private StringBuilder builder = new StringBuilder();
        public StringBuilder Builder
        {
            get { return builder; }
            set { builder = value; }
        }
        
        private int nestingLevel;
        public int NestingLevel
        {
            get { return nestingLevel; }
            set { nestingLevel = value; }
        }
        
        private UmlClass classElement;
        public UmlClass ClassElement
        {
            get { return classElement; }
            set { classElement = value; }
        }
        
        
    }
}
