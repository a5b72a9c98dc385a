/*
 * Declares a SysML field kind that adds nothing to SysMLField except its fixed type name. It can
 * wrap a usage, copy another field, or start empty, and every other behavior comes from the base
 * class.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLFlowField : SysMLField
    {
        /// <summary>
        /// TypeName returns this constant, so every instance reports the same identifier.
        /// </summary>
        public const string FieldTypeName = "sysml2-flow-field";

        public override string TypeName => FieldTypeName;

        public SysMLFlowField(ISysMLUsage usage) : base(usage)
        {
        }

        public SysMLFlowField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLFlowField()
        {
        }
    }
}
