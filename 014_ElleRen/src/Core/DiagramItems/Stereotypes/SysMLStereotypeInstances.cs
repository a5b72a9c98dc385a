using System;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Projecting.Stereotypes;
using FlowDirection = ElleRen.Core.DiagramItems.SysML.FlowDirection;

namespace ElleRen.Core.DiagramItems.Stereotypes
{
    /// <summary>
    /// A SysML stereotype that an element kind or an XMI import applies to an element: the
    /// stereotype of that name, with the values its kind adds.
    /// </summary>
    [Serializable]
    public abstract class SysMLStereotypeInstance : StereotypeInstance
    {
        protected SysMLStereotypeInstance(string name) : base(new Stereotype(name))
        {
        }
    }

    /// <summary>«block»: a modular unit of a system's structure.</summary>
    [Serializable]
    public class BlockStereotype : SysMLStereotypeInstance
    {
        public BlockStereotype() : base(SysMLStereotypes.Block) { }

        protected BlockStereotype(string name) : base(name) { }

        /// <summary>Whether the block's connectors may only reach its parts through its ports.</summary>
        public bool IsEncapsulated { get; set; }
    }

    /// <summary>«constraintBlock»: a block that holds constraints on its parameters.</summary>
    [Serializable]
    public class ConstraintBlockStereotype : BlockStereotype
    {
        public ConstraintBlockStereotype() : base("constraintBlock") { }
    }

    /// <summary>«interfaceBlock»: a block that defines the features ports offer.</summary>
    [Serializable]
    public class InterfaceBlockStereotype : BlockStereotype
    {
        public InterfaceBlockStereotype() : base("interfaceBlock") { }
    }

    /// <summary>«flowPort»: a port that items flow through, in one direction or both.</summary>
    [Serializable]
    public class FlowPortStereotype : SysMLStereotypeInstance
    {
        public FlowPortStereotype() : base("flowPort") { }

        /// <summary>Whether the port is typed by a single flow item rather than a flow specification.</summary>
        public bool IsAtomic { get; set; }

        public FlowDirection Direction { get; set; } = FlowDirection.InOut;
    }

    /// <summary>«directedFeature»: a feature that a block provides, requires or both.</summary>
    [Serializable]
    public class DirectedFeatureStereotype : SysMLStereotypeInstance
    {
        public DirectedFeatureStereotype() : base("directedFeature") { }

        public FeatureDirection Direction { get; set; } = FeatureDirection.ProvidedRequired;
    }

    /// <summary>«requirement»: a capability or condition to satisfy, with its id and text.</summary>
    [Serializable]
    public class RequirementStereotype : SysMLStereotypeInstance
    {
        public RequirementStereotype() : base("requirement") { }

        public string RequirementId { get; set; }

        public string Text { get; set; }
    }

    /// <summary>«acceptChangeStructuralFeatureEventAction»: an accept action that waits for a change of a structural feature.</summary>
    [Serializable]
    public class AcceptChangeStructuralFeatureEventActionStereotype : SysMLStereotypeInstance
    {
        public AcceptChangeStructuralFeatureEventActionStereotype() : base("acceptChangeStructuralFeatureEventAction") { }
    }

    /// <summary>«allocate»: an allocation of one element to another.</summary>
    [Serializable]
    public class AllocateStereotype : SysMLStereotypeInstance
    {
        public AllocateStereotype() : base("allocate") { }
    }

    /// <summary>«allocateActivityPartition»: an activity partition whose actions are allocated to what it represents.</summary>
    [Serializable]
    public class AllocateActivityPartitionStereotype : SysMLStereotypeInstance
    {
        public AllocateActivityPartitionStereotype() : base("allocateActivityPartition") { }
    }

    /// <summary>«allocated»: an element that takes part in allocations.</summary>
    [Serializable]
    public class AllocatedStereotype : SysMLStereotypeInstance
    {
        public AllocatedStereotype() : base("allocated") { }
    }

    /// <summary>«bindingConnector»: a connector whose ends have equal values.</summary>
    [Serializable]
    public class BindingConnectorStereotype : SysMLStereotypeInstance
    {
        public BindingConnectorStereotype() : base("bindingConnector") { }
    }

    /// <summary>«changeStructuralFeatureEvent»: the change of a structural feature's value.</summary>
    [Serializable]
    public class ChangeStructuralFeatureEventStereotype : SysMLStereotypeInstance
    {
        public ChangeStructuralFeatureEventStereotype() : base("changeStructuralFeatureEvent") { }
    }

    /// <summary>«conform»: a view conforming to a viewpoint.</summary>
    [Serializable]
    public class ConformStereotype : SysMLStereotypeInstance
    {
        public ConformStereotype() : base("conform") { }
    }

    /// <summary>«connectorProperty»: a property holding the links of a connector.</summary>
    [Serializable]
    public class ConnectorPropertyStereotype : SysMLStereotypeInstance
    {
        public ConnectorPropertyStereotype() : base("connectorProperty") { }
    }

    /// <summary>«constraintProperty»: a property typed by a constraint block.</summary>
    [Serializable]
    public class ConstraintPropertyStereotype : SysMLStereotypeInstance
    {
        public ConstraintPropertyStereotype() : base("constraintProperty") { }
    }

    /// <summary>«controlOperator»: a behavior that enables and disables other actions.</summary>
    [Serializable]
    public class ControlOperatorStereotype : SysMLStereotypeInstance
    {
        public ControlOperatorStereotype() : base("controlOperator") { }
    }

    /// <summary>«copy»: a requirement that copies another one.</summary>
    [Serializable]
    public class CopyStereotype : SysMLStereotypeInstance
    {
        public CopyStereotype() : base("copy") { }
    }

    /// <summary>«deriveReqt»: a requirement derived from another one.</summary>
    [Serializable]
    public class DeriveReqtStereotype : SysMLStereotypeInstance
    {
        public DeriveReqtStereotype() : base("deriveReqt") { }
    }

    /// <summary>«discrete»: a flow of discrete items.</summary>
    [Serializable]
    public class DiscreteStereotype : SysMLStereotypeInstance
    {
        public DiscreteStereotype() : base("discrete") { }
    }

    /// <summary>«distributedProperty»: a property with a probability distribution.</summary>
    [Serializable]
    public class DistributedPropertyStereotype : SysMLStereotypeInstance
    {
        public DistributedPropertyStereotype() : base("distributedProperty") { }
    }

    /// <summary>«quantityKind»: a kind of quantity that units measure.</summary>
    [Serializable]
    public class QuantityKindStereotype : SysMLStereotypeInstance
    {
        public QuantityKindStereotype() : base("quantityKind") { }
    }

    /// <summary>«stakeholder»: a person or organisation with concerns.</summary>
    [Serializable]
    public class StakeholderStereotype : SysMLStereotypeInstance
    {
        public StakeholderStereotype() : base("stakeholder") { }
    }

    /// <summary>«testCase»: a behavior that verifies requirements.</summary>
    [Serializable]
    public class TestCaseStereotype : SysMLStereotypeInstance
    {
        public TestCaseStereotype() : base("testCase") { }
    }

    /// <summary>«unit»: a unit of measure.</summary>
    [Serializable]
    public class UnitStereotype : SysMLStereotypeInstance
    {
        public UnitStereotype() : base("unit") { }
    }

    /// <summary>«valueType»: a type of values with units.</summary>
    [Serializable]
    public class ValueTypeStereotype : SysMLStereotypeInstance
    {
        public ValueTypeStereotype() : base("valueType") { }
    }

    /// <summary>«viewpoint»: the stakeholders' concerns a view addresses.</summary>
    [Serializable]
    public class ViewpointStereotype : SysMLStereotypeInstance
    {
        public ViewpointStereotype() : base("viewpoint") { }
    }
}
