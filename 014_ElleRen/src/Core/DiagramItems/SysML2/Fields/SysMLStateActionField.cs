/*
 * Defines the field kind for a state action as a SysMLUsageField that overrides only TypeName. The
 * wrapped usage, copying, and all text, parsing and storage behavior are inherited without change.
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

namespace ElleRen.Core.DiagramItems.SysML2.Fields
{
    public class SysMLStateActionField : SysMLUsageField
    {
        /// <summary>
        /// All instances report this through TypeName.
        /// </summary>
        public const string FieldTypeName = "sysml2-state-action-field";

        public override string TypeName => FieldTypeName;

        #region Constructors and Initialization

        public SysMLStateActionField(ISysMLUsage usage) : base(usage)
        {
        }

        public SysMLStateActionField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        public SysMLStateActionField()
        {
        }

        #endregion Constructors and Initialization
    }
}
