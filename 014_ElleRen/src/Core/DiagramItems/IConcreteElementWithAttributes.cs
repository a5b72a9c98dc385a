/*
 * Attribute display options: two nullable settings and three bool readings;
 * AreFieldTaggedValuesDisplayed has no setting here.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithAttributes : IStyleable, IChangeTrackable
{
    bool? ShowAttributes { get; set; }

    bool? ShowAttributeVisibility { get; set; }

    bool AreAttributesDisplayed { get; }

    bool IsAttributeVisibilitySignDisplayed { get; }

    bool AreFieldTaggedValuesDisplayed { get; }
}
