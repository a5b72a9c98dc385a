using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Labels
{
    /// <summary>The role name shown at a relationship's start.</summary>
    [Serializable]
    public class StartRoleLabel : ElementLabel
    {
        public StartRoleLabel(IConcreteDiagramElement owner) : base(owner, LabelAnchorType.ToStartPoint) { }

        protected override string XmlName => "start-role";
    }

    /// <summary>The role name shown at a relationship's end.</summary>
    [Serializable]
    public class EndRoleLabel : ElementLabel
    {
        public EndRoleLabel(IConcreteDiagramElement owner) : base(owner, LabelAnchorType.ToEndPoint) { }

        protected override string XmlName => "end-role";
    }

    /// <summary>The multiplicity shown at a relationship's start.</summary>
    [Serializable]
    public class StartMultiplicityLabel : ElementLabel
    {
        public StartMultiplicityLabel(IConcreteDiagramElement owner) : base(owner, LabelAnchorType.ToStartPoint) { }

        protected override string XmlName => "start-multiplicity";
    }

    /// <summary>The multiplicity shown at a relationship's end.</summary>
    [Serializable]
    public class EndMultiplicityLabel : ElementLabel
    {
        public EndMultiplicityLabel(IConcreteDiagramElement owner) : base(owner, LabelAnchorType.ToEndPoint) { }

        protected override string XmlName => "end-multiplicity";
    }
}
