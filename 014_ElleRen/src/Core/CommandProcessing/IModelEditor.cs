/*
 * A context editor whose selection is held by a model selection controller.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.CommandProcessing
{
    public interface IModelEditor : IContextEditor
    {
        ModelSelectionController Selection { get; }
    }
}
