/*
 * Defines a plain SysML text field that adds only its type name to SysMLField. It wraps a usage or
 * copies another field. The parameterless constructor is internal, so code outside the assembly
 * cannot create an empty instance.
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
    public class SysMLTextField : SysMLField
    {
        public const string FieldTypeName = "sysml2-text-field";
        
        public override string TypeName => FieldTypeName;

        #region Constructors and Initialization

        public SysMLTextField(ISysMLUsage usage) : base(usage)
        {
        }

        public SysMLTextField(SysMLField field, bool deepCopyUsage) : base(field, deepCopyUsage)
        {
        }

        internal SysMLTextField()
        {
        }

        #endregion Constructors and Initialization
    }
}
