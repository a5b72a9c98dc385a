/*
 * Produces the editable fast-editor text for a model element. It picks a builder by the element's
 * runtime type. The type tests run in order and the first match wins, so a type that passes
 * several tests gets the earliest builder. Types that match none get the plain ElementBuilder.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.UmlObjects;
using UmlInstanceSpecification = ElleRen.Core.DiagramItems.UmlObjects.UmlObject;

namespace ElleRen.FastEditor
{
    public class FastPropertiesBuilder
    {
        /// <summary>
        /// Returns an empty string for a null model element. Otherwise it returns whatever the
        /// chosen builder's Build gives.
        /// </summary>
        internal string GetItemDefinition( IConcreteDiagramElement diagramElement, IModelElement modelElement )
        {
            if( modelElement == null )
                return "";

            ElementBuilders.ElementBuilder builder = null;
            if( modelElement is UmlEnumeration )
                builder = new ElementBuilders.EnumerationBuilder( (UmlEnumeration) modelElement );
            else if( modelElement is UmlComment )
                builder = new ElementBuilders.CommentBuilder( (UmlComment) modelElement );
            else if( modelElement is UmlSequenceAction )
                builder = new ElementBuilders.SequenceActionBuilder( (UmlSequenceAction) modelElement );
            else if( modelElement is ErdEntity )
                builder = new ElementBuilders.ErdEntityBuilder( (ErdEntity) modelElement );
            else if( modelElement is CrcCard )
                builder = new ElementBuilders.CrcCardBuilder( (CrcCard) modelElement );
            else if( modelElement is UmlInstanceSpecification )
                builder = new ElementBuilders.ObjectBuilder( (UmlInstanceSpecification) modelElement );
            else if( modelElement is IUmlClassifier )
                builder = new ElementBuilders.ClassifierBuilder( (IUmlClassifier) modelElement );
            else if( modelElement is IDataSummaryElement )
                builder = new ElementBuilders.DataSummaryBuilder( (IDataSummaryElement) modelElement );
            else if( modelElement is ISysMLElement )
                builder = new ElementBuilders.SysMLElementBuilder( (ISysMLElement)modelElement );
            else if( modelElement is MindMapStart )
                builder = new ElementBuilders.MindMapBuilder( (MindMapStart) modelElement );
            else
                builder = new ElementBuilders.ElementBuilder( modelElement );

            // Set before Build, the only call made on the builder, so the builder can use the
            // element as it appears on the diagram.
            builder.DiagramElement = diagramElement;
            
            return builder.Build();
        }
    }
}
