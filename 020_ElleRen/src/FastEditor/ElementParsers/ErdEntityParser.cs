/*
 * Turns the lines of an ERD entity's first partition into one command that replaces its
 * attributes. Each line is split by a single regular expression into key marker, name, type, size,
 * nullability and default value. The new attribute is paired with the original attribute of the
 * same name, taken from a snapshot made when the parser was built. All pairs go together into a
 * single SetErdEntityAttributesCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;


namespace ElleRen.FastEditor.ElementParsers
{
    class ErdEntityParser : ElementParser
    {
        private List<ErdEntityAttribute> originalAttributes = new List<ErdEntityAttribute>();

        private ErdEntity Entity { get { return (ErdEntity)this.Element; } }

        public ErdEntityParser(Project project, ErdEntity entity) : base(project, entity)
        {
            // Snapshot taken at construction, so name matching sees the attributes as they were
            // before this parse queued anything.
            originalAttributes = new List<ErdEntityAttribute>(entity.Attributes);
        }

        public override void ProcessParsedOtherPartition(int partitionIndex, System.Collections.Generic.List<string> texts)
        {
            // Only the first partition after the name holds attributes; later partitions are
            // ignored.
            if (partitionIndex == 0)
            {
                ProcessAttributes(texts);
            }
        }

        private void ProcessAttributes(System.Collections.Generic.List<string> texts)
        {
            Dictionary<ErdEntityAttribute, ErdEntityAttribute> changedAttributes = new Dictionary<ErdEntityAttribute, ErdEntityAttribute>();
            for (int i = 0; i < texts.Count; i++)
            {
                KeyValuePair<ErdEntityAttribute, ErdEntityAttribute> pair = ProcessAttribute(texts[i], i, texts.Count);
                // The new attribute is the key, and the matched original, or null, is the value.
                changedAttributes.Add(pair.Key, pair.Value);
            }

            this.Commands.Add(new Core.Commands.PropertiesCommands.SetErdEntityAttributesCommand(Entity, changedAttributes));
        }

        private KeyValuePair<ErdEntityAttribute, ErdEntityAttribute> ProcessAttribute(string text, int index, int totalCount)
        {
            // Groups for "PK id : int (10) NOT NULL = 0" are 1 "PK", 3 "id", 4 "int", 5 "(10)", 7
            // "NOT NULL", 8 "= 0"; group 6 belongs to the lookahead that stops the type text
            // before NULL.
            Regex atRegex = new Regex(@"\s*(\+#|#\+|\+|#|PK\,FK|FK\,PK|PK|FK)?\s*(<<[^>]*>>)?\s*([^:=]*)\s*:?\s*((?:(?!(NOT\sNULL|NULL))[^=(])*)?\s*(\([^)]*\))?\s*(NOT\s*NULL|NULL)?\s*(=\s*(.*))?", RegexOptions.IgnoreCase);
            Match atMatch = atRegex.Match(text);
            string name = atMatch.Groups[3].Value.Trim();

            string kind = atMatch.Groups[1].Value.Trim();

            ErdEntityAttribute originalAttribute = null;

            // Matched by trimmed name, so a line with a changed name finds no original and pairs
            // with null.
            originalAttribute = originalAttributes.FirstOrDefault(x => x.Name == name);

            string newName = name;
            // "PK" or "+" marks a primary key and "FK" or "#" a foreign key, so "+#" and "PK,FK"
            // both set both flags.
            bool isPrimaryKey = (kind.Contains("PK") || kind.Contains("+"));
            bool isForeignKey = (kind.Contains("FK") || kind.Contains("#"));

            // The type text, such as "int", is resolved through the project's TypeManager.
            ElleRen.Core.Projecting.Types.UmlType type = Project.TypeManager.GetTypeByName(atMatch.Groups[4].Value.Trim(), true, null);
            string typeSize = atMatch.Groups[5].Value.Trim();
            // Strips the parentheses, so "(10)" becomes "10"; "()" or no size group gives an empty
            // size.
            if (typeSize.Length > 2)
            {
                typeSize = typeSize.Substring(1, typeSize.Length - 2);
            }
            else
            {
                typeSize = "";
            }
            // Only a bare NULL marks the column nullable; "NOT NULL" or no marker gives false.
            bool isNullable = atMatch.Groups[7].Value.Trim().ToLower() == "null";
            string defaultValue = "";
            if (!string.IsNullOrEmpty(atMatch.Groups[8].Value))
            {
                // Group 8 begins with "=", which is removed, so "= 0" yields the default "0".
                defaultValue = atMatch.Groups[8].Value.Remove(0, 1).Trim();
            }

            ErdEntityAttribute newAttribute = new ErdEntityAttribute();
            newAttribute.Name = newName;
            newAttribute.IsPrimaryKey = isPrimaryKey;
            newAttribute.IsForeignKey = isForeignKey;
            newAttribute.Type = type;
            newAttribute.TypeSize = typeSize;
            newAttribute.IsNullable = isNullable;
            newAttribute.DefaultValue = defaultValue;

            return new KeyValuePair<ErdEntityAttribute, ErdEntityAttribute>(newAttribute, originalAttribute);
        }
    }
}
