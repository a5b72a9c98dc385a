/*
 * Turns edited text for a classifier into commands that replace its attributes and, where it has
 * them, its operations. The base parse feeds each partition's lines back here: partition 0 holds
 * attributes and partition 1 holds operations. Each parsed line is paired with an original field,
 * chosen by position or by a unique name. When a match is found, the text is parsed into a copy of
 * that original, so details the text does not show carry over. If the text had no such partition,
 * Parse still adds a change command for it, with an empty mapping.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Uml;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.FastEditor.ElementParsers
{
    class ClassifierParser : ElementParser
    {
        /// <summary>
        /// A copy of the attribute list taken at construction. Matching by index and name uses this
        /// copy, not the classifier's live list.
        /// </summary>
        List<AttributeField> originalAttributes;
        /// <summary>
        /// Stays null when the element has no operations. Operation matching only reads it after
        /// checking ElementWithOperations.
        /// </summary>
        List<OperationField> originalOperations;

        /// <summary>
        /// Null when the element is not an IUmlClassifier.
        /// </summary>
        IUmlClassifier Classifier
        { get { return Element as IUmlClassifier; } }

        /// <summary>
        /// Null when the element has no operations. Operation handling tests this before doing
        /// anything.
        /// </summary>
        IElementWithOperations ElementWithOperations
        { get { return Element as IElementWithOperations; } }

        public ClassifierParser( Project project, IUmlClassifier umlClassifier )
            : base( project, umlClassifier )
        {
            this.originalAttributes = new List<AttributeField>( umlClassifier.Attributes );

            IElementWithOperations operations = umlClassifier as IElementWithOperations;
            if( operations != null )
            {
                this.originalOperations = new List<OperationField>( operations.Operations );
            }
        }

        public override void Parse( string text )
        {
            base.Parse( text );

            // Only adds a command when the text produced none, for example when it has no
            // attribute partition. The command then gets an empty dictionary.
            if( !Commands.Any( x => x is ChangeAttributesCommand ) )
            {
                Dictionary<AttributeField, AttributeField> nameToAttributes = new Dictionary<AttributeField, AttributeField>();
                Commands.Add( new ChangeAttributesCommand( Classifier, nameToAttributes ) );
            }

            if( ElementWithOperations != null && !Commands.Any( x => x is ChangeOperationsCommand ) )
            {
                Dictionary<OperationField, OperationField> nameToOperations = new Dictionary<OperationField, OperationField>();
                Commands.Add( new ChangeOperationsCommand( ElementWithOperations, nameToOperations ) );
            }
        }

        /// <summary>
        /// Partition indexes above 1 are ignored.
        /// </summary>
        public override void ProcessParsedOtherPartition( int partitionIndex, List<string> texts )
        {
            if( partitionIndex == 0 )
            {
                ProcessAttributes( texts );
            }
            else if( partitionIndex == 1 )
            {
                ProcessOperations( texts );
            }
        }

        private void ProcessOperations( List<string> texts )
        {
            if( ElementWithOperations == null )
                return;

            Dictionary<OperationField, OperationField> nameToOperations = new Dictionary<OperationField, OperationField>();
            for( int i = 0; i < texts.Count; i++ )
            {
                KeyValuePair<OperationField, OperationField> kvp = ProcessOperation( texts[i], i, texts.Count );
                nameToOperations.Add( kvp.Key, kvp.Value );
            }
            Commands.Add( new ChangeOperationsCommand( ElementWithOperations, nameToOperations ) );
        }

        private void ProcessAttributes( List<string> texts )
        {
            Dictionary<AttributeField, AttributeField> nameToAttributes = new Dictionary<AttributeField, AttributeField>();
            for( int i = 0; i < texts.Count; i++ )
            {
                KeyValuePair<AttributeField, AttributeField> kvp = ProcessAttribute( texts[i], i, texts.Count );
                nameToAttributes.Add( kvp.Key, kvp.Value );
            }
            Commands.Add( new ChangeAttributesCommand( Classifier, nameToAttributes ) );
        }

        /// <summary>
        /// Builds the pair (new field, original field or null) for one attribute line. The original
        /// is taken at the same index if the names agree. Otherwise, if the classifier holds
        /// exactly one attribute of that name, the original is the snapshot's only attribute of
        /// that name. Failing that, it is the one at the same index, but only when the classifier,
        /// the snapshot and the edited lines all have the same count. Example: the snapshot is [a,
        /// b] and the lines are "b", "a". At index 0, a does not equal b, and b is unique in both
        /// lists, so the line pairs with original b.
        /// </summary>
        private KeyValuePair<AttributeField, AttributeField> ProcessAttribute( string text, int index, int totalCount)
        {
            // Parsed first to learn the name. If an original matches, this result is replaced by a
            // copy of the original with the text parsed into it.
            IUmlProperty parsedProperty = UmlProperty<ConcreteUmlProperty>.ParseProperty( Project, text );
            AttributeField originalAttribute = null;

            //Find original attribute in same index or (same count and only one with same name or original has only one with same name)
            if( index < originalAttributes.Count && originalAttributes[index].Name == parsedProperty.Name )
            {
                originalAttribute = originalAttributes[index];
            }
            else if( Classifier.Attributes.Where( x => x.Name == parsedProperty.Name ).Count() == 1 )
            {
                if( originalAttributes.Where( x => x.Name == parsedProperty.Name ).Count() == 1 )
                    originalAttribute = originalAttributes.Where( x => x.Name == parsedProperty.Name ).FirstOrDefault();
                else if( Classifier.Attributes.Count == originalAttributes.Count && totalCount == Classifier.Attributes.Count )
                    originalAttribute = originalAttributes[index];
            }

            //Copy to new attribute because original may be set for undo on command issuing
            if( originalAttribute != null )
            {
                //pass along what we can
                parsedProperty = new UmlProperty( originalAttribute.Property );
                //Parse default part and other bits into copied attribute
                UmlProperty<ConcreteUmlProperty>.ParsePartIn( Project, parsedProperty, text );
            }

            return new KeyValuePair<AttributeField, AttributeField>( new AttributeField( parsedProperty ), originalAttribute );
        }


        private KeyValuePair<OperationField, OperationField> ProcessOperation( string text, int index, int totalCount )
        {
            // Returns a pair of nulls. ProcessOperations has already returned before calling here
            // in that case.
            if( ElementWithOperations == null)
                return new KeyValuePair<OperationField, OperationField>();

            // Uses the same matching rules as ProcessAttribute, but applied to the operation
            // snapshot and the live operation list.
            OperationField parsedOperation = OperationField.ParseOperation( Project, text );
            OperationField originalOperation = null;

            //Find original operation in same index or (same count and only one with same name or original has only one with same name)
            if( index < originalOperations.Count && originalOperations[index].Name == parsedOperation.Name )
            {
                originalOperation = originalOperations[index];
            }
            else if( this.ElementWithOperations.Operations.Where( x => x.Name == parsedOperation.Name ).Count() == 1 )
            {
                if( originalOperations.Where( x => x.Name == parsedOperation.Name ).Count() == 1 )
                    originalOperation = originalOperations.Where( x => x.Name == parsedOperation.Name ).FirstOrDefault();
                else if( ElementWithOperations.Operations.Count == originalOperations.Count && totalCount == ElementWithOperations.Operations.Count )
                    originalOperation = originalOperations[index];
            }

            //Copy to new operation because original may be set for undo on command issuing
            if( originalOperation != null )
            {
                //pass along what we can
                parsedOperation = new OperationField( originalOperation );
                //Parse default part and other bits into copied operation
                OperationField.ParseOperationIn( Project, parsedOperation, text );
            }

            // Unlike attributes, the parsed or copied operation is itself the key; it is not
            // wrapped in a new field.
            return new KeyValuePair<OperationField, OperationField>( parsedOperation, originalOperation );
        }
    }
}
