/*
 * Declares a callback that takes a concrete diagram element and gives back one.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.MetaModel
{
    public delegate IConcreteDiagramElement ElementAdditionalDefinitionDelegate(IConcreteDiagramElement element);
}
