/*
 * Stands in for a model element known only by its identifier, and implements many element
 * interfaces at once so it can be assigned wherever any of them is expected. It keeps only the Uid
 * and Name it is given, IsVersionOf answers false, and every other member declared here throws.
 * Members tied to drawing and XML, plus ClassifierReference and Represents, throw
 * NotSupportedException with a shared message, while the rest throw NotImplementedException. Code
 * holding one can keep the reference and read its identity, but any question about its content
 * fails at once.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;

namespace ElleRen.Core.DiagramItems.Placeholders
{
    /// <summary>
    /// Placeholder element. Used during loading all the saved projects. 
    /// It will be replaced with the concrete element when the loading is complete.
    /// </summary>
    public class Placeholder : ModelElement,
            IUmlLifeline,
            IIdentifiable,
            INamedItem,
            IUmlInteraction,
            ElleRen.Core.Projecting.Fields.IElementField,
            ElleRen.Core.DiagramItems.Fields.IAttributeField,
            IUmlProperty,
            IUmlMultiplicityElement,
            ElleRen.Core.ChangeTracking.IChangeTrackable,
            IUmlTypedElement,
            IUmlFeature,
            IUmlRedefinableElement,
            IUmlNamedElement,
            ElleRen.Core.DiagramItems.Stereotyping.IStereotypable,
            IIdentifiableProjectItem,
            IProjectOwned,
            IUmlVisible,
            ISyntacticItem
    {
        /// <summary>
        /// Settable like a real element's identifier; together with Name, this is the only state
        /// the class adds.
        /// </summary>
        public string Uid { get; set; }
        /// <summary>
        /// The constructor does not set this, so it stays null unless assigned afterwards.
        /// </summary>
        public string Name { get; set; }

        #region Placeholder

        /// <summary>
        /// Takes only the identifier; no project, owner or type is attached.
        /// </summary>
        public Placeholder(string uid)
        {
            Uid = uid;
        }

        /// <summary>
        /// One message for every NotSupportedException thrown here, so callers see the same text
        /// whichever of those members they reach.
        /// </summary>
        private static readonly string OnlyPlaceholderExceptionMessage = "This is only placeholder.";

        /// <summary>
        /// A placeholder has no diagram form; asking for one throws.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(System.Drawing.RectangleF bounds)
        { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }

        /// <summary>
        /// Saving through SaveDetail throws rather than writing an empty or partial element.
        /// </summary>
        public override void SaveDetail(System.Xml.XmlTextWriter xw)
        { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }

        /// <summary>
        /// Loading details into it throws as well, since it holds no XML-backed state.
        /// </summary>
        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }

        #endregion

        #region IAttributeField

        /// <summary>
        /// Throws NotSupportedException with the shared message, unlike the neighbouring
        /// properties, which throw NotImplementedException.
        /// </summary>
        public IClassifier ClassifierReference
        {
            get { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }
            set { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }
        }

        /// <summary>
        /// Every property in this region throws on both get and set, so even reading a default such
        /// as AggregationKind or IsReadOnly fails.
        /// </summary>
        public UmlAggregationKind AggregationKind
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string DefaultValue
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        
        public bool IsReadOnly
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsDerived
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsDerivedUnion
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsID
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        #endregion

        #region IChangeTrackable

        /// <summary>
        /// Change-tracking members throw, so a placeholder cannot report its tracking state or
        /// earlier version, and MarkAsChanged cannot be called on it.
        /// </summary>
        public ElleRen.Core.ChangeTracking.ChangeTrackingState ChangeTrackingState
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.ChangeTracking.IChangeTrackingPrincipal PreviousState
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public void MarkAsChanged()
        { throw new NotImplementedException(); }  

        #endregion

        #region IUmlProperty

        /// <summary>
        /// Type, static, leaf and visibility cannot be read, so code that formats a property
        /// signature throws if it is handed a placeholder.
        /// </summary>
        public ElleRen.Core.Projecting.Types.UmlType Type
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsStatic
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsLeaf
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Types.VisibilityType Visibility
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }


        #endregion

        #region IUmlMultiplicityElement

        /// <summary>
        /// No multiplicity data is kept; GetMinMultiplicity and GetMaxMultiplicity further down
        /// throw too.
        /// </summary>
        public string Constraint
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public string Multiplicity
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.DiagramItems.Fields.Ordering Ordering
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.DiagramItems.Fields.Uniqueness Uniqueness
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        #endregion

        #region IUmlInteraction

        /// <summary>
        /// Redefines and Subsets throw, and so do SetRedefinesRef and SetSubsetsRef, so no
        /// reference by id can be attached to a placeholder.
        /// </summary>
        public IUmlProperty Redefines
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IUmlProperty Subsets
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Get-only, and the getter throws.
        /// </summary>
        public IUmlClass Class
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region ISyntacticItem Members

        /// <summary>
        /// Overrides the base TypeName with a throwing getter, so anything that picks behaviour by
        /// type name fails on a placeholder instead of matching some type.
        /// </summary>
        public override string TypeName
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IEnumerationField Members

        public IIdentifiableProjectItem DefaultValueReference
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        #endregion

        #region IChangeTrackable Members

        /// <summary>
        /// Always false, even for an item with the same Uid, so a placeholder never counts as a
        /// version of another item.
        /// </summary>
        public bool IsVersionOf(ElleRen.Core.ChangeTracking.IChangeTrackable item)
        {
            // as this is a placeholder, this item will never be a version of another one
            return false;
        }

        #endregion

        #region IElementField Members

        /// <summary>
        /// Field-parsing support throws, including GetRegex when called with its default null part.
        /// </summary>
        public Regex GetRegex(string part = null)
        { throw new NotImplementedException(); }

        public Dictionary<string, FieldSubText> GetSubTextTypes()
        { throw new NotImplementedException(); }

        public ISyntacticItem GetNewItem(Project project, string definition)
        { throw new NotImplementedException(); }

        #endregion

        #region IStereotypable Members

        /// <summary>
        /// Every stereotype member throws, including the read-only Stereotypes list and both
        /// ContainsStereotype overloads, so even a stereotype check fails on a placeholder.
        /// </summary>
        public bool ContainsStereotype(string stereotype)
        { throw new NotImplementedException(); }

        public IList<Stereotype> Stereotypes
        { get { throw new NotImplementedException(); } }

        public bool AddStereotype(Stereotype stereotype)
        { throw new NotImplementedException(); }

        public void AddStereotypes(IEnumerable<Stereotype> stereotypes)
        { throw new NotImplementedException(); }

        public bool InsertStereotype(int index, Stereotype stereotype)
        { throw new NotImplementedException(); }

        public void RemoveStereotype(Stereotype stereotype)
        { throw new NotImplementedException(); }

        public void SetStereotypes(IEnumerable<Stereotype> stereotypes)
        { throw new NotImplementedException(); }

        public void ClearStereotypes()
        { throw new NotImplementedException(); }

        public bool ContainsStereotype(Stereotype stereotype)
        { throw new NotImplementedException(); }

        #endregion

        #region IProjectOwned Members

        /// <summary>
        /// Owner, compartment and project cannot be read; Project is get-only and its getter
        /// throws.
        /// </summary>
        public ModelElementBase OwnerElement
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.DiagramItems.MultiPartElements.IElementCompartment OwningCompartment
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Project Project
        { get { throw new NotImplementedException(); } }

        #endregion

        #region Members the interfaces gained

        /// <summary>
        /// Like ClassifierReference, throws NotSupportedException with the shared message rather
        /// than NotImplementedException.
        /// </summary>
        public IUmlConnectableElement Represents
        {
            get { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }
            set { throw new NotSupportedException(OnlyPlaceholderExceptionMessage); }
        }

        /// <summary>
        /// The remaining flags, such as IsAbstract, IsComposite, IsRoot and IsFilteredOut, throw on
        /// get and set alike.
        /// </summary>
        public bool IsAbstract
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsComposite
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsVirtual
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsRoot
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.DiagramItems.Fields.Ordering Ordered
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.DiagramItems.Common.FieldPartType DefaultFieldPart
        { get { throw new NotImplementedException(); } }

        public bool IsFilteredOut
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public ElleRen.Core.DiagramItems.Common.StructuredString GetPropertyString()
        { throw new NotImplementedException(); }

        public int? GetMaxMultiplicity()
        { throw new NotImplementedException(); }

        public int? GetMinMultiplicity()
        { throw new NotImplementedException(); }

        public void SetRedefinesRef(string id)
        { throw new NotImplementedException(); }

        public void SetSubsetsRef(string id)
        { throw new NotImplementedException(); }

        /// <summary>
        /// Throws without returning a memento.
        /// </summary>
        public ElleRen.Core.Commands.Mementos.BasicMemento ChangeType(UmlType newType)
        { throw new NotImplementedException(); }

        public void SetValue(object newValue)
        { throw new NotImplementedException(); }

        /// <summary>
        /// Both overloads, one for concrete diagram elements and one for model elements, throw; the
        /// drop checks and drop actions below follow the same pairing.
        /// </summary>
        public string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element)
        { throw new NotImplementedException(); }

        public string GetActionNameForRepresentingElementSetting(IModelElement element)
        { throw new NotImplementedException(); }

        /// <summary>
        /// None of the drop checks or drop actions returns a result; each of them throws.
        /// </summary>
        public bool CanBeElementDroppedToThisField(IConcreteDiagramElement element)
        { throw new NotImplementedException(); }

        public bool CanBeElementDroppedToThisField(IModelElement element)
        { throw new NotImplementedException(); }

        public bool CanBeFieldDroppedToThisField(ElleRen.Core.Projecting.Fields.IElementField element)
        { throw new NotImplementedException(); }

        public DropElementResult DropElementToThisField(IConcreteDiagramElement element)
        { throw new NotImplementedException(); }

        public DropElementResult DropElementToThisField(IModelElement element)
        { throw new NotImplementedException(); }

        public DropElementResult DropFieldToThisField(ElleRen.Core.Projecting.Fields.IElementField element)
        { throw new NotImplementedException(); }

        public bool IsConditionFulfilled(string condition)
        { throw new NotImplementedException(); }

        /// <summary>
        /// Source code sets, sections and the get and set calls all throw; a placeholder holds no
        /// source code.
        /// </summary>
        public ElleRen.Synchro.Synchronization.NotifyingDictionary<string, ElleRen.Core.Projecting.SourceCodes.SourceCodeSet> SourceCodeSets
        { get { throw new NotImplementedException(); } }

        public IList<ElleRen.Core.Projecting.SourceCodes.SourceCodeSection> GetSourceCodeSections()
        { throw new NotImplementedException(); }

        public string GetSourceCode(string language, string section)
        { throw new NotImplementedException(); }

        public void SetSourceCode(string language, string section, string newSourceCode)
        { throw new NotImplementedException(); }

        #endregion
    }
}
