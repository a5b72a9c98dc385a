using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Resources;
using ElleRen.Synchro.Synchronization;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Cmmn
{
    /// <summary>
    /// Represents a CMMN case model element.
    /// </summary>
    [System.Serializable]
    public class Case : ModelElement
    {
        private ModelElementBase caseFileModel;
        private ModelElementBase casePlanModel;

        private NotifyingList<CaseParameter> input;

        private NotifyingList<CaseParameter> output;

        /// <inheritdoc />
        public override string TypeName => "cmmn-case";

        /// <summary>
        /// Gets or sets the case file model.
        /// </summary>
        [Comparable]
        [ModelPart]
        public CaseFile CaseFileModel
        {
            get => caseFileModel?.Get<CaseFile>();
            set
            {
                // The setter does nothing when the element is locked or when the new value
                // resolves to the same base as the one already held; comparison is on the base, so
                // a different wrapper over the same base counts as unchanged.
                if (caseFileModel != value?.Base && !IsLocked())
                {
                    // The old base loses this case as an owner before the field is overwritten;
                    // afterwards the reference to it would be gone.
                    caseFileModel?.RemoveReferenceOwner(this);
                    MarkAsChanged();
                    // Only the base is stored, and the getter resolves it again through Get, so a
                    // null value clears the reference.
                    caseFileModel = value?.Base;
                    OnPropertyChanged(value);
                    // Ownership is registered last, after the change notification, and only when
                    // the new value is not null.
                    caseFileModel?.AddReferenceOwner(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the case plan model (stage).
        /// </summary>
        [Comparable]
        [ModelPart]
        public Stage CasePlanModel
        {
            get => casePlanModel?.Get<Stage>();
            set
            {
                // Same rules as the case file model: a lock or the same base makes this a no-op.
                if (casePlanModel != value?.Base && !IsLocked())
                {
                    // The previous stage stops listing this case as a reference owner before the
                    // swap.
                    casePlanModel?.RemoveReferenceOwner(this);
                    MarkAsChanged();
                    casePlanModel = value?.Base;
                    OnPropertyChanged(value);
                    casePlanModel?.AddReferenceOwner(this);
                }
            }
        }

        /// <summary>
        /// Gets the case roles.
        /// </summary>
        [Comparable]
        [ModelPart(IsReadOnly = true)]
        public IList<Role> CaseRoles => OwnedItems.OfType<Role>().ToList();

        /// <summary>
        /// Gets or sets the input parameters.
        /// </summary>
        [Comparable]
        [ModelPart]
        public IList<CaseParameter> Input
        {
            get => input;
            set
            {
                // This compares list identity, not contents; assigning the same list instance does
                // nothing.
                if (input != value && !IsLocked())
                {
                    MarkAsChanged();
                    // The contents are copied into the existing notifying list, so the field keeps
                    // its instance and the owner and name it was built with.
                    input.Set(value);
                    OnPropertyChanged(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the output parameters.
        /// </summary>
        [Comparable]
        [ModelPart]
        public IList<CaseParameter> Output
        {
            get => output;
            set
            {
                if (output != value && !IsLocked())
                {
                    MarkAsChanged();
                    output.Set(value);
                    OnPropertyChanged(value);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Case"/> class.
        /// </summary>
        /// <param name="project">The project that this element is a part of.</param>
        /// <param name="name">The name of the element.</param>
        public Case(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Case"/> class.
        /// </summary>
        /// <param name="project">The project that this element is a part of.</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="id">The unique id for this model element.</param>
        public Case(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="Case"/> class from being created.
        /// </summary>
        protected Case()
        {
        }

        /// <inheritdoc />
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds)
        {
            return null;
        }

        /// <inheritdoc />
        public override void InitializeLists()
        {
            base.InitializeLists();
            // The null checks keep lists that already exist, so calling this again does not drop
            // their parameters.
            if (input == null)
            {
                input = new NotifyingList<CaseParameter>(this, "input");
            }

            if (output == null)
            {
                output = new NotifyingList<CaseParameter>(this, "output");
            }
        }

        /// <inheritdoc />
        public override void SaveDetail(XmlTextWriter xw)
        {
            // Written as SetDetailsFromXElement reads it back: the parameters under case/input
            // and case/output.
            xw.WriteStartElement("case");
            xw.WriteStartElement("input");
            foreach (CaseParameter caseParameter in input)
                caseParameter.Save(xw);
            xw.WriteEndElement();
            xw.WriteStartElement("output");
            foreach (CaseParameter caseParameter in output)
                caseParameter.Save(xw);
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        /// <inheritdoc />
        public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, XElement elem)
        {
            // When there is no case child element, the lists stay as they are.
            XElement caseElem = elem.Element("case");
            if (caseElem != null)
            {
                // This local hides the field of the same name, so the adds below must go through
                // this.input.
                XElement input = caseElem.Element("input");
                if (input != null)
                {
                    foreach (XElement caseParameterElem in input.Elements("case-parameter"))
                    {
                        CaseParameter caseParameter = CaseParameter.FromXElement(Project, caseParameterElem);
                        // Parameters are appended and existing entries are not cleared, so loading
                        // into a populated list keeps the old items.
                        this.input.Add(caseParameter);
                    }
                }

                XElement output = caseElem.Element("output");
                if (output != null)
                {
                    foreach (XElement caseParameterElem in output.Elements("case-parameter"))
                    {
                        CaseParameter caseParameter = CaseParameter.FromXElement(Project, caseParameterElem);
                        // Output parameters follow the same rule: they are appended in document
                        // order.
                        this.output.Add(caseParameter);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void RegisterReferences()
        {
            base.RegisterReferences();
            // This restores owner links for references that were set without going through the
            // property setters.
            caseFileModel?.AddReferenceOwner(this);
            casePlanModel?.AddReferenceOwner(this);
        }

        /// <inheritdoc />
        public override void UnregisterReferences()
        {
            base.UnregisterReferences();
            // This mirrors RegisterReferences so each held base loses this case as an owner.
            caseFileModel?.RemoveReferenceOwner(this);
            casePlanModel?.RemoveReferenceOwner(this);
        }
    }
}
