/*
 * A named numbering scheme for lists or headings: an ordered list of NumberingLevel entries, one
 * per depth, plus a multi-level flag. Save writes a "numbering" element with "numbering-level"
 * children, and FromXElement reads that shape back. Equality compares the name, the flag and each
 * level in order. GetLevelStyle picks the paragraph style for a depth, clamping out-of-range
 * depths and building a default indent when a level has no style of its own.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using System.Linq;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class Numbering
    {
        string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        bool isMultiLevel;

        public bool IsMultiLevel
        {
            get { return isMultiLevel; }
            set { isMultiLevel = value; }
        }
        List<NumberingLevel> levels = new List<NumberingLevel>();

        public List<NumberingLevel> Levels
        {
            get { return levels; }
            set { levels = value; }
        }

        public Numbering() { }

        public Numbering(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Registers the new instance in the given dictionary under its name. Dictionary.Add throws
        /// if the name is already present, so each name can be registered only once.
        /// </summary>
        public Numbering(Dictionary<string, Numbering> set, string name)
            : this(name)
        {
            set.Add(name, this);
        }

        /// <summary>
        /// Creates a single level-0 level formatted as "{0}.", for example "1.", "2.". Name is left
        /// null.
        /// </summary>
        public Numbering(NumberingType type)
        {
            levels.Add(new NumberingLevel(type, "{0}.", 0));
        }

        public Numbering(NumberingType type, string format)
        {
            levels.Add(new NumberingLevel(type, format, 0));
        }

        /// <summary>
        /// The level list is new, but it holds the same NumberingLevel objects. Name is not copied,
        /// so the copy's Name is null.
        /// </summary>
        public Numbering(Numbering numbering)
        {
            isMultiLevel = numbering.isMultiLevel;
            levels = new List<NumberingLevel>(numbering.levels);
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("numbering");
            writer.WriteAttributeString("name", name);
            writer.WriteAttributeString("multi-level", XmlUtils.BooleanToString(isMultiLevel));
            foreach (NumberingLevel nl in levels)
                nl.Save(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// xElem must not be null, because its attributes are read directly.
        /// </summary>
        public static Numbering FromXElement(XElement xElem)
        {
            var numbering = new Numbering();
            numbering.Name = XmlUtils.GetValue(xElem.Attribute("name"));
            numbering.isMultiLevel = XmlUtils.GetBooleanValue(xElem.Attribute("multi-level"), false);
            
            // Levels are added in document order, and GetLevelStyle indexes them by position.
            foreach (var elem in xElem.Elements("numbering-level"))
            {
                numbering.levels.Add(NumberingLevel.FromXElement(elem));
            }

            return numbering;
        }

        public override bool Equals(object? obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;

            Numbering n = (Numbering)obj;
            if (n.name != name)
                return false;
            if (n.isMultiLevel != isMultiLevel)
                return false;
            if (n.levels.Count != levels.Count)
                return false;

            for (int i = 0; i < levels.Count; i++)
            {
                if (!levels[i].Equals(n.levels[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Sums in long and reduces modulo int.MaxValue. Only each level's Format enters the
            // sum, which is enough for equal objects to hash alike.
            return (int)(((long)(name?.GetHashCode() ?? 0) + isMultiLevel.GetHashCode() + levels.Count.GetHashCode()
                + levels.Sum(x => (long)x.Format.GetHashCode())) % int.MaxValue);
        }

        public ParagraphStyle GetLevelStyle(int numberingLevel)
        {
            // Out-of-range depths are clamped: -1 becomes 0, and 9 with seven levels becomes 6. At
            // least one level must exist, because an empty list clamps to index -1.
            if(numberingLevel < 0)
                numberingLevel = 0;
            if(numberingLevel >= levels.Count)
                numberingLevel = levels.Count - 1;

            var ps = levels[numberingLevel].ParagraphStyle;
            // When the level has no style, a new one is built on every call, linked to this
            // numbering and indented 10 + 5 × depth; depth 2 gives 20.
            if (ps == null)
            {
                ps = new ParagraphStyle();
                ps.Numbering = this;
                ps.LeftIndent = 10 + 5 * numberingLevel;
            }
            return ps;
        }
    }
}
