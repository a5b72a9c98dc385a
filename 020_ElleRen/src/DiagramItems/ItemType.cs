/*
 * Describes a kind of diagram item as a runtime type plus an optional stereotype and a default
 * name, and can build a new item of that kind for a project. Two instances are equal when their
 * types match and their stereotypes match, with null and empty stereotypes treated alike. Binary
 * serialization keeps all three fields, while the project XML stores only the stereotype and the
 * type's short name; on load the full type and default name are recovered by matching that short
 * name against the registered entity names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Projecting;

namespace ElleRen.DiagramItems 
{
    [Serializable]
    public class ItemType : ISerializable
    {
        #region Fields
        private Type type;
        private string stereotype;
        private string defaultName;
        #endregion

        #region Properties

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Stereotype
        {
            get { return stereotype; }
            set { stereotype = value; }
        }
        
        public string DefaultName
        {
        	get { return defaultName; }
        	set { defaultName = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the type and default name of an existing kind but gives it a different stereotype,
        /// for example a stereotyped variant of a base kind.
        /// </summary>
        public ItemType(ItemType type, string stereotype)
        {
            this.type = type.type;
            defaultName = type.defaultName;
            this.stereotype = stereotype;
        }
        
        public ItemType(Type type, string stereotype)
        {
            this.type = type;
            this.stereotype = stereotype;
        }
        
        public ItemType(Type type, string stereotype, string name)
        {
            this.type = type;
            this.stereotype = stereotype;
            defaultName = name;
        }
        
        public override bool Equals(object obj)
        {
            ItemType itemType = (ItemType)obj;

            if (itemType.type != type)
            {
                return false;
            }

            // Stereotypes are compared only when at least one side has a non-empty one, so (T,
            // null) equals (T, "") but (T, "x") does not equal (T, null).
            if (!string.IsNullOrEmpty(stereotype) || !string.IsNullOrEmpty(itemType.stereotype))
            {
                if (itemType.stereotype != stereotype)
                {
                    return false;
                }
            }

            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;

            if (type != null)
            {
                hash += type.GetHashCode();
            }

            // Skipping an empty stereotype gives the null and empty cases the same hash, which
            // Equals needs because it treats them as equal.
            if (!string.IsNullOrEmpty(stereotype))
            {
                hash += stereotype.GetHashCode();
            }

            return hash;
        }

        #endregion

        #region Serialization

        private ItemType(SerializationInfo info, StreamingContext ctxt)
        {
            // If any read throws, the exception is swallowed and that field and the ones read
            // after it keep their defaults.
            try
            {
                stereotype = (string)info.GetValue("Stereotype", typeof(string));
                type = (Type)info.GetValue("Type", typeof(Type));
                defaultName = (string)info.GetValue("DefaultName", typeof(string));
            }
            catch (Exception)
            {
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Stereotype", stereotype);
            info.AddValue("Type", type);
            info.AddValue("DefaultName", defaultName);
        }

        #endregion

        public AbstractDiagramItem CreateDiagramItem(Project project)
        {
            // Only a null default name falls back to the project's naming; an empty string is used
            // as given.
            string name = defaultName ?? project.GetDefaultName(type, stereotype);

            // The type needs a constructor taking a project and a name, and that constructor
            // receives the chosen name.
            AbstractDiagramItem diagramItem = 
                Activator.CreateInstance(Type, new object[] { project, name }) as AbstractDiagramItem;
            if (!string.IsNullOrEmpty(stereotype))
            {
                diagramItem.Stereotypes.Add(Stereotype);
            }

            return diagramItem;
        }
        
        public override string ToString()
        {
            if (string.IsNullOrEmpty(stereotype))
            {
                return defaultName;
            }
            else
            {
                return defaultName + " <<" + Stereotype + ">>";
            }
        }

        #region Project Saving And Loading
        internal void Save(XmlWriter xw)
        {
            xw.WriteStartElement("item-type");
            xw.WriteAttributeString("stereotype", stereotype);
            xw.WriteAttributeString("type", Type.Name);
            xw.WriteEndElement();
        }

        internal static ItemType FromXElement(XElement element)
        {
            if (element == null)
            {
                return null;
            }

            string typeText = Utils.XmlUtils.GetValue(element.Attribute("type"));
            string stereotype = Utils.XmlUtils.GetValue(element.Attribute("stereotype"));

            string name = "";
            Type type = null;
            foreach (KeyValuePair<ItemType, string> i in AllItems.Instance.EntityNames)
            {
                // The first registered entry whose type has the same short name wins; with no
                // match the type stays null and the name stays empty.
                if (i.Key.type.Name == typeText)
                {
                    type = i.Key.type;
                    name = i.Key.defaultName;
                    break;
                }
            }

            return new ItemType(type, stereotype, name);
        }
        #endregion
    }
}
