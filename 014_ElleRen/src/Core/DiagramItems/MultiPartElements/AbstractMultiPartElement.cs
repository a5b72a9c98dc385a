/*
 * Model elements whose content is split into typed compartments of fields, such as attributes,
 * operations and constraints, plus separate named lists of rows. Compartments are written to XML
 * as "compartment" elements tagged with their type name. They are read back by matching that name
 * to a compartment already in the list and adding the fields it contains. Field lookup, removal,
 * search and in-place editing walk every compartment before falling back to the base element. Each
 * change ends in MarkAsChanged, which forwards to Owner when one is set; compartments reach it
 * through their Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ElleRen.Core.Utils;
using System.Xml.Linq;
using ElleRen.Core.Searching;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
    [Serializable]
    public abstract class AbstractMultiPartElement : ModelElement
    {
        public abstract List<ElementCompartmentType> GetCompartmentTypes();

		/// <summary>
		/// Compared as part of the element. The setter swaps the whole list, and a compartment's
		/// Key includes its index in this list, so reordering it changes the keys.
		/// </summary>
		[Comparable]
		public List<ElementCompartment> Compartments
		{
			get { return compartments; }
			set { compartments = value; }
		}
        private List<ElementCompartment> compartments = new List<ElementCompartment>();

        /// <summary>
        /// Keyed by partition name. A list is created on the first AddPartitionRow for a name and
        /// is kept after ClearPartition empties it.
        /// </summary>
        private readonly Dictionary<string, List<ElementCompartmentRow>> compartmentRows = new Dictionary<string, List<ElementCompartmentRow>>();

        /// <summary>The rows of each named partition of the element's compartments.</summary>
        public IDictionary<string, List<ElementCompartmentRow>> CompartmentRows
        {
            get { return compartmentRows; }
        }

        public void ClearPartition(string partitionName)
        {
            // An unknown name leaves the dictionary untouched, but the element is still marked as
            // changed.
            if (compartmentRows.TryGetValue(partitionName, out List<ElementCompartmentRow> rows))
                rows.Clear();
            MarkAsChanged();
        }

        public void AddPartitionRow(string partitionName, ElementCompartmentRow row)
        {
            // On an empty dictionary, AddPartitionRow("x", r) stores "x" with a new list holding
            // r; a second call for "x" appends to that same list.
            if (!compartmentRows.TryGetValue(partitionName, out List<ElementCompartmentRow> rows))
                compartmentRows[partitionName] = rows = new List<ElementCompartmentRow>();
            rows.Add(row);
            MarkAsChanged();
        }

        protected AbstractMultiPartElement()
            : base()
        {
        }

        public AbstractMultiPartElement(Project project, String name)
            : base(project, name)
        {
        }

        public AbstractMultiPartElement(Project project, String name, String id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// The caller must already have opened an enclosing element. Compartments are written in
        /// list order, and each field writes its own XML inside its compartment.
        /// </summary>
        protected void SaveCompartments(XmlTextWriter xw)
        {
            foreach (var comp in Compartments)
            {
                xw.WriteStartElement("compartment");
                // This name is what LoadCompartments resolves with GetTypeByName, so saved names
                // must stay resolvable.
                xw.WriteAttributeString("type", comp.Type.Name);
                foreach (var field in comp.Fields)
                {
                    field.Save(xw);
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// No compartments are created here. Fields go into compartments that must already be in
        /// Compartments, so the list has to be built before loading.
        /// </summary>
        protected void LoadCompartments(XElement xBlock)
        {
            var xComps = xBlock.Elements("compartment");
            foreach (var xComp in xComps)
            {
                var sCompType = XmlUtils.GetValue(xComp.Attribute("type"));
                var compType = ElementCompartmentType.GetTypeByName(sCompType);
                // If several compartments share a type, only the first receives the loaded fields.
                var elementComp = Compartments.FirstOrDefault(x => x.Type == compType);
                // Child elements other than attribute, operation and constraint are skipped
                // without error.
                foreach (var xElm in xComp.Elements())
                {
                    if (xElm.Name == "attribute")
                    {
                        // The compartment's AddField decides whether to keep the field;
                        // AttributesCompartment, for example, keeps only attribute fields.
                        elementComp.AddField(AttributeField.GetFromXElement(Project, xElm));
                    }
                    else if (xElm.Name == "operation")
                    {
                        elementComp.AddField(OperationField.GetFromXElement(Project, xElm));
                    }
                    else if (xElm.Name == "constraint")
                    {
                        elementComp.AddField(ConstraintField.GetFromXElement(Project, xElm));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no compartment has this type.
        /// </summary>
        public ElementCompartment GetCompartment(ElementCompartmentType elementCompartmentType)
        {
            return compartments.FirstOrDefault(x => x.Type == elementCompartmentType);
        }

        /// <summary>
        /// Compartments are scanned in list order and the first field with a matching Uid wins; the
        /// base lookup runs only when none matches.
        /// </summary>
        public override IElementField GetFieldById(string id)
        {
            foreach (var comp in Compartments)
            {
                var field = comp.Fields.FirstOrDefault(x => x.Uid == id);
                if (field != null)
                {
                    return field;
                }
            }
            return base.GetFieldById(id);
        }

        public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            // Results from the base element come first; compartment matches are appended to the
            // same SearchInfo.
            SearchInfo info = base.Search(request, parentDiagramElement);

            if (request.SearchInOperations)
            {
                var opComp = GetCompartment(ElementCompartmentType.OperationsCompartment);
                foreach (var field in opComp.Fields)
                {
                    if (field is OperationField)
                    {
                        var op = (OperationField)field;
                        // Rendered mode matches the operation's whole ToString text. Otherwise the
                        // name, return type and each parameter's name and type are evaluated
                        // separately, so one operation with two parameters adds six results.
                        if (request.SearchInRenderedContent)
                        {
                            info.Add(request.EvaluateOperation(parentDiagramElement, op, op.ToString()));
                        }
                        else
                        {
                            info.Add(request.EvaluateOperationName(parentDiagramElement, op, op.Name));
                            info.Add(request.EvaluateOperationReturnType(parentDiagramElement, op, op.Type.Name));
                            for (int i = 0; i < op.Parameters.Count; i++)
                            {
                                OperationParameter param = op.Parameters[i];
                                info.Add(request.EvaluateOperationParamName(parentDiagramElement, param, param.Name));
                                info.Add(request.EvaluateOperationParamType(parentDiagramElement, param, param.Type.Name));
                            }
                        }
                    }
                }
            }

            if (request.SearchInOtherTexts)
            {
                // This covers every compartment, the operations compartment included, so
                // operations can also be evaluated here as other text.
                foreach (var comp in compartments)
                {
                    var fields = comp.Fields;
                    foreach (var field in fields)
                    {
                        if (request.SearchInRenderedContent)
                        {
                            info.Add(request.EvaluateOther(parentDiagramElement, field, field.ToString(), PartType.Other));
                        }
                        else
                        {
                            info.Add(request.EvaluateOther(parentDiagramElement, field, field.ToString(), PartType.Other));
                        }
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Only the first field found with this Uid is removed. When nothing matches, nothing is
        /// removed and no change is marked.
        /// </summary>
        public override void RemoveNamedFieldById(string id)
        {
            foreach (var comp in compartments)
            {
                var field = comp.Fields.FirstOrDefault(x => x.Uid == id);
                if (field != null)
                {
                    MarkAsChanged();
                    comp.RemoveField(field);
                    return;
                }
            }
        }

        /// <summary>
        /// Names look like "CompartmentField" followed by a compartment index; "CompartmentField1",
        /// for example, edits a field of Compartments[1]. The new text is parsed into the existing
        /// field object, which is changed in place.
        /// </summary>
        public override bool SetField(DiagramNavigableField field, string newValue, out Core.Commands.Mementos.BasicMemento dependantChangeMemento)
        {
            if (field.Name.StartsWith("CompartmentField"))
            {
                var iComp = int.Parse(field.Name.Substring("CompartmentField".Length));
                var comp = Compartments[iComp];
                // An index past the compartment's fields changes nothing. This branch still
                // returns true and yields a null memento for every name that starts with
                // "CompartmentField".
                if (field.Index < comp.Fields.Count)
                {
                    if (field.FieldObject is AttributeField)
                    {
                        dependantChangeMemento = null;
                        AttributeField.ParseAttributeIn(Project, (AttributeField)comp.Fields[field.Index], newValue);
                    }
                    else if (field.FieldObject is OperationField)
                    {
                        dependantChangeMemento = null;
                        OperationField.ParseOperationIn(Project, (OperationField)comp.Fields[field.Index], newValue);
                    }
                    else if (field.FieldObject is ConstraintField)
                    {
                        dependantChangeMemento = null;
                        ConstraintField.ParseConstraintIn(Project, (ConstraintField)comp.Fields[field.Index], newValue);
                    }
                    else
                    {
                        dependantChangeMemento = null;
                    }
                }
                else
                {
                    dependantChangeMemento = null;
                }
                return true;
            }
            return base.SetField(field, newValue, out dependantChangeMemento);
        }

        /// <summary>
        /// Without an Owner this does nothing, so changes to an unowned element go unreported.
        /// </summary>
        public void MarkAsChanged()
        {
            if (Owner != null)
            {
                Owner.MarkAsChanged();
            }
        }
    }
}
