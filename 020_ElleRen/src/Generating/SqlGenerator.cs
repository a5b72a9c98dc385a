/*
 * Builds SQL table definitions from diagram items. Generate gets the package structure from
 * ObjectStructureGenerator and writes a -- comment header for each package. It then passes only
 * Class entities to GenerateTableDefinition, which appends to the shared StringBuilder; every
 * other entity kind produces no output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElleRen.Generating.ObjectStructureGenerating;
using ElleRen.Core.Projecting;

namespace ElleRen.Generating
{
    public class SqlGenerator : Generator
    {
        public SqlGenerator()
        {
        }

        public override string Generate(List<AbstractDiagramItem> items)
        {
            Items = items;

            StringBuilder sb = new StringBuilder();

            ObjectStructureGenerator osg = new ObjectStructureGenerator(Items);

            ObjectStructure os = osg.Generate();

            foreach (Package package in os.Packages)
            {
                sb.Append("-- ");
                sb.Append(package.Name);
                sb.Append(" ");
                sb.Append("----------");
                sb.AppendLine();

                foreach (Entity entity in package.Types)
                {
                    if (entity is Class)
                    {
                        GenerateTableDefinition(sb, (Class)entity);
                    }
                }
            }

            return sb.ToString();
        }

        private void GenerateTableDefinition(StringBuilder sb, Class cls)
        {
            // A class with no attributes produces no CREATE TABLE, because a table needs at least
            // one column.
            if (cls.Attributes.Count > 0)
            {
                sb.Append("CREATE TABLE ");
                sb.Append("[");
                sb.Append(cls.Name);
                sb.Append("]");
                sb.AppendLine();
                sb.Append("(");
                foreach (Attribute attribute in cls.Attributes)
                {
                    sb.AppendLine();
                    sb.Append("[");
                    sb.Append(attribute.Name);
                    sb.Append("]");
                    sb.Append(" ");
                    
                    // Splits the attribute type at the first "(" and the last ")". For
                    // varchar(50), pos1 is 7 and pos2 is 11, giving the type varchar and the size
                    // (50), written as [varchar] (50). For int, both positions fall back to the
                    // length 3, so the size is empty.
                    int pos1 = attribute.Type.IndexOf("(");
                    if (pos1 == -1)
                    {
                        pos1 = attribute.Type.Length;
                    }
                    int pos2 = attribute.Type.LastIndexOf(")") + 1;
                    if (pos2 == 0)
                    {
                        pos2 = attribute.Type.Length;
                    }

                    string type = attribute.Type.Substring(0, pos1).Trim();
                    string size = attribute.Type.Substring(pos1, pos2 - pos1).Trim();
                    
                    sb.Append("[");
                    sb.Append(type);
                    sb.Append("] ");
                    sb.Append(size);
                    sb.Append(" NOT NULL,");
                }
                // Drops the comma after the last column; it is always the final character, because
                // every column ends with NOT NULL,.
                sb.Remove(sb.Length - 1, 1);
                sb.AppendLine();
                // ON [PRIMARY] and GO are SQL Server syntax; GO ends the batch, so each table
                // definition runs as its own batch.
                sb.AppendLine(") ON [PRIMARY]");
                sb.AppendLine("GO");
                sb.AppendLine();
            }
        }
    }
}
