/*
 * Rule display: a nullable ShowRules setting and its bool reading.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithRules : IStyleable, IChangeTrackable
{
    bool? ShowRules { get; set; }

    bool AreRulesDisplayed { get; }
}
