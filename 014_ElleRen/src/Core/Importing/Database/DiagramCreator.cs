/*
 * Builds an entity-relationship diagram from an imported database description in two passes over
 * its tables. The first pass turns each table into an ERD entity with one attribute per column,
 * places its concrete item on the diagram and remembers it by table name. The second pass uses
 * that map to link each table to the tables it references, pairing foreign key attributes with
 * primary key attributes. Progress is raised after each table in each pass, scaled by
 * ProgressPart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ElleRen.Core.CustomDiagrams;
using ElleRen.Core.DiagramItems.ErdItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.Other;

namespace ElleRen.Core.Importing.Database {
    /// <summary>
    /// Creates a diagram from the definition of a database.
    /// </summary>
    public class DiagramCreator {
        #region Properties

        DatabaseDefinition database;
        /// <summary>
        /// Gets or sets the definition of a database.
        /// </summary>
        public DatabaseDefinition Database {
            get { return database; }
            set { database = value; }
        }

        /// <summary>
        /// Every reported value is multiplied by this share, so with the default 0.8 this class
        /// never reports more than 0.8.
        /// </summary>
        float progressPart = 0.8f;
        /// <summary>
        /// Gets or sets the part of progress dedicated to this phase.
        /// </summary>
        public float ProgressPart {
            get { return progressPart; }
            set { progressPart = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Fired when progress is changed.
        /// </summary>
        public event ProgressDelegate Progress;

        public delegate void ProgressDelegate(object sender, ProgressEventArgs e);

        /// <summary>
        /// Raises the <see cref="Progress"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnProgress(ProgressEventArgs e) {
            if (Progress != null) Progress(this, e);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramCreator"/> class.
        /// </summary>
        /// <param name="database">The database definition.</param>
        public DiagramCreator(DatabaseDefinition database) {
            this.database = database;
        }
        #endregion

        /// <summary>
        /// Creates a new ERD diagram from the definition of a database.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>A new ERD diagram.</returns>
        public Diagram CreateErdDiagram(Model model) {
            Diagram diagram = new EntityRelationshipDiagram(model);

            // table name, entity
            Dictionary<string, ConcreteErdEntity> entities = new Dictionary<string, ConcreteErdEntity>();

            // Each table is counted once in each pass, so max is twice the table count. With 5
            // tables and a share of 0.8, the first entity reports 1/10 × 0.8 = 0.08 and the last
            // table of the relation pass reports 10/10 × 0.8 = 0.8.
            int count = 0;
            int max = database.Tables.Count * 2;

            // create entities
            foreach (DatabaseTable table in database.Tables) {
                ErdEntity entity = new ErdEntity(model.Project, table.Name);
                // The entity keeps its source table name and schema as tagged values.
                entity.TaggedValues.Add(new TaggedValue("TableName", TaggedValueType.TextValue, table.Name));
                entity.TaggedValues.Add(new TaggedValue("TableSchema", TaggedValueType.TextValue, table.Schema));

                foreach (TableColumn column in table.Columns) {
                    ErdEntityAttribute attribute = new ErdEntityAttribute();

                    attribute.Name = column.Name;
                    // An empty size, or a size of "0", leaves TypeSize unset.
                    if (!string.IsNullOrEmpty(column.Size) && column.Size != "0") attribute.TypeSize = column.Size;
                    attribute.Type = model.Project.TypeManager.GetTypeByName(column.Type, true);

                    attribute.IsNullable = column.IsNullable;
                    attribute.IsPrimaryKey = column.IsPrimaryKey;
                    attribute.IsForeignKey = column.IsForeignKey;
                    attribute.IsAutoIncrement = column.IsAutoIncrement;

                    entity.AddAttribute(attribute);
                }

                // create concrete item
                ConcreteErdEntity item = (ConcreteErdEntity)entity.GetConcreteItem(RectangleF.Empty);
                // The concrete item is made from an empty rectangle and then given its default
                // size.
                item.SetDefaultSize();

                // Entities are keyed by table name for the relation pass, and two tables with the
                // same name make Add throw.
                entities.Add(table.Name, item);
                diagram.AddItem(item);

                count++;
                OnProgress(new ProgressEventArgs((float)count / (float)max * progressPart));
            }

            // create relations
            foreach (DatabaseTable table in database.Tables) {
                foreach (RelatedTable relation in table.RelatedTables) {
                    // A relation is created only when both ends were imported; references to
                    // tables that are not in the list are skipped without error.
                    if (entities.ContainsKey(table.Name) && entities.ContainsKey(relation.Name)) {
                        ConcreteErdEntity tableEntity = entities[table.Name];
                        ConcreteErdEntity relationEntity = entities[relation.Name];

                        ErdRelation erdRelation = new ErdRelation(model.Project, "");
                        // The relation is named after the plural of the referencing table's name;
                        // for example, Category becomes Categories.
                        erdRelation.Name = GetPlural(table.Name);
                        erdRelation.RelationType = ErdRelationType.Association;

                        foreach (RelationColumnPair pair in relation.Pairs) {
                            AttributePair ap = new AttributePair("", "");

                            // find source attribute ID
                            if (tableEntity != null) {
                                ErdEntity entity = (ErdEntity)tableEntity.ModelElement;
                                // The foreign key column is looked up on the referencing table and
                                // the primary key column on the referenced table. If a name is not
                                // found, that side's ID stays as the AttributePair constructor set
                                // it.
                                ErdEntityAttribute at = entity.Attributes.FirstOrDefault(x => x.Name == pair.ForeignKey);
                                if (at != null) ap.FromAttributeID = at.Uid;
                            }

                            // find destination attribute ID
                            if (relationEntity != null) {
                                ErdEntity entity = (ErdEntity)relationEntity.ModelElement;
                                ErdEntityAttribute at = entity.Attributes.FirstOrDefault(x => x.Name == pair.PrimaryKey);
                                if (at != null) ap.ToAttributeID = at.Uid;
                            }

                            erdRelation.AttributePairs.Add(ap);
                            // Many rows of the referencing table point to one row of the
                            // referenced table. If a relation has no column pairs, these
                            // multiplicities are never set.
                            erdRelation.StartMultiplicity = "*";
                            erdRelation.EndMultiplicity = "1";
                        }

                        // create concrete item
                        ConcreteErdRelation item = (ConcreteErdRelation)erdRelation.GetConcreteItem(RectangleF.Empty);
                        item.FromItem = tableEntity;
                        item.ToItem = relationEntity;
                        diagram.AddItem(item);
                    }
                }

                // The second pass also advances the count once per table, however many relations
                // that table has.
                count++;
                OnProgress(new ProgressEventArgs((float)count / (float)max * progressPart));
            }

            // This final report is sent even when there are no tables, in which case max is 0 and
            // neither loop runs.
            OnProgress(new ProgressEventArgs(1.0f * progressPart));
            return diagram;
        }

        /// <summary>
        /// Returns plural form of a singular word.
        /// </summary>
        /// <param name="name">Word in singular form.</param>
        /// <returns>Word in plural form.</returns>
        string GetPlural(string name) {
            // The rules are tried in order: Status gives Statuses, Matrix gives Matrices, Index
            // gives Indices, Datum gives Data, Category gives Categories, and any other word gets
            // an s.
            if (name.EndsWith("s")) return name + "es";
            else if (name.EndsWith("ix")) return name.Remove(name.Length - 1) + "ces";
            else if (name.EndsWith("ex")) return name.Remove(name.Length - 2) + "ices";
            else if (name.EndsWith("um")) return name.Remove(name.Length - 2) + "a";
            else if (name.EndsWith("y")) return name.Remove(name.Length - 1) + "ies";
            else return name + "s";
        }
    }
}
