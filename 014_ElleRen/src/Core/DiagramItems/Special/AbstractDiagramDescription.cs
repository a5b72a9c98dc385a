/*
 * Stands in as a null-object model element for diagram descriptions, reporting no general or
 * documentation settings and persisting no detail data. It offers DiagramDescription as its only
 * concrete diagram type and creates one bound to this element, ignoring the requested bounds.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;

using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Special;

[Serializable]
public class AbstractDiagramDescription : ModelElement<DiagramDescription>
{
    public override bool IsNullObject => true;

    public override string TypeName => "diagram-description";

    public override bool HasGeneralSettings => false;

    public override bool HasDocumentationSettings => false;

    protected AbstractDiagramDescription() { }

	public AbstractDiagramDescription(Project project, string name, string uid) : base(project, name, uid) { }

	public override void SaveDetail(XmlTextWriter xw) { }
    
    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

	public override System.Collections.Generic.List<Type> GetConcreteDiagramElementTypes()
	{
		return [typeof(DiagramDescription)];
	}

	public override DiagramDescription CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new DiagramDescription(this);
	}
}
