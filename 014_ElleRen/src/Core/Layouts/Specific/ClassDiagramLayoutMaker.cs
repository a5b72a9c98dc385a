/*
 * An empty layout maker class with no fields or layout logic, only a default constructor.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts.Specific;

class ClassDiagramLayoutMaker
{
    public ClassDiagramLayoutMaker()
    {
    }
}
