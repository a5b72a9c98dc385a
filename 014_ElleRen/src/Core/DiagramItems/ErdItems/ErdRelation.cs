/*
 * Models an ERD relationship between two entities. It holds a relation type, a multiplicity and
 * role name for each end, and produces its ConcreteErdRelation diagram element. SaveDetail writes
 * these into an "erd-relation" child element together with the attribute pairs.
 * SetDetailsFromXElement reads the same element after the base details. SetField handles in-place
 * edits of the name and both role names.
 */
using System;
using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Fields.FieldCommands;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Erd
{
	/// <summary>
	/// Represents an ERD-Relationship in the Entity-Relationshops sense.
	/// </summary>
	[Serializable]
	public class ErdRelation	:BaseErdRelationship<ConcreteErdRelation>
	{
		#region Properties

		public override string TypeName => "erd-relationship";

	    /// <summary>
		/// Gets or sets the type of the Erd Relation.
		/// </summary>
		/// <value>The type of the erd relation.</value>
		public ErdRelationType RelationType
		{
			get { return relationType; }
			set { relationType = value; }
		}
		/// <summary>
		/// New relations start as Identifying until a type is set or loaded.
		/// </summary>
		private ErdRelationType relationType = ErdRelationType.Identifying;

		/// <summary>
		/// Gets or sets the starting multiplicity of the Erd Relation.
		/// </summary>
		/// <value>The start multiplicity of the erd relation.</value>
		public string StartMultiplicity
		{
			get { return startMultiplicity; }
			set { startMultiplicity = value; }
		}
		private string startMultiplicity;

		/// <summary>
		/// Gets or sets the ending multiplicity of Erd Relation.
		/// </summary>
		/// <value>The end multiplcity of the erd relationship.</value>
		public string EndMultiplicity
		{
			get { return endMultiplicity; }
			set { endMultiplicity = value; }
		}
		private string endMultiplicity;

	    public string StartRole
	    {
	        get
	        {
	            return startRole;
	        }
	        set
	        {
	            startRole = value;
	        }
	    }
        private string startRole;

        public string EndRole
        {
            get
            {
                return endRole;
            }
            set
            {
                endRole = value;
            }
        }
        private string endRole;
        #endregion

        protected ErdRelation()
		{

		}

		public ErdRelation(Project project, string name)
			: base(project, name)
		{

		}

		public ErdRelation(Project project, string name, string id)
			: base(project, name, id)
		{

		}

		public override ConcreteErdRelation CreateTypedDiagramElement(RectangleF bounds)
		{
			// The bounds are not used; the concrete element is built from this relation alone.
			return new ConcreteErdRelation(this);
		}

		public override void SaveDetail(XmlTextWriter xw)
		{
			xw.WriteStartElement("erd-relation");

			// The enum is saved by name. GetErdRelationType maps it back, so a name it does not
			// recognize loads as Custom.
			xw.WriteAttributeString("type", relationType.ToString());
			xw.WriteAttributeString("multiplicity-from", startMultiplicity);
			xw.WriteAttributeString("multiplicity-to", endMultiplicity);

		    // Role names are written only when non-empty, so a relation without roles has no
		    // start-role or end-role attributes.
		    if (!string.IsNullOrEmpty(startRole))
		        xw.WriteAttributeString("start-role", startRole);

		    if (!string.IsNullOrEmpty(endRole))
		        xw.WriteAttributeString("end-role", endRole);

			// The attribute pairs go inside "erd-relation", which is the element
			// LoadAttributesPairs reads them from.
			SaveAttributesPairs(xw);

			xw.WriteEndElement();
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{
			// The base details are loaded first; the "erd-relation" child must exist, or the reads
			// below throw NullReferenceException.
			base.SetDetailsFromXElement(reader, xElem);

			XElement detailElementsElem = xElem.Element("erd-relation");

			relationType = GetErdRelationType(SimXmlReader.GetValue(detailElementsElem.Attribute("type")));
			startMultiplicity = SimXmlReader.GetValue(detailElementsElem.Attribute("multiplicity-from"));
			endMultiplicity = SimXmlReader.GetValue(detailElementsElem.Attribute("multiplicity-to"));
		    startRole = SimXmlReader.GetValue(detailElementsElem.Attribute("start-role"));
		    endRole = SimXmlReader.GetValue(detailElementsElem.Attribute("end-role"));

            LoadAttributesPairs(detailElementsElem);
		}

		private ErdRelationType GetErdRelationType(string type)
		{
			// The comparison is an exact, case-sensitive match on the enum names. "Association"
			// and "Identifying" map to themselves; anything else, including "Custom" or a missing
			// value, gives Custom.
			if (ErdRelationType.Association.ToString() == type)
				return ErdRelationType.Association;
			if (ErdRelationType.Identifying.ToString() == type)
				return ErdRelationType.Identifying;
			return ErdRelationType.Custom;
		}

        /// <summary>
        /// Sets the field to the supplied string, based on its name, and sets out parameters to meta methods called from that operation.
        /// </summary>
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            switch (field.Name)
            {
                case "Name":
                    // Typed ">>" and "<<" are turned into arrow characters, e.g. "owns >> part"
                    // becomes "owns ► part".
                    Name = newValue.Replace(">>", "►").Replace("<<", "◄");
                    dependantChangeMemento = null;
                    return true;
                case "StartRoleName":
                    StartRole = newValue;
                    dependantChangeMemento = null;
                    return true;
                case "EndRoleName":
                    EndRole = newValue;
                    dependantChangeMemento = null;
                    return true;
                // Unknown field names are rejected with false, and the memento is still set
                // because it is an out parameter.
                default:
                    dependantChangeMemento = null;
                    return false;
            }
        }

        protected override bool IsOneFrom()
        {
            // This is an exact string match: "1" counts, but "1..1", " 1" or null do not.
            return startMultiplicity == "1";
        }
    }
}
