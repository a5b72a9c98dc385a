/*
 * Produces the editable text of a model element as a fixed sequence of parts: stereotype lines,
 * the name line, tagged value lines, and a type-specific part that subclasses override. Each part
 * is built in its own StringBuilder, and Build concatenates them in that order. The source can be
 * a model element, or a diagram element whose model element then becomes Element.
 */
using System;
using System.Text;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.FastEditor.ElementBuilders;

/// <summary>
/// Build Modeler element text from the model.
/// </summary>
public class ElementBuilder
{
    private IModelElement element;
    private IConcreteDiagramElement diagramElement;

    public IModelElement Element
    {
        get
        {
            return element;
        }
        set
        {
            element = value;
        }
    }

    /// <summary>
    /// Setting a non-null diagram element replaces Element with that diagram element's model
    /// element. Setting null leaves Element unchanged.
    /// </summary>
    public IConcreteDiagramElement DiagramElement
    {
        get
        {
            return diagramElement;
        }
        set
        {
            diagramElement = value;

            if (diagramElement != null)
            {
                Element = diagramElement.ModelElement;
            }
        }
    }

    /// <summary>
    /// DiagramElement stays null with this constructor.
    /// </summary>
    public ElementBuilder(IModelElement element)
    {
        this.element = element;
    }

    public ElementBuilder(IConcreteDiagramElement element)
    {
        DiagramElement = element;
    }

    public virtual string Build()
    {
        StringBuilder sb = new StringBuilder();

        sb.Append(BuildStereotypes());
        sb.Append(BuildName());
        sb.Append(BuildTaggedValues());
        sb.Append(BuildOther());

        return sb.ToString();
    }

    protected virtual string BuildName()
    {
        return element.Name + Environment.NewLine;
    }

    /// <summary>
    /// Writes each stereotype on its own "&lt;&lt;name&gt;&gt;" line. The element must implement
    /// IStereotypable unless a subclass overrides this part.
    /// </summary>
    protected virtual string BuildStereotypes()
    {
        StringBuilder sb = new StringBuilder();

        foreach (Stereotype stereotype in ((IStereotypable)element).Stereotypes)
        {
            sb.Append("<<");
            sb.Append(stereotype);
            sb.AppendLine(">>");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Each tagged value becomes one "{name=value}" line, the same form that TaggedValuePartParser
    /// splits.
    /// </summary>
    protected virtual string BuildTaggedValues()
    {
        StringBuilder sb = new StringBuilder();

        foreach (TaggedValue tv in ((ITaggedValuable)element).TaggedValues)
        {
            sb.Append("{");
            sb.Append(tv.Name);
            sb.Append("=");
            sb.Append(tv.Value);
            sb.AppendLine("}");
        }
        return sb.ToString();
    }

    /// <summary>
    /// Default extra part: a "___" line and the element's own text definition when it supports one,
    /// otherwise nothing.
    /// </summary>
    protected virtual string BuildOther()
    {
        if (element.IsTextDefinitionSupported)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("___");
            sb.AppendLine(element.GetElementTextDefinition());

            return sb.ToString();
        }
        else
        {
            return "";
        }
    }
}
