/*
 * A document with a settable name.
 */
namespace GarreTix.Common.TextRendering.TemplateElements;

public interface IDocument
{
    string Name { get; set; }
}
