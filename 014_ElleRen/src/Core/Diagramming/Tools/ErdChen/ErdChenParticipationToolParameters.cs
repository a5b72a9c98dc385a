using System;
using ElleRen.Core.DiagramItems.ErdChen;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    /// <summary>
    /// The participation (mandatory, optional, total) and the multiplicity, if any, that the
    /// participation tool gives the connectors it draws.
    /// </summary>
    [Serializable]
    public class ErdChenParticipationToolParameters : ToolParameters
    {
        public ErdChenParticipationToolParameters(ErdChenParticipationType type, string multiplicity = null)
        {
            Type = type;
            Multiplicity = multiplicity;
        }

        public ErdChenParticipationType Type { get; }

        public string Multiplicity { get; }
    }
}
