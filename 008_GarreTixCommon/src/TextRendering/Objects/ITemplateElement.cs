/*
 * A template element carrying a settable command string.
 */
namespace GarreTix.Common.TextRendering.Objects;

public interface ITemplateElement
{
    string Command { get; set; }
}
