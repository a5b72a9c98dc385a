/*
 * Models a SysML Refine stereotype that is read from and written to XMI. It holds the abstraction
 * and directed relationship it extends, plus a source and a target classifier context, each with
 * an ordered property path. The two static Load overloads create instances: one builds a new
 * Refine from a named child element, the other first tries XmiElement.Load and falls back to
 * building one. SaveContent writes the fields back in the same order LoadContent reads them, after
 * the base stereotype content.
 */
namespace ElleRen.Core.Xmi.Elements.Sysml;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using ElleRen.Core.Xmi.Elements.Uml;

public class Refine : XmiStereotype, IRefine
{
    #region Properties
    public IAbstraction Base_Abstraction { get => base_Abstraction; set => base_Abstraction=value; }
    public IDirectedRelationship Base_DirectedRelationship { get => base_DirectedRelationship; set => base_DirectedRelationship=value; }
    public IClassifier SourceContext { get => sourceContext; set => sourceContext=value; }
    public List<IProperty> SourcePropertyPath { get => sourcePropertyPath; set => sourcePropertyPath=value; }
    public IClassifier TargetContext { get => targetContext; set => targetContext=value; }
    public List<IProperty> TargetPropertyPath { get => targetPropertyPath; set => targetPropertyPath=value; }

    /// <summary>
    /// These explicit implementations forward to the public properties, so reads and writes through
    /// IDirectedRelationshipPropertyPath use the same backing fields as reads and writes through
    /// the class.
    /// </summary>
    IDirectedRelationship IDirectedRelationshipPropertyPath.Base_DirectedRelationship { get => Base_DirectedRelationship; set=>Base_DirectedRelationship=value; }
    IClassifier IDirectedRelationshipPropertyPath.SourceContext { get => SourceContext; set=>SourceContext=value; }
    List<IProperty> IDirectedRelationshipPropertyPath.SourcePropertyPath { get => SourcePropertyPath; set=>SourcePropertyPath=value; }
    IClassifier IDirectedRelationshipPropertyPath.TargetContext { get => TargetContext; set=>TargetContext=value; }
    List<IProperty> IDirectedRelationshipPropertyPath.TargetPropertyPath { get => TargetPropertyPath; set=>TargetPropertyPath=value; }

    #endregion Properties

    private IAbstraction base_Abstraction;
    private IDirectedRelationship base_DirectedRelationship;
    private IClassifier sourceContext;
    /// <summary>
    /// Both path lists start empty, so a Refine that has not been loaded still has non-null lists;
    /// LoadContent replaces them with whatever LoadList returns.
    /// </summary>
    private List<IProperty> sourcePropertyPath = new();
    private IClassifier targetContext;
    private List<IProperty> targetPropertyPath = new();

    internal Refine(XmiFile file, XmiElement parent) : base(file, parent)
    {
    }

    /// <summary>
    /// Returns null only when parentElem is null; otherwise it always creates a new Refine and
    /// fills it from the child element called name.
    /// </summary>
    public static IRefine Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
    {
        if (parentElem == null)
            return null;

        var item = new Refine(file, owner);
        item.LoadContent(parentElem.Element(name));

        return item;
    }

    public static IRefine Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null)
            return null;

        // If XmiElement.Load returns null or a different element type, the as-cast gives null and
        // a fresh Refine is loaded from the same element.
        var item = XmiElement.Load(file, owner, xelem) as Refine;
        if (item == null)
        {
            item = new Refine(file, owner);
            item.LoadContent(xelem);
        }

        return item;
    }

    protected override void LoadContent(XElement xelem)
    {
        // Base stereotype content is loaded first; each field below is read from the child element
        // with the given name.
        base.LoadContent(xelem);

        Base_Abstraction = Abstraction.Load(File, this, xelem, "base_Abstraction");
        Base_DirectedRelationship = DirectedRelationship.Load(File, this, xelem, "base_DirectedRelationship");
        SourceContext = Classifier.Load(File, this, xelem, "sourceContext");
        SourcePropertyPath = LoadList<IProperty>(File, this, xelem, "sourcePropertyPath", (XmiFile file, XmiElement parent, XElement elem) => Property.Load(file, parent, elem));
        TargetContext = Classifier.Load(File, this, xelem, "targetContext");
        TargetPropertyPath = LoadList<IProperty>(File, this, xelem, "targetPropertyPath", (XmiFile file, XmiElement parent, XElement elem) => Property.Load(file, parent, elem));
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        base.SaveContent(xw);
        // Save is called directly on each single reference, so all four must be set before saving.
        Base_Abstraction.Save(xw, "base_Abstraction");
        Base_DirectedRelationship.Save(xw, "base_DirectedRelationship");
        SourceContext.Save(xw, "sourceContext");
        SaveArray(xw, "sourcePropertyPath", SourcePropertyPath);
        TargetContext.Save(xw, "targetContext");
        SaveArray(xw, "targetPropertyPath", TargetPropertyPath);
    }
}
