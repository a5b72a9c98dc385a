/*
 * Represents a UML variable that is read from and written back to an XMI document. Each public
 * property is backed by a private field. The explicit interface members for IConnectableElement,
 * IMultiplicityElement, ITypedElement, IParameterableElement, INamedElement and IElement forward
 * to those same properties, so every interface view shares one state. The static Load overloads
 * first try XmiElement.Load and build a new Variable only when that yields no IVariable;
 * LoadContent then fills the properties from attributes or child elements. SaveContent writes two
 * attributes, then the base content, then child elements, skipping null references and an absent
 * upper bound.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

using GarreTix.Common.Utils;
using GarreTix.Common;

namespace ElleRen.Core.Xmi.Elements.Uml
{
  public class Variable : XmiElement, IVariable
  {
    #region IVariable Implementation
    public IActivity ActivityScope
    {
      get { return _activityScope; }
      set { _activityScope = value; }
    }
    private IActivity _activityScope;
    public IStructuredActivityNode Scope
    {
      get { return _scope; }
      set { _scope = value; }
    }
    private IStructuredActivityNode _scope;
    public List<IConnectorEnd> End
    {
      get { return _end; }
      set { _end = value; }
    }
    /// <summary>
    /// The list fields start empty, so a Variable built without loading exposes non-null lists; the
    /// setters still accept any value, including null.
    /// </summary>
    private List<IConnectorEnd> _end = new List<IConnectorEnd>();
    public IConnectableElementTemplateParameter TemplateParameter
    {
      get { return _templateParameter; }
      set { _templateParameter = value; }
    }
    private IConnectableElementTemplateParameter _templateParameter;
    public Boolean IsOrdered
    {
      get { return _isOrdered; }
      set { _isOrdered = value; }
    }
    private Boolean _isOrdered;
    public Boolean IsUnique
    {
      get { return _isUnique; }
      set { _isUnique = value; }
    }
    /// <summary>
    /// Defaults to true, the same fallback LoadContent passes when isUnique is missing, while
    /// _isOrdered defaults to false.
    /// </summary>
    private Boolean _isUnique = true;
    public Int32 Lower
    {
      get { return _lower; }
      set { _lower = value; }
    }
    /// <summary>
    /// Defaults to 0, which matches the fallback LoadContent uses when no lower value is present.
    /// </summary>
    private Int32 _lower;
    public IValueSpecification LowerValue
    {
      get { return _lowerValue; }
      set { _lowerValue = value; }
    }
    private IValueSpecification _lowerValue;
    public Int32? Upper
    {
      get { return _upper; }
      set { _upper = value; }
    }
    /// <summary>
    /// Nullable so that "no upper read" stays distinct from any number; SaveContent writes the
    /// upper element only when this has a value.
    /// </summary>
    private Int32? _upper;
    public IValueSpecification UpperValue
    {
      get { return _upperValue; }
      set { _upperValue = value; }
    }
    private IValueSpecification _upperValue;
    public IType Type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IType _type;
    public ITemplateParameter OwningTemplateParameter
    {
      get { return _owningTemplateParameter; }
      set { _owningTemplateParameter = value; }
    }
    private ITemplateParameter _owningTemplateParameter;
    public List<IDependency> ClientDependency
    {
      get { return _clientDependency; }
      set { _clientDependency = value; }
    }
    private List<IDependency> _clientDependency = new List<IDependency>();
    public IStringExpression NameExpression
    {
      get { return _nameExpression; }
      set { _nameExpression = value; }
    }
    private IStringExpression _nameExpression;
    public INamespace Namespace
    {
      get { return _namespace; }
      set { _namespace = value; }
    }
    private INamespace _namespace;
    public string QualifiedName
    {
      get { return _qualifiedName; }
      set { _qualifiedName = value; }
    }
    private string _qualifiedName;
    public VisibilityKind Visibility
    {
      get { return _visibility; }
      set { _visibility = value; }
    }
    private VisibilityKind _visibility;
    public List<IComment> OwnedComment
    {
      get { return _ownedComment; }
      set { _ownedComment = value; }
    }
    private List<IComment> _ownedComment = new List<IComment>();
    public List<IRedefinableElement> OwnedElement
    {
      get { return _ownedElement; }
      set { _ownedElement = value; }
    }
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    public IRedefinableElement Owner
    {
      get { return _owner; }
      set { _owner = value; }
    }
    private IRedefinableElement _owner;
    #endregion
    #region Implementation for already-specialized IConnectableElement
    /// <summary>
    /// This block and those below read and write the same public properties, so setting a value
    /// through an interface is visible through the class and every other interface.
    /// </summary>
    List<IConnectorEnd> IConnectableElement.End
    {
      get { return End; }
      set { End = value; }
    }
    IConnectableElementTemplateParameter IConnectableElement.TemplateParameter
    {
      get { return TemplateParameter; }
      set { TemplateParameter = value; }
    }
    #endregion
    #region Implementation for already-specialized IMultiplicityElement
    Boolean IMultiplicityElement.IsOrdered
    {
      get { return IsOrdered; }
      set { IsOrdered = value; }
    }
    Boolean IMultiplicityElement.IsUnique
    {
      get { return IsUnique; }
      set { IsUnique = value; }
    }
    Int32 IMultiplicityElement.Lower
    {
      get { return Lower; }
      set { Lower = value; }
    }
    IValueSpecification IMultiplicityElement.LowerValue
    {
      get { return LowerValue; }
      set { LowerValue = value; }
    }
    Int32? IMultiplicityElement.Upper
    {
      get { return Upper; }
      set { Upper = value; }
    }
    IValueSpecification IMultiplicityElement.UpperValue
    {
      get { return UpperValue; }
      set { UpperValue = value; }
    }
    #endregion
    #region Implementation for already-specialized ITypedElement
    IType ITypedElement.Type
    {
      get { return Type; }
      set { Type = value; }
    }
    #endregion
    #region Implementation for already-specialized IParameterableElement
    ITemplateParameter IParameterableElement.OwningTemplateParameter
    {
      get { return OwningTemplateParameter; }
      set { OwningTemplateParameter = value; }
    }
    /// <summary>
    /// IParameterableElement exposes the wider ITemplateParameter type, but the backing property is
    /// the narrower connectable-element kind.
    /// </summary>
    ITemplateParameter IParameterableElement.TemplateParameter
    {
      get { return TemplateParameter; }
      // Null passes the cast unchanged, but any other ITemplateParameter that does not implement
      // IConnectableElementTemplateParameter throws InvalidCastException.
      set { TemplateParameter = (IConnectableElementTemplateParameter)value; }
    }
    #endregion
    #region Implementation for already-specialized INamedElement
    List<IDependency> INamedElement.ClientDependency
    {
      get { return ClientDependency; }
      set { ClientDependency = value; }
    }
    /// <summary>
    /// Forwards to Name, which LoadContent fills from the name attribute or element.
    /// </summary>
    String INamedElement.Name
    {
      get { return Name; }
      set { Name = value; }
    }
    IStringExpression INamedElement.NameExpression
    {
      get { return NameExpression; }
      set { NameExpression = value; }
    }
    INamespace INamedElement.Namespace
    {
      get { return Namespace; }
      set { Namespace = value; }
    }
    String INamedElement.QualifiedName
    {
      get { return QualifiedName; }
      set { QualifiedName = value; }
    }
    VisibilityKind INamedElement.Visibility
    {
      get { return Visibility; }
      set { Visibility = value; }
    }
    #endregion
    #region Implementation for already-specialized IElement
    List<IComment> IElement.OwnedComment
    {
      get { return OwnedComment; }
      set { OwnedComment = value; }
    }
    List<IRedefinableElement> IElement.OwnedElement
    {
      get { return OwnedElement; }
      set { OwnedElement = value; }
    }
    IRedefinableElement IElement.Owner
    {
      get { return Owner; }
      set { Owner = value; }
    }
    #endregion

    /// <summary>
    /// Internal, so outside the assembly instances come from the Load overloads; it tags the
    /// element kind as UmlVariable before any content is read.
    /// </summary>
    internal Variable(XmiFile file, XmiElement parent) : base(file, parent)
    {
      XmiType = Elements.XmiType.UmlVariable;
    }

    /// <summary>
    /// Looks up a variable stored under a given name inside parentXElem. When XmiElement.Load
    /// already yields an IVariable, that object is returned unchanged and nothing is re-read.
    /// Otherwise a new Variable is made only if a child element or an attribute with that name
    /// exists, and null is returned when neither does.
    /// </summary>
    public new static IVariable Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
      if (parentXElem == null)
        return null;
      IVariable itemThis = XmiElement.Load(file, owner, parentXElem, name) as IVariable;
      if (itemThis == null)
      {
        // Check to see if there is an element with the name.
        if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
          return null;
        // Load as a new object
        itemThis = new Variable(file, owner);
        // An attribute alone is treated as a reference: for name "variable" with variable="x" and
        // no child element, only the reference is set from "x". When the child element exists, its
        // content is loaded even if an attribute of the same name is also present.
        if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
        {
          itemThis.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
        }
        else
        {
          ((Variable)itemThis).LoadContent(parentXElem.Element(name));
        }
      }
      return itemThis;
    }

    /// <summary>
    /// Unlike the named overload, xelem is the variable's own element, so no existence check is
    /// needed; a new Variable is always filled from xelem when no IVariable comes back from
    /// XmiElement.Load.
    /// </summary>
    public new static IVariable Load(XmiFile file, XmiElement owner, XElement xelem)
    {
      if (xelem == null)
        return null;
      IVariable itemThis = XmiElement.Load(file, owner, xelem) as IVariable;
      if (itemThis == null)
      {
        // Load as a new object
        itemThis = new Variable(file, owner);
        ((Variable)itemThis).LoadContent(xelem);
      }
      return itemThis;
    }

    /// <summary>
    /// Each property is overwritten from xelem, so values missing from the XML replace any earlier
    /// ones with the loaders' fallbacks. Child loaders receive this as their owner, so the loaded
    /// objects point back to this variable.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
      if (xelem == null)
        return;
      // Runs first, so the inherited element state is in place before the properties below are
      // read.
      base.LoadContent(xelem);
      ActivityScope = Activity.Load(this.File, this, xelem, "activityScope");
      Scope = StructuredActivityNode.Load(this.File, this, xelem, "scope");
      End = XmiElement.LoadList<IConnectorEnd>(this.File, this, xelem, "end", (file, parent, elem) => ConnectorEnd.Load(file, parent, elem));
      TemplateParameter = ConnectableElementTemplateParameter.Load(this.File, this, xelem, "templateParameter");
      IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
      // Passes true as the fallback so a missing isUnique keeps the UML default rather than false.
      IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"), true);
      // Parsing uses the invariant culture and falls back to 0, so a missing lower reads as 0.
      Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
      LowerValue = ValueSpecification.Load(this.File, this, xelem, "lowerValue");
      // Kept nullable rather than given a numeric fallback, so a missing upper stays
      // distinguishable from any number when saving.
      Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"));
      UpperValue = ValueSpecification.Load(this.File, this, xelem, "upperValue");
      Type = Uml.Type.Load(this.File, this, xelem, "type");
      OwningTemplateParameter = Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
      ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
      Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
      NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
      Namespace = Uml.Namespace.Load(this.File, this, xelem, "namespace");
      QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
      Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
      OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
      OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
      Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes this variable's content into an element the caller has already opened on xw.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
      // Write the Xmi attributes
      xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
      // Both attributes are written before any child element, because XmlWriter accepts attributes
      // only while the start tag is still open; moving them after an element write would throw.
      xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
      // Write the base information
      base.SaveContent(xw);
      ActivityScope?.Save(xw, "activityScope");
      Scope?.Save(xw, "scope");
      SaveArray(xw, "end", End);
      TemplateParameter?.Save(xw, "templateParameter");
      // Lower is always written, even when it is 0, and uses the invariant culture to match the
      // invariant parse in LoadContent.
      xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
      LowerValue?.Save(xw, "lowerValue");
      // Upper is written only when it has a value, so a null upper round-trips as an absent
      // element.
      if (Upper.HasValue)
      {
        xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
      }
      UpperValue?.Save(xw, "upperValue");
      Type?.Save(xw, "type");
      OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
      SaveArray(xw, "clientDependency", ClientDependency);
      NameExpression?.Save(xw, "nameExpression");
      Namespace?.Save(xw, "namespace");
      // Skipped when null, so a missing qualified name is not saved as an empty element.
      if (QualifiedName != null)
      {
        xw.WriteElementString("qualifiedName", QualifiedName);
      }
      Visibility?.Save(xw, "visibility");
      SaveArray(xw, "ownedComment", OwnedComment);
      SaveArray(xw, "ownedElement", OwnedElement);
      // References are saved in the same order LoadContent reads them, and each null one is
      // skipped through the null-conditional call.
      Owner?.Save(xw, "owner");
    }
  }
}
