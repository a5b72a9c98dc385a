/*
 * Turns an imported database definition into diagram content. Its main job is an
 * entity-relationship diagram with one entity per table and one relation per related-table entry.
 * CreateErdDiagram runs two passes over the tables: the first creates entities and stores them by
 * "schema.name", and the second looks both ends of each relation up in that map. Progress is
 * raised once per table in each pass, scaled by ProgressPart. Separate static helpers build a
 * single ERD entity or UML class from a table, copying column details into attributes, tagged
 * values and stereotypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using System.Drawing;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Importing.Data
{
    public class DiagramCreator
    {
        private DatabaseDefinition database;
        /// <summary>
        /// Fraction of the full progress range this creator reports. Each progress value is
        /// multiplied by it, so with the default of 0.8 the last report is 0.8 and not 1.
        /// </summary>
        private float progressPart = (float) 0.8;

        public delegate void ProgressDelegate(object sender, ProgressEventArgs e);
        public event ProgressDelegate Progress;

        public DatabaseDefinition Database
        {
            get { return database; }
            set { database = value; }
        }

        public float ProgressPart
        {
            get { return progressPart; }
            set { progressPart = value; }
        }

        public DiagramCreator(DatabaseDefinition database)
        {
            this.database = database;
        }

        /// <summary>
        /// Raises Progress only when a handler is attached, so creating a diagram without
        /// subscribers does not throw.
        /// </summary>
        protected virtual void OnProgress(ProgressEventArgs e)
        {
            if (Progress != null)
            {
                Progress(this, e);
            }
        }

        public Diagram CreateErdDiagram(Model model)
        {
            Diagram diagram = new EntityRelationshipDiagram(model);
            Dictionary<string, ConcreteErdEntity> entities = new Dictionary<string, ConcreteErdEntity>();

            int itemNo = 0;
            // Two steps per table, one for each pass. With 3 tables the first report is 1/6 × 0.8
            // ≈ 0.133 and the sixth is 0.8. With no tables neither loop runs, so the zero divisor
            // is never used, and only the final report of 0.8 is raised.
            int progressItemsCount = database.Tables.Count * 2;

            //add entities
            foreach (DatabaseTable table in database.Tables)
            {
                ConcreteErdEntity item = CreateConcreteErdEntity(model.Project, table);

                // Dictionary.Add throws ArgumentException if two tables share the same schema and
                // name, which stops the import. The second pass depends on these keys having
                // exactly this "schema.name" format.
                entities.Add(table.Schema + "." + table.Name, item);
                diagram.AddItem(item); //add the entity to the diagram
                
                itemNo++;
                OnProgress(new ProgressEventArgs((float)itemNo / (float)progressItemsCount * progressPart));
            }

            //add relations
            foreach (DatabaseTable table in database.Tables)
            {
                foreach (RelatedTable relatedTable in table.RelatedTables)
                {
                    // A relation is created only when both the table and its related table were
                    // imported. Links to tables outside this definition are skipped, but they
                    // still count toward the progress step below.
                    if (entities.ContainsKey(table.Schema + "." + table.Name)
                        && entities.ContainsKey(relatedTable.SchemaName + "." + relatedTable.TableName))
                    {
                        // The current table (the foreign-key side) becomes the From end, and the
                        // referenced table becomes the To end.
                        ConcreteErdEntity relatedItem = entities[table.Schema + "." + table.Name];
                        ConcreteErdEntity relationItem = entities[relatedTable.SchemaName + "." + relatedTable.TableName];

                        //create erdRelation
                        ErdRelation relation = new ErdRelation(model.Project, "");
                        relation.Name = relatedTable.ConstraintName;
                        // Every imported relation is marked Identifying, and when it has column
                        // pairs it is given many-to-one multiplicity ("*" to "1").
                        relation.RelationType = ErdRelationType.Identifying;
                        foreach (RelationColumnPair pair in relatedTable.Pairs)
                        {
                            // Each column pair is matched by name. ForeignKey is looked up among
                            // the From entity's attributes and PrimaryKey among the To entity's
                            // attributes. An ID stays "" when no attribute of that name exists.
                            AttributePair attributePair = new AttributePair("","");

                            if (relatedItem != null)
                            {
                                ErdEntity entity = (ErdEntity)relatedItem.ModelElement;
                                ErdEntityAttribute attribute = entity.Attributes.FirstOrDefault(x => x.Name == pair.ForeignKey);
                                if (attribute != null)
                                {
                                    attributePair.FromAttributeID = attribute.Uid;
                                }
                            }

                            if (relationItem != null)
                            {
                                ErdEntity entity = (ErdEntity)relationItem.ModelElement;
                                ErdEntityAttribute attribute = entity.Attributes.FirstOrDefault(x => x.Name == pair.PrimaryKey);
                                if (attribute != null)
                                {
                                    attributePair.ToAttributeID = attribute.Uid;
                                }
                            }

                            relation.AttributePairs.Add(attributePair);
                            relation.StartMultiplicity = "*";
                            relation.EndMultiplicity = "1";
                        }

                        // The relation's diagram element is created with an empty rectangle. Its
                        // position and size come from the two entities it connects.
                        ConcreteErdRelation concreteRelation = (ConcreteErdRelation)relation.CreateDiagramElement(RectangleF.Empty);
                        concreteRelation.FromItem = relatedItem;
                        concreteRelation.ToItem = relationItem;

                        diagram.AddItem(concreteRelation);
                    }
                }

                itemNo++;
                OnProgress(new ProgressEventArgs((float)itemNo / (float)progressItemsCount * progressPart));
            }

            // Ensures a final report equal to progressPart even when rounding or an empty table
            // list would not produce it.
            OnProgress(new ProgressEventArgs((float) 1 * progressPart));
            return diagram;
        }

        /// <summary>
        /// Wraps the model entity in its diagram item, created with an empty rectangle and then
        /// given its default size.
        /// </summary>
        public static ConcreteErdEntity CreateConcreteErdEntity(Project project, DatabaseTable table)
        {
            ErdEntity entity = CreateErdEntity(project, table);

            ConcreteErdEntity item = (ConcreteErdEntity)entity.GetConcreteItem(RectangleF.Empty);
            item.SetDefaultSize();
            return item;
        }

        public static ErdEntity CreateErdEntity(Project project, DatabaseTable table)
        {
            ErdEntity entity = new ErdEntity(project, table.Name);
            // The source table name and schema are kept as tagged values alongside the entity
            // name.
            entity.AddTaggedValue(new TaggedValue("TableName", TaggedValueType.Text, table.Name));
            entity.AddTaggedValue(new TaggedValue("TableSchema", TaggedValueType.Text, table.Schema));
            entity.Description = table.Description;
            entity.PrimaryKeyConstraintName = table.PrimaryKey.Name;

            foreach (TableColumn tableColumn in table.Columns)
            {
                ErdEntityAttribute attribute = new ErdEntityAttribute();
                attribute.Name = tableColumn.Name;
                // A null, empty or "0" size is not copied, so columns without a length, such as
                // integer columns, keep no TypeSize.
                if (!string.IsNullOrEmpty(tableColumn.Size) && tableColumn.Size != "0")
                {
                    attribute.TypeSize = tableColumn.Size;
                }
                attribute.Type = project.TypeManager.GetTypeByName(tableColumn.Type, true);
                attribute.IsNullable = tableColumn.IsNullable;
                attribute.IsPrimaryKey = tableColumn.IsPrimaryKey;
                attribute.IsForeignKey = tableColumn.IsForeignKey;
                attribute.IsAutoIncrement = tableColumn.IsAutoIncrement;
                attribute.DefaultValue = tableColumn.DefaultValue;
                attribute.Description = tableColumn.Description;

                entity.AddAttribute(attribute);
            }

            return entity;
        }

        public static ConcreteUmlClass CreateConcreteUmlClass(Project project, DatabaseTable table)
        {
            UmlClass umlClass = CreateUmlClass(project, table);

            ConcreteUmlClass item = (ConcreteUmlClass)umlClass.GetConcreteItem(RectangleF.Empty);
            item.SetDefaultSize();
            return item;
        }

        /// <summary>
        /// Maps each column to a public attribute. Column flags become stereotypes "null", "PK",
        /// "FK" and "autoIncrement", in that order.
        /// </summary>
        public static UmlClass CreateUmlClass(Project project, DatabaseTable table)
        {
            UmlClass umlClass = new UmlClass(project, table.Name);
            umlClass.AddTaggedValue(new TaggedValue("TableName", TaggedValueType.Text, table.Name));
            umlClass.AddTaggedValue(new TaggedValue("TableSchema", TaggedValueType.Text, table.Schema));

            foreach (TableColumn tableColumn in table.Columns)
            {
                AttributeField attribute = new AttributeField("");
                attribute.Visibility = Types.VisibilityTypes.Public;
                attribute.Name = tableColumn.Name;
                if (!string.IsNullOrEmpty(tableColumn.Size) && tableColumn.Size != "0")
                {
                    // Both tagged values are added only when the column has a size that is neither
                    // empty nor "0".
                    attribute.AddTaggedValue(new TaggedValue("TypeSize", TaggedValueType.Text, tableColumn.Size.ToString()));
                    attribute.AddTaggedValue(new TaggedValue("Description", TaggedValueType.Text, tableColumn.Description));
                }
                attribute.Type = project.TypeManager.GetTypeByName(tableColumn.Type, true);

                if (tableColumn.IsNullable) attribute.AddStereotype("null");
                if (tableColumn.IsPrimaryKey) attribute.AddStereotype("PK");
                if (tableColumn.IsForeignKey) attribute.AddStereotype("FK");
                if (tableColumn.IsAutoIncrement) attribute.AddStereotype("autoIncrement");
               
                attribute.DefaultValue = tableColumn.DefaultValue;

                umlClass.AddAttribute(attribute);
            }

            return umlClass;
        }

        /// <summary>
        /// Appends an English plural ending chosen by the word's last letters, using case-sensitive
        /// matching. Examples: "Address" becomes "Addresses", "Matrix" becomes "Matrices", "Index"
        /// becomes "Indices", "Datum" becomes "Data", "Category" becomes "Categories", and "Table"
        /// becomes "Tables".
        /// </summary>
        private static string GetPlural(string name)
        {
            if (name.EndsWith("s"))
            {
                return name + "es";
            }
            else if (name.EndsWith("ix"))
            {
                return name.Remove(name.Length - 1) + "ces";
            }
            else if (name.EndsWith("ex"))
            {
                return name.Remove(name.Length - 2) + "ices";
            }
            else if (name.EndsWith("um"))
            {
                return name.Remove(name.Length - 2) + "a";
            }
            else if (name.EndsWith("y"))
            {
                return name.Remove(name.Length - 1) + "ies";
            }
            else
            {
                return name + "s";
            }

        }
    }
}
