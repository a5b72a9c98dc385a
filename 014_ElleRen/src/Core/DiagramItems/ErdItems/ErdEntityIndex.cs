/*
 * Models a named index of an ERD entity. It holds a uniqueness flag, documentation and an ordered
 * list of ErdEntityIndexAttribute entries. Save writes an "index" element with style,
 * documentation and a nested "index-attributes" list. GetFromXElement reads them back, and each
 * loaded entry holds an ErdEntityAttributePlaceholder that carries only the referenced attribute's
 * uid. Editing treats the whole definition text as the index name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting.Comparison;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public class ErdEntityIndex : BaseField, IEditableField, IElementField, IMovableField, IRemovableField, INamedField
    {
        public string TypeName => "erd-entity-index";

        [Comparable]
        public string CustomID
        {
            get
            {
                return customID;
            }
            set
            {
                // As with attributes, MarkAsChanged runs only when the value actually changes.
                if (customID != value)
                    MarkAsChanged();
                customID = value;
            }
        }

        private string customID;

        public new ErdEntity Owner
        {
            // The cast is unchecked: base.Owner must hold an ErdEntity or null, otherwise the
            // getter throws.
            get { return (ErdEntity) base.Owner; }
            set { base.Owner = value; }
        }

        [Comparable]
        public bool IsUnique
        {
            get
            {
                return isUnique;
            }
            set
            {
                if (isUnique != value)
                    MarkAsChanged();

                isUnique = value;
            }
        }
        private bool isUnique;

        [Comparable]
        public FormattedText Documentation
        {
            get { return documentation; }
            set
            {
                if (documentation != value)
                    MarkAsChanged();

                documentation = value;
            }
        }
        private FormattedText documentation;

        [Comparable]
        public List<ErdEntityIndexAttribute> IndexAttributes
        {
            get { return indexAttributes; }
            set { indexAttributes = value; }
        }
        /// <summary>
        /// The list starts empty, so Save and GetFromXElement can iterate and add without a null
        /// check.
        /// </summary>
        private List<ErdEntityIndexAttribute> indexAttributes = new List<ErdEntityIndexAttribute>();

        public IElementCompartment OwningCompartment
        {
            get
            {
                return null;
            }

            set
            {

            }
        }

        public ErdEntityIndex()
        {
            // The uid is "ix", then 32 hex digits, then the current millisecond, which keeps index
            // uids apart from the "a" prefix of attribute uids.
            Uid = "ix" + Guid.NewGuid().ToString("N") + DateTime.Now.Millisecond.ToString();
        }

        public ErdEntityIndex(string name)
            : this()
        {
            Name = name;
        }

        public ErdEntityIndex(ErdEntityIndex index)
        {
            CopyFrom(index, true);
        }

        private void CopyFrom(ErdEntityIndex other, bool copyId)
        {
            base.CopyFrom(other, copyId);
            CustomID = other.CustomID;
            documentation = other.documentation;
            isUnique = other.isUnique;
            // A new list is created, but the ErdEntityIndexAttribute objects in it are the same
            // instances, shared with the source.
            indexAttributes = new List<ErdEntityIndexAttribute>(other.indexAttributes);
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("index");

            xw.WriteAttributeString("uid", Uid);
            xw.WriteAttributeString("cid", CustomID);
            xw.WriteAttributeString("name", Name);

            xw.WriteAttributeString("is-unique", GarreTix.Common.Utils.XmlUtils.BooleanToString(IsUnique));

            SimXmlWriter.SaveStyle(xw, this);
            SimXmlWriter.SaveDocumentation(xw, Documentation);

            xw.WriteStartElement("index-attributes");
            // The entries are written in list order, which is the order GetFromXElement reads them
            // back.
            foreach(ErdEntityIndexAttribute i in indexAttributes)
                i.Save(xw);
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        /// <summary>
        /// Gets the ErdEntityIndex from the given xml.
        /// </summary>
        public static ErdEntityIndex GetFromXElement(Project project, XElement xElem)
        {
            ErdEntityIndex index = new ErdEntityIndex();

            // The constructor's generated uid is replaced by the stored one. Unlike attribute
            // loading, it is not regenerated when empty.
            index.Uid = SimXmlReader.GetValue(xElem.Attribute("uid"));
            index.CustomID = SimXmlReader.GetValue(xElem.Attribute("cid"));
            index.Name = SimXmlReader.GetValue(xElem.Attribute("name"));
            index.IsUnique = SimXmlReader.GetBoolean(xElem.Attribute("is-unique"));

            // load styles of the index
            SimXmlReader.LoadStyleTo(index, xElem.Element("style"), true);

            if (xElem.Element("documentation") != null)
                index.Documentation = SimXmlReader.LoadDocumentation(xElem.Element("documentation"));

            XElement indexAttrsElem = xElem.Element("index-attributes");
            if (indexAttrsElem != null)
            {
                foreach (XElement attrElem in indexAttrsElem.Elements("index-attribute"))
                {
                    // Each entry's Attribute is a placeholder holding only the "ref" uid, not the
                    // entity's real attribute object.
                    index.indexAttributes.Add(ErdEntityIndexAttribute.GetFromXElement(attrElem));
                }
            }

            return index;
        }


		public Command GetMoveUpCommand()
		{
		    return new MoveErdIndexUpCommand(this);
		}

        public Command GetMoveDownCommand()
        {
            return new MoveErdIndexDownCommand(this);
        }

        public Command GetRemoveCommand(bool allowDeleteFromProject)
        {
            return new RemoveErdIndexCommand(this);
        }

        public StructuredString GetFieldText(IConcreteDiagramElement owner)
        {
            // Only the name is displayed; columns and uniqueness are not part of the field text.
            return new StructuredString().Append(Name);
        }

        public int GetFieldIndex()
        {
            // Owner must be set here; a detached index throws NullReferenceException.
            return Owner.Indexes.IndexOf(this);
        }

	    public void ParseIn(Project project, IConcreteDiagramElement owner, string definition, out BasicMemento dependantChangeMemento)
	    {
	        // The whole definition becomes the name, and nothing dependent changes, so the memento
	        // is null.
	        this.Name = definition;
	        dependantChangeMemento = null;
	    }

        public string GetMainText()
        {
            return this.Name;
        }

        public IEditableField GetCopy()
        {
            ErdEntityIndex copy = new ErdEntityIndex();
            // copyId is false, and the copy keeps the "ix" uid its constructor generated.
            copy.CopyFrom(this, false);
            return copy;
        }

        public IEditableField GetCopy(bool deepCopy)
        {
            // deepCopy has no effect: both overloads return a copy with its own list but shared
            // entries.
            return GetCopy();
        }

        public void ClearOwner()
        {
            // This writes base.Owner directly, because the typed Owner setter would require an
            // ErdEntity.
            base.Owner = null;
        }

        public FieldParsingCheckResult CheckParsing(Project project, IConcreteDiagramElement owner, string definition)
        {
            // Every definition is accepted here, since any text is taken as the index name.
            return new FieldParsingCheckResult(this, owner, true);
        }
    }
}
