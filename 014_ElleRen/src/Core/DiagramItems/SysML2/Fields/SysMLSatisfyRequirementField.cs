/*
 * Defines the field kind for a satisfied requirement on top of SysMLUsageField, adding only its
 * own type name. It wraps a usage, copies another field, or starts empty, and text, parsing and
 * saving all come unchanged from the base class.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Parsers;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Utils;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Resources;

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLSatisfyRequirementField : SysMLUsageField
    {
        /// <summary>
        /// Every instance reports this fixed identifier through TypeName.
        /// </summary>
        public const string FieldTypeName = "sysml2-satisfy-req-field";

        public override string TypeName => FieldTypeName;

        #region Constructors and Initialization

        public SysMLSatisfyRequirementField(ISysMLUsage usage) : base(usage)
        {
        }

        public SysMLSatisfyRequirementField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLSatisfyRequirementField()
        {
        }

        #endregion Constructors and Initialization
    }
}
