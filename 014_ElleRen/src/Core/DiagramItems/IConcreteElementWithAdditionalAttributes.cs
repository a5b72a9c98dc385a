/*
 * Adds association attribute display to the attribute contract: a nullable setting and a plain
 * bool reading.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithAdditionalAttributes : IConcreteElementWithAttributes, IStyleable, IChangeTrackable
{
    bool? ShowAssociationAttributes { get; set; }

    bool AreAssociationAttributesDisplayed { get; }
}
