/*
 * Builds one combined command that sets the index list of each given ERD entity to indexes derived
 * from its relationships. For each relationship touching an entity, CreateIndex takes that
 * entity's side of the attribute pairs and builds an ascending index from them, skipping primary
 * key columns. It names the index from the prefix, the entity name and the attribute names. The
 * per-entity commands are merged into one combined command.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Helpers.IndexGeneration
{
    public class IndexGenerator
    {
        private string namePrefix = "IX_";

        public string NamePrefix
        {
            get { return namePrefix; }
            set { namePrefix = value; }
        }
        public Command Generate(List<ErdEntity> entities)
        {
            List<Command> commandsList = new();

            // A null list yields a combined command with no children.
            if (entities != null)
            {
                foreach (var entity in entities)
                {

                    var indexes = new List<ErdEntityIndex>();

                    // A relationship from an entity to itself passes both checks, so it yields two
                    // index attempts, one for each side.
                    foreach (var relationship in entity.ErdRelationships)
                    {
                        // Both relationship ends must be ErdEntity instances, because any other
                        // type makes the cast throw.
                        var fromEntity = (ErdEntity)relationship.FromItem;
                        if (fromEntity == entity)
                        {
                            CreateIndex(indexes, fromEntity, true, relationship);
                        }
                        var toEntity = (ErdEntity)relationship.ToItem;
                        if (toEntity == entity)
                        {
                            CreateIndex(indexes, toEntity, false, relationship);
                        }
                    }

                    commandsList.Add(new SetErdEntityIndexesCommand(entity, indexes));
                }
            }

            return new CombinedCommand("GenerateIndexes", commandsList);
        }

        private void CreateIndex(List<ErdEntityIndex> indexes, ErdEntity entity, bool isFrom, IErdRelationship relationship)
        {
            string numberSuffix = "";
            if (indexes.Count > 0)
            {
                numberSuffix = "_" + (indexes.Count + 1).ToString();
            }
            string indexName = "";
            ErdEntityIndex index = new ErdEntityIndex(NamePrefix + entity.Name + numberSuffix);
            foreach (var pair in relationship.AttributePairs)
            {
                ErdEntityAttribute attr;
                if (isFrom)
                {
                    attr = entity.Attributes.FirstOrDefault(x => x == pair.FromAttribute);
                }
                else
                {
                    attr = entity.Attributes.FirstOrDefault(x => x == pair.ToAttribute);
                }

                if (attr != null)
                {
                    // Every matched attribute, primary keys included, adds to the name, but only
                    // non-key attributes become index columns.
                    indexName = indexName + "_" + attr.Name;
                    if (!attr.IsPrimaryKey)
                    {
                        index.IndexAttributes.Add(new ErdEntityIndexAttribute(attr, ErdEntityIndexAttributeSortType.Ascending, false));
                    }
                }
            }
            // An index that matched no attributes, or matched only primary keys, is dropped.
            if (index.IndexAttributes.Count > 0)
            {
                // Only the joined attribute part is capped at 20 characters, leading underscore
                // included. For example, prefix IX_, entity Order and attributes CustomerId and
                // RegionCode give IX_Order_CustomerId_RegionCo.
                if (indexName.Length > 20)
                {
                    indexName = indexName.Substring(0, 20);
                }
                indexName = NamePrefix + entity.Name + indexName;

                int count = 1;

                // Names already on the entity and names generated earlier in this run are both
                // avoided. A clash appends _1, _2 and so on to the base name, so if
                // IX_Order_CustomerId is taken, the result is IX_Order_CustomerId_1.
                HashSet<string> oldNames = new HashSet<string>(entity.Indexes.Select(x => x.Name).Union(indexes.Select(x => x.Name)).Distinct());

                string baseName = indexName;

                while (oldNames.Contains(indexName))
                {
                    indexName = baseName + "_" + count.ToString();
                    count++;
                }

                index.Name = indexName;

                indexes.Add(index);
            }
        }
    }
}
