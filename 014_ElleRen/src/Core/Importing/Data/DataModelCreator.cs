/*
 * Turns an imported database description into ERD model elements, a ready-made ERD diagram, or UML
 * classes, and reports progress on the way. CreateModelElements and CreateErdDiagram both make two
 * passes over the tables: the first builds one entity per table, keyed by "schema.name", and the
 * second links entities through each table's related tables. Only relations whose two ends were
 * both built in the first pass are created. The static builders can also be called on their own,
 * and each concrete (diagram) builder first makes the model element and then asks it for a diagram
 * element.
 */
using System.Linq;
using ElleRen.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagrams.Other;
using GarreTix.Controls.ProgressForm;

namespace ElleRen.Core.Importing.Data
{
	public class DataModelCreator
	{
		//This contains all of the database information
		private DatabaseDefinition database = null;
		public DatabaseDefinition Database { get { return database; } set { database = value; } }

		/// <summary>
		/// Fraction of an overall progress bar that this creator fills; every reported value is
		/// scaled by it, so the default 0.8 leaves the last fifth to the caller.
		/// </summary>
		public float ProgressPart { get { return progressPart; } set { progressPart = value; } }
		private float progressPart = .8f;
		public delegate void ProgressDelegate(object sender, ProgressEventArgs e);
		public event ProgressDelegate Progress;
		/// <summary>
		/// Raises Progress only when a handler is attached, so running without listeners is
		/// allowed.
		/// </summary>
		protected virtual void OnProgress(ProgressEventArgs e)
		{
			if (Progress != null)
				Progress(this, e);
		}

		public DataModelCreator(DatabaseDefinition database)
		{
			this.database = database;
		}

		//This creates the diagram items without a diagram
		public List<IModelElement> CreateModelElements(Project project)
		{
			// Maps "schema.name" to the entity built for it, so the relationship pass can find
			// both ends by name.
			Dictionary<string, ErdEntity> tables = new Dictionary<string, ErdEntity>();
			List<IModelElement> elements = new List<IModelElement>();

			int workItems = 0;
			// Each table counts twice, once per pass. For example, 5 tables with ProgressPart 0.8
			// report 0.08 per step, reach 0.4 after the first pass and 0.8 at the end.
			int totalWorkItems = this.Database.Tables.Count * 2;
			//Add all of the tables
			foreach (DatabaseTable table in this.Database.Tables)
			{
				string key = table.Schema + "." + table.Name;
				// A repeated "schema.name" keeps the first entity and skips the rest, so each key
				// yields exactly one element.
				if (!tables.ContainsKey(key))
				{
					ErdEntity entity = DataModelCreator.CreateErdEntity(project, table);
					tables.Add(key, entity);
					elements.Add(entity);
				}
				workItems++;
				OnProgress(new ProgressEventArgs(((float)workItems / (float)totalWorkItems) * ProgressPart));
			}
			//Add all of the relationships
			foreach (DatabaseTable table in this.Database.Tables)
			{
				foreach (RelatedTable relatedTable in table.RelatedTables)
				{
					// Skips a relation when either end has no entity, so foreign keys to tables
					// outside the imported set are dropped.
					if (tables.ContainsKey(table.Schema + "." + table.Name) && tables.ContainsKey(relatedTable.SchemaName + "." + relatedTable.TableName))
					{
						ErdEntity table1 = tables[table.Schema + "." + table.Name];
						ErdEntity table2 = tables[relatedTable.SchemaName + "." + relatedTable.TableName];
						// The related table, which holds the foreign key, becomes the "from" end
						// and the current table becomes the "to" end; CreateErdRelationship relies
						// on this order when it matches columns.
						elements.Add(DataModelCreator.CreateErdRelationship(project, relatedTable, table2, table1));
					}
				}
				workItems++;
				OnProgress(new ProgressEventArgs(((float)workItems / (float)totalWorkItems) * ProgressPart));
			}

			// Reports the full share even when there are no tables; in that case no division
			// happens, since neither loop runs.
			OnProgress(new ProgressEventArgs(1f * ProgressPart));

			return elements;
		}

		/// <summary>
		/// Same two-pass process as CreateModelElements, but it adds concrete diagram elements to a
		/// new diagram in the given folder.
		/// </summary>
		public Diagram CreateErdDiagram(Folder folder)
		{
			EntityRelationshipDiagram diagram = new EntityRelationshipDiagram(folder);

			Dictionary<string, ConcreteErdEntity> tables = new Dictionary<string, ConcreteErdEntity>();

			int workItems = 0;
			int totalWorkItems = this.Database.Tables.Count * 2;
			//Add all of the tables into the diagram
			foreach (DatabaseTable table in this.Database.Tables)
			{
				ConcreteErdEntity entity = DataModelCreator.CreateConcreteErdEntity(folder.Project, table);
				// Unlike CreateModelElements, this uses Dictionary.Add without a check, so two
				// tables with the same "schema.name" make it throw.
				tables.Add(table.Schema + "." + table.Name, entity);
				diagram.AddElement(entity);
				workItems++;
				OnProgress(new ProgressEventArgs(((float)workItems / (float)totalWorkItems) * ProgressPart));
			}
			//Add all of the relationships into the diagram
			foreach (DatabaseTable table in this.Database.Tables)
			{
				foreach (RelatedTable relatedTable in table.RelatedTables)
				{
					if (tables.ContainsKey(table.Schema + "." + table.Name) && tables.ContainsKey(relatedTable.SchemaName + "." + relatedTable.TableName))
					{
						ConcreteErdEntity table1 = tables[table.Schema + "." + table.Name];
						ConcreteErdEntity table2 = tables[relatedTable.SchemaName + "." + relatedTable.TableName];
						diagram.AddElement(CreateConcreteErdRelationship(folder.Project,relatedTable, table2, table1));
					}
				}
				workItems++;
				OnProgress(new ProgressEventArgs(((float)workItems / (float)totalWorkItems) * ProgressPart));
			}

			OnProgress(new ProgressEventArgs(1f * ProgressPart));

			return diagram;
		}

		/// <summary>
		/// Builds the model relation from the entities behind the two diagram elements, wraps it in
		/// a diagram relation, and attaches both diagram ends.
		/// </summary>
		public static ConcreteErdRelation CreateConcreteErdRelationship(Project project, RelatedTable related, ConcreteErdEntity fromItem, ConcreteErdEntity toItem)
		{
			ErdRelation erdRelation = DataModelCreator.CreateErdRelationship(project, related, fromItem.ModelElement, toItem.ModelElement);

			ConcreteErdRelation relation = (ConcreteErdRelation)erdRelation.CreateDiagramElement(RectangleF.Empty);
			relation.FromItem = fromItem;
			relation.ToItem = toItem;

			// The diagram relation shows only the first column pair; with no pairs, FromField and
			// ToField stay unset.
			AttributePair pair = erdRelation.AttributePairs.FirstOrDefault();
			if (pair != null)
			{
				relation.FromField = pair.FromAttribute;
				relation.ToField = pair.ToAttribute;
			}

			return relation;
		}
		/// <summary>
		/// Relations are always marked Identifying. Each column pair looks up the foreign-key
		/// column on fromEntity and the primary-key column on toEntity by exact name. Where a name
		/// is not found, that side of the AttributePair stays unset, but the pair is still added.
		/// </summary>
		public static ErdRelation CreateErdRelationship(Project project, RelatedTable related, ErdEntity fromEntity, ErdEntity toEntity)
		{
			ErdRelation relation = new ErdRelation(project, "");
			relation.Name = related.ConstraintName;
			relation.RelationType = ErdRelationType.Identifying;
			relation.FromItem = fromEntity;
			relation.ToItem = toEntity;

			//Put some generic information on the item, namely, the schema and the constraint name
			relation.AddTaggedValue(new TaggedValue(SystemTags.TableSchema, related.SchemaName));
			relation.AddTaggedValue(new TaggedValue(SystemTags.TableReference, related.ConstraintName));

			foreach (RelationColumnPair pair in related.Pairs)
			{
				AttributePair attributepair = new AttributePair();
				ErdEntityAttribute foreignAttribute = fromEntity.Attributes.FirstOrDefault(x => x.Name == pair.ForeignKey);

				if (foreignAttribute != null)
				{
					attributepair.FromAttribute = foreignAttribute;
				}

				ErdEntityAttribute primaryAttribute = toEntity.Attributes.FirstOrDefault(x => x.Name == pair.PrimaryKey);

				if (primaryAttribute != null)
				{
					attributepair.ToAttribute = primaryAttribute;
				}

				relation.AttributePairs.Add(attributepair);

				// The "*" to "1" multiplicities are set inside the loop, so a relation with no
				// column pairs keeps its default multiplicities.
				relation.StartMultiplicity = "*";
				relation.EndMultiplicity = "1";
			}

			return relation;
		}

		//Creates a ConcreteErdEntity for use in an ERD diagram
		public static ConcreteErdEntity CreateConcreteErdEntity(Project project, DatabaseTable table)
		{
			// CreateErdEntity can return null for a null table, null columns or a null project,
			// and the cast and call here assume it did not.
			ConcreteErdEntity entity = (ConcreteErdEntity)CreateErdEntity(project, table).CreateDiagramElement(RectangleF.Empty);
			entity.SetDefaultSize();
			return entity;
		}

		/// <summary>
		/// Returns null rather than throwing when the table, its column list or the project is
		/// null. Otherwise it copies names, column details and indexes onto a new entity, and tags
		/// it with its table name, schema and "schema.name" reference.
		/// </summary>
		public static ErdEntity CreateErdEntity(Project project, DatabaseTable table)
		{
			if (table == null)
				return null;

			if (table.Columns == null)
				return null;

			if (project == null)
				return null;

			ErdEntity entity = new ErdEntity(project, table.Name);
			entity.AddTaggedValue(new TaggedValue(SystemTags.TableName, table.Name));
			entity.AddTaggedValue(new TaggedValue(SystemTags.TableSchema, table.Schema));
			entity.AddTaggedValue(new TaggedValue(SystemTags.TableReference, table.Schema + "." + table.Name));
			entity.Description = table.Description;

			if (table.IsView == true)
			{
				entity.AddStereotype("view");
			}

			if (table.PrimaryKey != null)
			{
				entity.PrimaryKeyConstraintName = table.PrimaryKey.Name;
			}

			foreach (TableColumn column in table.Columns)
			{
				ErdEntityAttribute attribute = new ErdEntityAttribute();
				attribute.Name = column.Name;

				// A size of "" or "0" is treated as no size, so types without a length carry no
				// TypeSize.
				if (!(string.IsNullOrEmpty(column.Size) || column.Size == "0"))
				{
					attribute.TypeSize = column.Size;
				}

				// The second argument is passed as true to GetTypeByName for every column, in both
				// the ERD and the UML builders.
				attribute.Type = project.TypeManager.GetTypeByName(column.Type, true);
				attribute.IsNullable = column.IsNullable;
				attribute.IsPrimaryKey = column.IsPrimaryKey;
				attribute.IsForeignKey = column.IsForeignKey;
				attribute.IsAutoIncrement = column.IsAutoIncrement;
				attribute.IdentitySeed = column.IdentitySeed;
				attribute.IdentityIncrement = column.IdentityIncrement;
				attribute.DefaultValue = column.DefaultValue;
				attribute.Description = column.Description;
				attribute.Collation = column.Collation;
				attribute.AddTaggedValue(new TaggedValue(SystemTags.ColumnName, column.Name));

				entity.AddAttribute(attribute);
			}

			foreach (TableIndex index in table.Indexes)
			{
				ErdEntityIndex entityIndex = new ErdEntityIndex(index.Name);
				entityIndex.IsUnique = index.IsUnique;
				entityIndex.AddTaggedValue(new TaggedValue(SystemTags.IndexName, index.Name));

				foreach (TableIndexColumn indexColumn in index.Columns)
				{
					// Index columns are matched to attributes by column name, which is why all
					// attributes are added before the indexes. Any column not flagged descending
					// is stored as ascending.
					entityIndex.IndexAttributes.Add(new ErdEntityIndexAttribute(GetAttribute(entity,indexColumn.Column), (indexColumn.IsDescending)?ErdEntityIndexAttributeSortType.Descending:ErdEntityIndexAttributeSortType.Ascending, indexColumn.IsIncludedColumn));
				}

				entity.AddIndex(entityIndex);
			}

			return entity;
		}

		/// <summary>
		/// Finds the first attribute whose name equals the column's name exactly, or null.
		/// </summary>
		private static ErdEntityAttribute GetAttribute(ErdEntity entity, TableColumn column)
		{
			return entity.Attributes.FirstOrDefault(x => x.Name == column.Name);
		}

		//Creates a ConcreteUmlClass for use in a diagram
		public static ConcreteUmlClass CreateConcreteUmlClass(Project project, DatabaseTable table)
		{
			ConcreteUmlClass c = (ConcreteUmlClass)CreateUmlClass(project, table).CreateDiagramElement(RectangleF.Empty);
			c.SetDefaultSize();
			return c;
		}

		/// <summary>
		/// Builds a UML class with one public attribute per column. Nullability and key flags
		/// become "null", "PK", "FK" and "autoIncrement" stereotypes instead of properties.
		/// </summary>
		public static UmlClass CreateUmlClass(Project project, DatabaseTable table)
		{
			UmlClass uc = new UmlClass(project, table.Name);
			uc.AddTaggedValue(new TaggedValue(SystemTags.TableName, table.Name));
			uc.AddTaggedValue(new TaggedValue(SystemTags.TableSchema, table.Schema));
			foreach (TableColumn column in table.Columns)
			{
				AttributeField attribute = new AttributeField(new UmlProperty(project, ""));
				attribute.Visibility = VisibilityType.Public;
				attribute.Name = column.Name;

				if (!(string.IsNullOrEmpty(column.Size) || column.Size == "0"))
				{
					// The size and description tags are both added only inside this check, so a
					// column with no size gets neither tag.
					attribute.AddTaggedValue(new TaggedValue(SystemTags.TypeSize, column.Size.ToString()));
					attribute.AddTaggedValue(new TaggedValue(SystemTags.Description, column.Description));
				}

				attribute.Type = project.TypeManager.GetTypeByName(column.Type, true);

				if (column.IsNullable == true)
				{
					attribute.AddStereotype("null");
				}
				if (column.IsPrimaryKey == true)
				{
					attribute.AddStereotype("PK");
				}
				if (column.IsForeignKey == true)
				{
					attribute.AddStereotype("FK");
				}
				if (column.IsAutoIncrement == true)
				{
					attribute.AddStereotype("autoIncrement");
				}
				attribute.DefaultValue = column.DefaultValue;
				uc.AddAttribute(attribute);
			}

			return uc;
		}

		//This creates the plural form of a name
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
