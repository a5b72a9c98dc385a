/*
 * Builds an entity-relationship diagram from a database schema description. It adds one entity per
 * table, with one attribute per column, and then one relation per link to a related table. All
 * entities are added before any relation, so every relation end can be found by table name.
 */
using System;
using System.Collections.Generic;
using ElleRen.Projecting;
using ElleRen.DiagramItems.ErdItems;
using ElleRen.Diagrams.Other;
using ElleRen.DiagramItems;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.DiagramItems.Lines;

namespace ElleRen.Importing.Database
{
    public class DiagramCreator
    {
        private DatabaseDefinition database;

        public DatabaseDefinition Database
        {
            get { return database; }
            set { database = value; }
        }

        public DiagramCreator(DatabaseDefinition database)
        {
            this.database = database;
        }

        public Diagram CreateErdDiagram(Model model)
        {
            Diagram diagram = new EntityRelationshipDiagram(model);
            Dictionary<string, ErdEntity> dict = new Dictionary<string, ErdEntity>();
            foreach (DatabaseTable table in database.Tables)
            {
                ErdEntity entity = new ErdEntity(model.Project, table.Name);
                // Table names must be unique, or Dictionary.Add throws ArgumentException.
                dict.Add(table.Name, entity);
                foreach (TableColumn column in table.Columns)
                {
                    ErdEntityAttribute attribute = new ErdEntityAttribute();
                    attribute.Name = column.Name;
                    // The column size is stored as text through its ToString.
                    attribute.TypeSize = column.Size.ToString();
                    attribute.Type = column.Type;
                    attribute.IsNullable = column.IsNullable;
                    attribute.IsPrimaryKey = column.IsPrimaryKey;
                    entity.Attributes.Add(attribute);
                }
                diagram.AddItem(entity);
            }
            foreach (DatabaseTable table in database.Tables)
            {
                // Each related table name must match a table in this database, or the lookup
                // throws KeyNotFoundException. Each relation runs from the owning table to the
                // related one and has an empty name.
                foreach (string fkTable in table.RelatedTables)
                {
                    ErdRelation relation = new ErdRelation(model.Project, "");
                    relation.FromItem = dict[table.Name];
                    relation.ToItem = dict[fkTable];
                    diagram.AddItem(relation);
                }
            }
            return diagram;
        }
    }
}
