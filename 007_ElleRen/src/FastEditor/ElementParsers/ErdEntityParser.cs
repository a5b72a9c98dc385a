/*
 * Parses the fast-edit text of an ERD entity, where partition 0 holds one attribute per line and
 * other partitions are ignored. Each attribute line is parsed and paired with the original
 * attribute it corresponds to, or with null. All pairs go into a single
 * SetErdEntityAttributesCommand. The originals come from a snapshot taken in the constructor.
 */
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.Mementos;
using System.Linq;

namespace ElleRen.FastEditor.ElementParsers
{
    class ErdEntityParser : ElementParser
    {
        private ErdEntity Entity
        {
            get { return (ErdEntity)this.Element; }
        }

        /// <summary>
        /// The constructor replaces this initializer value with a snapshot of the entity's
        /// attributes.
        /// </summary>
        private List<ErdEntityAttribute> originalAttributes = new List<ErdEntityAttribute>();
            
        public ErdEntityParser(Project project, ErdEntity entity) : base(project, entity)
        {
            originalAttributes = new List<ErdEntityAttribute>(entity.Attributes);
        }

        public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
        {
            if (partitionIndex == 0)
                ProcessAttributes(texts);
        }

        private void ProcessAttributes(List<string> texts)
        {
            Dictionary<ErdEntityAttribute, ErdEntityAttribute> attributeMapping = new Dictionary<ErdEntityAttribute, ErdEntityAttribute>();

            for (int i = 0; i < texts.Count; i++)
            {
                KeyValuePair<ErdEntityAttribute, ErdEntityAttribute> pair = ProcessAttribute(texts[i], i, texts.Count);
                attributeMapping.Add(pair.Key, pair.Value);
            }

            Commands.Add(new SetErdEntityAttributesCommand(Entity, attributeMapping));
        }

        /// <summary>
        /// Matching follows the same order as in the enumeration parser: same name at the same
        /// index, then a name unique in both the live attributes and the snapshot, then position
        /// when all counts agree. Example: with snapshot Id, Name and lines Id, Title, the line Id
        /// maps to the original Id. Title maps to null unless the entity already has exactly one
        /// attribute named Title.
        /// </summary>
        private KeyValuePair<ErdEntityAttribute, ErdEntityAttribute> ProcessAttribute(string text, int index, int totalCount)
        {            
            BasicMemento modifier = null;
            // The reparse of the mapped copy gives its own modifier memento in place of the first.
            ErdEntityAttribute parsedAttribute = ErdEntityAttribute.ParseAttribute(Project, text, true, out modifier);
            ErdEntityAttribute mappedAttribute = null;

            if (index < originalAttributes.Count && (originalAttributes[index].Name == parsedAttribute.Name))
            {
                mappedAttribute = originalAttributes[index];
            }
            else
            {
                if (Entity.Attributes.Count(x => x.Name == parsedAttribute.Name) == 1)
                {
                    if (originalAttributes.Count(x => x.Name == parsedAttribute.Name) == 1)
                        mappedAttribute = originalAttributes.FirstOrDefault(x => x.Name == parsedAttribute.Name);
                    else if (Entity.Attributes.Count == originalAttributes.Count && totalCount == Entity.Attributes.Count)
                        mappedAttribute = originalAttributes[index];
                }
            }

            // A matched line keeps its original as the base: the attribute is copied and the text
            // is parsed into the copy.
            if (mappedAttribute != null)
            {
                parsedAttribute = new ErdEntityAttribute(mappedAttribute);
                ErdEntityAttribute.ParseAttributeIn(Project, parsedAttribute, text, true, out modifier);
            }

            return new KeyValuePair<ErdEntityAttribute, ErdEntityAttribute>(parsedAttribute, mappedAttribute);
        }
    }
}
