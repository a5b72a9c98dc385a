using ElleRen.Core.Comparison;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Deployment.Database;

/// <summary>
/// A table of the changes tree: the model element to deploy and its comparison with the live
/// database (or with its previous state).
/// </summary>
public class DataModelChange
{
    public DataModelChange(IModelElement element, ComparisonResult result)
    {
        Element = element;
        Result = result;
    }

    public IModelElement Element { get; }

    public ComparisonResult Result { get; }
}
