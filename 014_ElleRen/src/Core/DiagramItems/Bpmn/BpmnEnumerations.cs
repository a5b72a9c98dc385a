/*
 * Declares BPMN enumerations, several with alias members, and three small interfaces for a
 * collection flag, a data state and the link from a concrete diagram element to its activity.
 */
namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// The last four members are second names for None, Compensate, Image and Store, so each pair
    /// holds the same number and compares equal.
    /// </summary>
    public enum TransactionMethod { None = 0, Compensate, Image, Store, Undefined = None, Compensation = Compensate, ImageBuffer = Image, WriteAheadLog = Store }
    public enum MessageVisibilityKind { Unspecified = 0, Initiating, NonInitiating }
    public enum ResourceRoleType { ResourceRole = 0, Performer, HumanPerfomer, PotentialOwner, Owner, Users, HumanPerformer = HumanPerfomer, Potential = PotentialOwner }
    public enum MultiInstanceFlowCondition { None = 0, One, All, Complex }



    public interface IBpmnCollectionAvailable : Projecting.IModelElement
    {
        bool IsCollection { get; set; }
    }


    /// <summary>
    /// Implemented by Bpmn Elements that have a State property.
    /// </summary>
    public interface IBpmnElementWithDataState
    {
        BpmnDataState State { get; set; }
    }


    public interface IConcreteBpmnActivity : Projecting.IConcreteDiagramElement
    {
        IBpmnActivity Activity { get; set; }
    }


}
