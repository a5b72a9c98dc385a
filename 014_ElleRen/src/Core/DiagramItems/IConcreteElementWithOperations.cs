/*
 * Operation display options: three nullable settings, for operations, their parameters and their
 * visibility, each paired with a bool reading, plus a field tagged value reading.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithOperations : IStyleable, IChangeTrackable
{
    bool? ShowOperations { get; set; }

    bool AreOperationsDisplayed { get; }

    bool? ShowOperationParameters { get; set; }

    bool AreOperationParametersDisplayed { get; }

    bool? ShowOperationVisibility { get; set; }

    bool IsOperationVisibilitySignDisplayed { get; }

    bool AreFieldTaggedValuesDisplayed { get; }
}
