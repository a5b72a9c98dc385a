/*
 * Replaces the whole build with the SysML element's own definition text. No stereotype, name or
 * tagged value lines from ElementBuilder are written.
 */
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using System.Text;

namespace ElleRen.FastEditor.ElementBuilders;

class SysMLElementBuilder : ElementBuilder
{
    public ISysMLElement SysMLElement
    {
        get
        {
            return (ISysMLElement)Element;
        }
    }

    public SysMLElementBuilder(ISysMLElement element)
        : base(element)
    { }

    public override string Build()
    {
        var sb = new StringBuilder();

        sb.Append(SysMLElement.GetSysMLDefinitionText());

        return sb.ToString();
    }
}
