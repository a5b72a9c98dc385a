/*
 * Declares a diagram-level couple element with stereotypes, an editable list of CoupleMessageLabel
 * items and a reference to an ICouple.
 */
using System.Collections.Generic;

using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.StructureChart;

public interface IConcreteCouple: IConcreteDiagramElement, IStereotypableElement
{
	IList<CoupleMessageLabel> MessageLabels { get; }
	ICouple Couple { get; }
}
