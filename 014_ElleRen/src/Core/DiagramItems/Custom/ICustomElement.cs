/*
 * Declares an element defined by an ElementDefinition whose properties are read and written by
 * name as untyped objects.
 */
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Diagramming;

namespace ElleRen.Core.DiagramItems.Custom
{
    public interface ICustomElement
    {
        ElementDefinition Definition { get; set; }

        object GetPropertyValue(string name);
        void SetPropertyValue(string name, object value);
    }
}
