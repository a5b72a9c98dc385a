/*
 * Declares a model element that shows a DataSummary. Three flags control whether its key, value
 * and percentage appear. Through its base interfaces it also takes part in mementos and
 * stereotyping.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.DiagramItems.Infographic;

public interface IDataSummaryElement : IModelElement, IMultiMementoOriginator, IStereotypableElement {
    DataSummary Data { get; set; }
    bool ShowKey { get; set; }
    bool ShowValue { get; set; }
    bool ShowPercentage { get; set; }
}
