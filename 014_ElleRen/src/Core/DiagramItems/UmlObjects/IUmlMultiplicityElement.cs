/*
 * Change-trackable element with a multiplicity kept as a string, plus ordering and uniqueness
 * settings.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IUmlMultiplicityElement : IChangeTrackable
    {
        string Multiplicity { get; set; }
        Ordering Ordering { get; set; }
        Uniqueness Uniqueness { get; set; }
    }
}
