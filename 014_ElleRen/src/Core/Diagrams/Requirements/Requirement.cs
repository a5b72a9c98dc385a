/*
 * Models one requirement as a node in a tree, with an id, a name, a description, a generated uid,
 * child requirements and a link to its parent. Save writes the node and, recursively, its children
 * as nested XML. FromXElement reads that same shape back and rebuilds the parent links through
 * AddSubRequirement. The add, remove and insert methods set Parent together with the list change,
 * and DeleteRequirementCommand relies on this to find where a requirement lives.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Utils;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Diagrams.Requirements
{
    [Serializable]
    public class Requirement
    {
        private string id = "";
        private string name = "";
        private string description = "";
        private List<Requirement> subRequirements = new List<Requirement>();
        private string uid;
        private Requirement parent = null;

        public string Uid
        {
            get { return uid; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public Requirement Parent
        {
            get { return parent; }
            // Only this class's own methods assign Parent.
            private set { parent = value; }
        }

        public List<Requirement> SubRequirements
        {
            get { return subRequirements; }
            set { subRequirements = value; }
        }

        public Requirement()
        {
            // The uid joins a new GUID in "N" format (32 hex digits, no hyphens) with the current
            // millisecond. A requirement loaded from XML overwrites it with the saved value.
            uid = Guid.NewGuid().ToString("N") + "_" + DateTime.Now.Millisecond;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("requirement");
            xw.WriteAttributeString("uid", uid);
            xw.WriteAttributeString("id", id);
            xw.WriteAttributeString("name", name);
            xw.WriteElementString("description", description);
            // The subrequirements wrapper is written only for nodes with children, and
            // FromXElement treats its absence as having no children.
            if (subRequirements.Count > 0)
            {
                xw.WriteStartElement("subrequirements");
                foreach (Requirement subRequirement in subRequirements)
                {
                    subRequirement.Save(xw);
                }
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        public static Requirement FromXElement(XElement xElement)
        {
            if (xElement == null) return null;

            Requirement req = new Requirement();
            // The uid read here replaces the one the constructor generated, so identity survives a
            // save and load.
            req.uid = XmlUtils.GetValue(xElement.Attribute("uid"));
            req.id = XmlUtils.GetValue(xElement.Attribute("id"));
            req.name = XmlUtils.GetValue(xElement.Attribute("name"));
            req.description = XmlUtils.GetValue(xElement.Element("description"));
            XElement xSubRequirements = xElement.Element("subrequirements");
            if (xSubRequirements != null)
            {
                foreach (XElement xRequirement in xSubRequirements.Elements("requirement"))
                {
                    req.AddSubRequirement(Requirement.FromXElement(xRequirement));
                }
            }
            return req;
        }

        public void AddSubRequirement(Requirement requirement)
        {
            requirement.parent = this;
            subRequirements.Add(requirement);
        }

        public void RemoveSubRequirement(Requirement requirement)
        {
            requirement.parent = null;
            subRequirements.Remove(requirement);
        }

        public void InsertSubRequirement(int index, Requirement requirement)
        {
            requirement.parent = this;
            subRequirements.Insert(index, requirement);
        }
    }
}
