/*
 * Holds one data row of an ERD entity: a map from entity attribute to string value, an identifier
 * and a reference to the owning ErdEntityData. Rows are written to XML as a "row" element with one
 * "v" child per attribute in owner.Owner.Attributes, and read back by position in that same list,
 * so the attribute order is what links saving and loading. Equality and hashing look only at the
 * values, not at uid or owner. SetValues is the setter named for Values in its Comparable
 * attribute; it replaces the whole map and marks the owner changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using ElleRen.Core.Projecting.Comparison;
using System.Xml.Linq;
using ElleRen.Core.Utils;
using ElleRen.Utils;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public class ErdEntityDataRow
    {
        [ComparisonKey]
        public string Uid
        {
            get { return uid; }
            private set { uid = value; }
        }

        string uid;

        ErdEntityData owner;
        public ErdEntityData Owner
        {
            get { return owner; }
            internal set { owner = value; }
        }

        [Comparable(SetMethod = "SetValues")]
        public Dictionary<ErdEntityAttribute, string> Values
        {
            get { return values; }
        }

        Dictionary<ErdEntityAttribute, string> values = new Dictionary<ErdEntityAttribute, string>();

        protected ErdEntityDataRow()
        {
            // The id joins "edr", the GUID as 32 hex digits with no dashes ("N" format) and the
            // current millisecond (0 to 999), so its length varies by up to two characters.
            this.Uid = "edr" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond.ToString();
        }

        public ErdEntityDataRow(ErdEntityData owner)
            : this()
        {
            this.owner = owner;
        }

        /// <summary>
        /// Goes through CopyFrom with copyID true, so the copy keeps the source's uid and owner and
        /// gets its own dictionary holding the same keys and values.
        /// </summary>
        public ErdEntityDataRow(ErdEntityDataRow row)
        {
            CopyFrom (row, true);
        }

        /// <summary>
        /// Gives one entry per requested attribute, in the requested order, with null where the row
        /// has no value; e.g. attributes [A, B] with only A set gives [valueOfA, null], and a
        /// stored null looks the same as a missing one.
        /// </summary>
        public List<string> GetValues(IList<ErdEntityAttribute> attributes)
        {
            List<string> vals = new List<string>(attributes.Count);
            foreach (ErdEntityAttribute attr in attributes)
            {
                if (values.ContainsKey(attr))
                {
                    vals.Add(values[attr]);
                }
                else
                {
                    vals.Add(null);
                }
            }
            return vals;
        }

        /// <summary>
        /// Adds the attribute or overwrites its value; unlike SetValues it does not mark the owner
        /// changed.
        /// </summary>
        public void SetValue(ErdEntityAttribute attribute, string value)
        {
            if (values.ContainsKey(attribute))
            {
                values[attribute] = value;
            }
            else
            {
                values.Add(attribute, value);
            }
        }

        /// <summary>
        /// Writes one "v" per attribute of the owner's attribute list, in that list's order,
        /// including an element with no text where there is no value, so each position still
        /// matches the attribute FromXElement will pair it with; values for attributes outside that
        /// list are not written.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("row");
            xw.WriteAttributeString("uid", this.uid);
            foreach (ErdEntityAttribute attr in owner.Owner.Attributes)
            {
                if (values.ContainsKey(attr))
                {
                    string val = values[attr];
                    xw.WriteStartElement("v");
                    xw.WriteString(val);
                    xw.WriteEndElement();
                }
                else
                {
                    xw.WriteElementString("v", null);
                }
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// A null element gives null. The uid made by the constructor is replaced by the stored
        /// one, and values are paired with attributes by position up to the shorter count; e.g.
        /// three "v" elements against two attributes keeps only the first two.
        /// </summary>
        public static ErdEntityDataRow FromXElement(ErdEntityData owner, XElement elem)
        {
            if (elem == null)
            {
                return (null);
            }
            ErdEntityDataRow result = new ErdEntityDataRow(owner);
            result.uid = XmlUtils.GetValue(elem.Attribute("uid"));

            var vaues = elem.Elements("v").Select(x=>XmlUtils.GetValue(x)).ToList();
            var entityAttributes = owner.Owner;
            for (int i = 0; i < Math.Min(vaues.Count, entityAttributes.Attributes.Count); i++)
            {
                result.values.Add(entityAttributes.Attributes[i], vaues[i]);
            }
            
            return result;
        }

        #region Custom methods

        /// <summary>
        /// Uses the owner's attribute list, so both owner and owner.Owner must be set.
        /// </summary>
        public List<string> GetValues()
        {
            return  GetValues(owner.Owner.Attributes);
        }
        
        /// <summary>
        /// Each entry is formatted by KeyValuePair.ToString as "[key, value]" and followed by "; ",
        /// in dictionary enumeration order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var attr in this.values)
            {
                sb.Append(attr.ToString());
                sb.Append("; ");
            }
            return sb.ToString();
        }
        #endregion

        #region Setters for comparison

        /// <summary>
        /// Needs a non-null owner, since it marks the owner changed before clearing; a duplicate
        /// key in the input makes Dictionary.Add throw.
        /// </summary>
        public void SetValues(IEnumerable<KeyValuePair<ErdEntityAttribute, string>> values)
        {
            MarkAsChanged();
            this.values.Clear();
            foreach (var item in values)
            {
                this.values.Add(item.Key, item.Value);
            }
        }


        #endregion

        private void MarkAsChanged()
        {
            owner.MarkAsChanged();
        }

        /// <summary>
        /// Equal counts plus every key found in the other row mean both rows have the same key set;
        /// strings are compared by content.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            ErdEntityDataRow row2 = (ErdEntityDataRow)obj;
            if (values.Count != row2.values.Count)
            {
                return false;
            }
            foreach (ErdEntityAttribute attr in values.Keys)
            {
                if (!row2.values.ContainsKey(attr))
                {
                    return false;
                }
                if (values[attr] != row2.values[attr])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds up the hashes of non-null values and ignores keys, so the result does not depend on
        /// enumeration order and rows that Equals calls equal hash the same; the sum wraps on
        /// overflow in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            foreach (KeyValuePair<ErdEntityAttribute, string> value in values)
            {
                if (value.Value != null)
                {
                    result += value.Value.GetHashCode();
                }
            }
            return result;
        }

        /// <summary>
        /// With copyID false this row keeps its own uid. The dictionary is new but its keys and
        /// strings are shared with the source, as is the owner.
        /// </summary>
        public void CopyFrom(ErdEntityDataRow row, bool copyID)
        {
            if (copyID)
            {
                this.uid = row.uid;
            }
            this.values = new System.Collections.Generic.Dictionary<ErdEntityAttribute, string>(row.values);
            this.owner = row.owner;
        }
    }
}
